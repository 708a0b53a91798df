using System;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
	/// <summary>
	/// Represents an NChannel color space for color conversion.
	/// </summary>
	public class NChannelColorSpace : ColorSpace
	{
		internal NChannelColorSpace(System.IntPtr handle)
			: base(handle)
		{
		}

		/// <summary>
		/// Wraps an existing native NChannel handle; no creation functions exist for this type.
		/// </summary>
		internal static NChannelColorSpace CreateDynamicObject(System.IntPtr handle)
		{
			return new NChannelColorSpace(handle);
		}
	}
}
