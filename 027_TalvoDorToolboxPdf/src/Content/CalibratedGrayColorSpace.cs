using System;

namespace TalvoDor.Toolbox.Pdf.Content
{
	/// <summary>
	/// Represents a calibrated gray color space.
	/// </summary>
	public class CalibratedGrayColorSpace : ColorSpace
	{
		/// <summary>
		/// Built only through the ColorSpace type dispatch or CreateDynamicObject.
		/// </summary>
		internal CalibratedGrayColorSpace(IntPtr handle)
			: base(handle)
		{
		}

		internal static CalibratedGrayColorSpace CreateDynamicObject(IntPtr handle)
		{
			return new CalibratedGrayColorSpace(handle);
		}
	}
}
