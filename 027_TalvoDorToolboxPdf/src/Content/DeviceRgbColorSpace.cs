using System;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents the device rgb color space.
    /// </summary>
    public class DeviceRgbColorSpace : ColorSpace
    {
        /// <summary>
        /// Only the colour space family is fixed by this type; all behaviour comes from the
        /// ColorSpace base and the native handle.
        /// </summary>
        internal DeviceRgbColorSpace(IntPtr handle) : 
            base(handle)
        {
        }

        /// <summary>
        /// This method creates a <see cref="DeviceRgbColorSpace" /> instance from a dynamic object.
        /// </summary>
        /// <remarks>
        /// This method is used internally by the <see cref="DynamicObject.Create"/> method.
        /// Usually you do not call this method manually.
        /// </remarks>
        /// <param name="handle">The native handle.</param>
        internal static DeviceRgbColorSpace CreateDynamicObject(IntPtr handle)
        {
            return new DeviceRgbColorSpace(handle);
        }
    }
}
