using System;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents the device cmyk color space.
    /// </summary>
    public class DeviceCmykColorSpace : ColorSpace
    {
        /// <summary>
        /// Only the colour space family is fixed by this type; all behaviour comes from the
        /// ColorSpace base and the native handle.
        /// </summary>
        internal DeviceCmykColorSpace(IntPtr handle) : 
            base(handle)
        {
        }

        /// <summary>
        /// This method creates a <see cref="DeviceCmykColorSpace" /> instance from a dynamic object.
        /// </summary>
        /// <remarks>
        /// This method is used internally by the <see cref="DynamicObject.Create"/> method.
        /// Usually you do not call this method manually.
        /// </remarks>
        /// <param name="handle">The native handle.</param>
        internal static DeviceCmykColorSpace CreateDynamicObject(IntPtr handle)
        {
            return new DeviceCmykColorSpace(handle);
        }
    }
}
