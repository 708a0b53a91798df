using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Geometry.Integer;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents an image whose data is specified by a content stream. An image may either be used for primitive drawing or as part of a more complex object like a pattern.
    /// </summary>
    /// <remarks>
    /// This class represents both image masks (painted with the fill color representing the 1 bits) and general images (possibly including color or alpha). See image types <see cref="ImageType"/> for details.
    /// </remarks>
    public class Image : NativeObject
    {
        /******************** Native functions ********************/
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_GetDefaultImageType", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ImageType PtxPdfContent_Image_GetDefaultImageType(System.IntPtr handle);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_GetSize", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_Image_GetSize(System.IntPtr handle, ref Size size);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_GetSamples", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.UIntPtr PtxPdfContent_Image_GetSamples(System.IntPtr handle, byte[] samples, System.UIntPtr samplesSize);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_SetSamples", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_Image_SetSamples(System.IntPtr handle, byte[] samples, System.UIntPtr samplesSize);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_GetBitsPerComponent", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int PtxPdfContent_Image_GetBitsPerComponent(System.IntPtr handle);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_GetColorSpace", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_Image_GetColorSpace(System.IntPtr handle);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_Create", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_Image_Create(System.IntPtr targetDocument, in NativeStreamDescriptor stream);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_Extract", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_Image_Extract(System.IntPtr handle, in NativeStreamDescriptor stream, ImageType[] imageType);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_Redact", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_Image_Redact(System.IntPtr handle, in TalvoDor.Toolbox.Geometry.Real.Rectangle rect);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Image_GetResolution", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_Image_GetResolution(System.IntPtr handle, in TalvoDor.Toolbox.Geometry.Real.AffineTransform transform);

        /******************** Constructor ********************/

        internal Image(System.IntPtr handle)
            : base(handle)
        {
        }

        internal static Image CreateDynamicObject(System.IntPtr handle)
        {
            return new Image(handle);
        }

        /******************** Properties ********************/

        /// <summary>
        /// Gets the default image type that is used if image type is not specified for function <see cref="Extract(System.IO.Stream, Nullable{ImageType})"/>.
        /// </summary>
        public ImageType DefaultImageType
        {
            get
            {
                var result = PtxPdfContent_Image_GetDefaultImageType(Handle);
                // Zero is not a valid image type, so it serves as the failure value; the
                // conditional throw leaves it to the recorded error whether this is an error.
                if (result == 0)
                {
                    ThrowLastError(true);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the size of the image.
        /// </summary>
        public Size Size
        {
            get
            {
                var result = new Size();
                if (!PtxPdfContent_Image_GetSize(Handle, ref result))
                {
                    ThrowLastError();
                }
                return result;
            }
        }

        /// <summary>
		/// Gets or sets the samples of the image.
		/// </summary>
        /// <remarks>
        /// This property only stores the raw samples, not a complete file format like PNG or TIFF.
        /// The legally values for bits per component <see cref="BitsPerComponent"/> are: 1, 2, 4, 8, and 16.
        /// Each image row consists of a continuous array of samples from left to right. The last byte
        /// of an image row is padded with zeros if the width of the image in samples is not congruent to zero modulo 8.
        /// </remarks>
        public byte[] Samples
        {
            get
            {
                // First call with a null buffer and zero size only queries the required byte
                // count.
                UIntPtr samplesArraySize = PtxPdfContent_Image_GetSamples(Handle, null, UIntPtr.Zero);
                // The maximum UIntPtr value is the native error sentinel, distinct from a valid
                // length such as zero.
                if (samplesArraySize == new System.UIntPtr(Constants.MaxUIntPtrValue))
                {
                    ThrowLastError();
                }
                // The double cast narrows through uint and checked throws OverflowException when
                // the length exceeds int.MaxValue, since managed arrays are int-indexed.
                var result = new byte[checked((int)(uint)samplesArraySize)];
                // Second call fills the buffer sized by the first; its return value is not
                // checked.
                PtxPdfContent_Image_GetSamples(Handle, result, samplesArraySize);
                return result;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException(nameof(value));
                // The byte count is passed explicitly so the native side knows the buffer length;
                // an empty array passes length zero.
                if (!PtxPdfContent_Image_SetSamples(Handle, value, (System.UIntPtr)value.Length))
                {
                    ThrowLastError();
                }
            }
        }


        /// <summary>
        /// Gets the bits per component.
        /// </summary>
        /// <remarks>
        /// For image masks this is equal to 1. The values 2, 4, 8 and 16 are valid for images.
        /// </remarks>
        public int BitsPerComponent
        {
            get
            {
                var result = PtxPdfContent_Image_GetBitsPerComponent(Handle);
                // Zero bits per component is never valid, so zero marks a possible failure.
                if (result == 0)
                {
                    ThrowLastError(true);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the color space of this image.
        /// </summary>
        /// <remarks>
        /// Image masks does not specify color spaces. Instead the current fill color is used.
        /// </remarks>
        public ColorSpace ColorSpace
        {
            get
            {
                var handle = PtxPdfContent_Image_GetColorSpace(Handle);
                if (handle == System.IntPtr.Zero)
                {
                    ThrowLastError();
                }
                // The base ColorSpace factory picks the concrete subclass, so the result may be an
                // ICC-based, indexed, Lab or NChannel instance.
                return TalvoDor.Toolbox.Pdf.Content.ColorSpace.CreateDynamicObject(handle);
            }
        }

        /// <summary>
        /// Creates an image from the given stream.
        /// </summary>
        public static Image Create(Document targetDocument, System.IO.Stream stream)
        {
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            Init();
            NativeStreamDescriptor listream = new NativeStreamDescriptor(stream);
            var handle = PtxPdfContent_Image_Create(targetDocument.Handle, in listream);
            if (handle == System.IntPtr.Zero)
                ThrowLastError();
            return CreateDynamicObject(handle);
        }

        /// <summary>
        /// Extracts the image to the specified stream, using the encoded format.
        /// The appropriate image types for extraction can be filtered by providing a subset.
        /// If null is specified, duplicates might occur.
        /// If only one image type is specified, the extraction will be limited to a single
        /// extraction call.
        /// </summary>
        /// <param name="stream">The stream to extract the image to.</param>
        /// <param name="imageType">Optional set of image types allowed for extraction. Make sure to specify in order
        /// of descending preference or use single specifiers.</param>
        public void Extract(System.IO.Stream stream, System.Nullable<ImageType> imageType = null)
        {
            if (stream == null)
                throw new System.ArgumentNullException(nameof(stream));

            var libStream = new NativeStreamDescriptor(stream);

            // A null image type becomes a null array, letting the native side choose among all
            // types; a value becomes a one-element array restricting extraction to that type.
            if(!PtxPdfContent_Image_Extract(Handle, in libStream, NullableToArray(imageType)))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Redacts image samples given a rectangle of image coordinates.
        /// The current transformation matrix must be defined according to the rest of the object. Redaction
        /// works by intersection of the applicable rectangle in user space.
        /// </summary>
        public void Redact(TalvoDor.Toolbox.Geometry.Real.Rectangle rect)
        {
            if (!PtxPdfContent_Image_Redact(Handle, in rect))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Gets the resolution of the transformed image in samples per mm. 
        /// </summary>
        /// <param name="transform">Transformation matrix holding the necessary orientation and scaling information.</param>
        /// <returns>Resolution of image in samples per mm.</returns>
        public double GetResolution(TalvoDor.Toolbox.Geometry.Real.AffineTransform transform)
        {
            double result = PtxPdfContent_Image_GetResolution(Handle, in transform);
            // A resolution of exactly 0.0 doubles as the failure signal.
            if (result == 0.0)
            {
                ThrowLastError(true);
            }
            return result;
        }
    }
}
