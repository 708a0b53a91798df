using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Geometry.Integer;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents an image mask whose data is specified by a content stream. Image masks are either used for clipping or for custom paint definitions.
    /// </summary>
    /// <remarks>
    /// The bits per component value is always 1. The painted source color is defined by the set paint. The size of the mask is specified
    /// by the <see cref="Size">width and height</see>.
    /// </remarks>
    public class ImageMask : NativeObject
    {
        /******************** Native functions ********************/
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_ImageMask_GetSize", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_ImageMask_GetSize(System.IntPtr handle, ref Size size);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_ImageMask_Create", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_ImageMask_Create(System.IntPtr targetDocument, in NativeStreamDescriptor stream);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_ImageMask_Extract", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_ImageMask_Extract(System.IntPtr handle, in NativeStreamDescriptor stream, ImageType[] imageType);
        /******************** Constructor ********************/
        internal ImageMask(System.IntPtr handle)
            : base(handle)
        {
        }

        internal static ImageMask CreateDynamicObject(System.IntPtr handle)
        {
            return new ImageMask(handle);
        }

        /******************** Properties ********************/

        /// <summary>
        /// Gets the size of the image.
        /// </summary>
        public Size Size
        {
            get
            {
                var result = new Size();
                // Unlike the Image size import, this one marshals the boolean result as a single
                // byte, matching the native return type.
                if (!PtxPdfContent_ImageMask_GetSize(Handle, ref result))
                {
                    ThrowLastError();
                }
                return result;
            }
        }

        /// <summary>
        /// Creates an image from the given stream.
        /// </summary>
        public static ImageMask Create(Document targetDocument, System.IO.Stream stream)
        {
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            Init();

            // The descriptor wraps the caller's stream for the native read; the stream stays owned
            // by the caller.
            var libStream = new NativeStreamDescriptor(stream);

            var handle = PtxPdfContent_ImageMask_Create(targetDocument.Handle, in libStream);
            if (handle == System.IntPtr.Zero)
                ThrowLastError();
            return CreateDynamicObject(handle);
        }

        /// <summary>
        /// Extracts the image mask to the specified stream, using the encoded format.
        /// The appropriate image types for extraction can be filtered by providing a subset.
        /// If null is specified, duplicates might occur.
        /// If only one image type is specified, the extraction will be limited to a single
        /// extraction call. 
        /// </summary>
        /// <param name="stream">The stream to extract the image mask to.</param>
        /// <param name="imageType">Optional set of image types allowed for extraction. Make sure to specify in order
        /// of descending preference or use single specifiers. Note that some extractions might have the side-effect of making
        /// the image mask visible again, e.g. masks created with <see cref="OptionalContentMembership"/> will become visible,
        /// if a Png is extracted.</param>
        public void Extract(System.IO.Stream stream, System.Nullable<ImageType> imageType = null)
        {
            if (stream == null)
                throw new System.ArgumentNullException(nameof(stream));

            var libStream = new NativeStreamDescriptor(stream);

            // Some extractions can make a mask hidden by optional content visible again, as the
            // parameter note warns.
            if (!PtxPdfContent_ImageMask_Extract(Handle, in libStream, NullableToArray(imageType)))
            {
                ThrowLastError();
            }
        }
    }
}
