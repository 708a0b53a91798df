using System;
using System.Runtime.InteropServices;

using TalvoDor.Internal;

namespace TalvoDor.Image2Pdf
{
    /// <summary>
    /// How the images of a profile are put on the pages.
    /// </summary>
    public class ImageOptions : NativeObject
    {
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2Pdf_ImageOptions_SetMapping(IntPtr handle, IntPtr mapping);

        internal ImageOptions(IntPtr handle) : base(handle)
        {
        }

        internal static ImageOptions CreateDynamicObject(IntPtr handle)
        {
            return new ImageOptions(handle);
        }

        /// <summary>
        /// Sets the placement of the image on its page.
        /// </summary>
        public ImageMapping Mapping
        {
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                if (!TalvoDorImage2Pdf_ImageOptions_SetMapping(Handle, value.Handle))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }
    }
}
