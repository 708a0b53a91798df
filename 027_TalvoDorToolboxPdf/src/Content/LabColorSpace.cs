using System;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents a Lab color space for color conversion.
    /// </summary>
    public class LabColorSpace : ColorSpace
    {
        internal LabColorSpace(System.IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Wraps an existing native Lab color space handle; instances are never created from
        /// managed code.
        /// </summary>
        internal static LabColorSpace CreateDynamicObject(System.IntPtr handle)
        {
            return new LabColorSpace(handle);
        }
    }
}
