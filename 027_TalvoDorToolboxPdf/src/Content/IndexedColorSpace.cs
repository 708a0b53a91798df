using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents an Indexed color space for color conversion.
    /// In case of multiple colors mapped to the same index position, this class arbitrarily chooses one of them.
    /// </summary>
    public class IndexedColorSpace : ColorSpace
    {

        internal IndexedColorSpace(System.IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Created only from handles the native side identifies as indexed color spaces; no factory
        /// or copy is exposed here.
        /// </summary>
        internal static IndexedColorSpace CreateDynamicObject(System.IntPtr handle)
        {
            return new IndexedColorSpace(handle);
        }

    }
}
