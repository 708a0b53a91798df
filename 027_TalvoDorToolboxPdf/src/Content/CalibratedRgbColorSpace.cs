using System;

namespace TalvoDor.Toolbox.Pdf.Content
{
	/// <summary>
	/// Represents a calibrated RGB color space.
	/// </summary>
	public class CalibratedRgbColorSpace : ColorSpace
	{
		/// <summary>
		/// Built only through the ColorSpace type dispatch or CreateDynamicObject.
		/// </summary>
		internal CalibratedRgbColorSpace(IntPtr handle)
			: base(handle)
		{
		}

		internal static CalibratedRgbColorSpace CreateDynamicObject(IntPtr handle)
		{
			return new CalibratedRgbColorSpace(handle);
		}
	}
}
