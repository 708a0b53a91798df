using System;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents the device gray color space.
    /// </summary>
    public class DeviceGrayColorSpace : ColorSpace
    {
        /// <summary>
        /// Only the colour space family is fixed by this type; all behaviour comes from the
        /// ColorSpace base and the native handle.
        /// </summary>
        internal DeviceGrayColorSpace(IntPtr handle) : 
            base(handle)
        {
        }

        /// <summary>
        /// This method creates a <see cref="DeviceGrayColorSpace" /> instance from a dynamic object.
        /// </summary>
        /// <remarks>
        /// This method is used internally by the <see cref="DynamicObject.Create"/> method.
        /// Usually you do not call this method manually.
        /// </remarks>
        /// <param name="handle">The native handle.</param>
        internal static DeviceGrayColorSpace CreateDynamicObject(IntPtr handle)
        {
            return new DeviceGrayColorSpace(handle);
        }
    }
}
