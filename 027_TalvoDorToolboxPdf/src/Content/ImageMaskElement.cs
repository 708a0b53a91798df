using System;
using System.Runtime.InteropServices;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Element that contains an image mask and places it in the PDF document according to the current graphical state. The element specifies the geometric transformation applied to the image and the paint used for filling the image mask.
    /// </summary>
    public class ImageMaskElement : ContentElement
    {
        internal ImageMaskElement(System.IntPtr handle)
            : base(handle)
        {
        }

        internal static ImageMaskElement CreateDynamicObject(System.IntPtr handle)
        {
            return new ImageMaskElement(handle);
        }

        /******************** Native functions ********************/

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_ImageMaskElement_GetImageMask", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_ImageMaskElement_GetImageMask(System.IntPtr handle);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_ImageMaskElement_GetPaint", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_ImageMaskElement_GetPaint(System.IntPtr handle);

        /// <summary>
		///Gets the underlying ImageMask.
		/// </summary>
        public ImageMask ImageMask {
            get {
                // A zero handle signals failure; otherwise the native handle is wrapped as an
                // ImageMask.
                var result = PtxPdfContent_ImageMaskElement_GetImageMask(Handle);
                if (result == System.IntPtr.Zero)
                {
                    ThrowLastError();
                }
                return TalvoDor.Toolbox.Pdf.Content.ImageMask.CreateDynamicObject(result);
            }
        }

        /// <summary>
        /// Gets the underlying paint.
        /// </summary>
        public Paint Paint {get {
                // The paint is the fill used for the mask's 1 bits, returned as its own wrapper
                // over a native handle.
                var result = PtxPdfContent_ImageMaskElement_GetPaint(Handle);
                if (result == System.IntPtr.Zero)
                {
                    ThrowLastError();
                }
                return TalvoDor.Toolbox.Pdf.Content.Paint.CreateDynamicObject(result);
            }
        }
    }
}
