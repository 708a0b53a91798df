using System;
using System.Runtime.InteropServices;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Element that contains an image and places it in the PDF document according to the current graphical state. The element specifies the geometric transformation applied to the image.
    /// </summary>
    public class ImageElement : ContentElement
    {
        internal ImageElement(System.IntPtr handle)
            : base(handle)
        {
        }

        internal static ImageElement CreateDynamicObject(System.IntPtr handle)
        {
            return new ImageElement(handle);
        }

        /******************** Native functions ********************/

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_ImageElement_GetImage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_ImageElement_GetImage(System.IntPtr handle);

        /// <summary>
		/// Gets the underlying image.
		/// </summary>
        public Image Image {
            get 
            {
                var result = PtxPdfContent_ImageElement_GetImage(Handle);
                if (result == System.IntPtr.Zero)
                {
                    ThrowLastError();
                }
                // Fully qualified because the Image property shadows the Image type in this scope.
                return TalvoDor.Toolbox.Pdf.Content.Image.CreateDynamicObject(result);
            }
        }
    }
}
