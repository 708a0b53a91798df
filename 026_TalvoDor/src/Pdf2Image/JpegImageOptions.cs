using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// Specifies the options for a JPEG image set via
    /// <see cref="TalvoDor.Pdf2Image.Profiles.StreamProfile.ImageOptions" />.
    /// </summary>
    public class JpegImageOptions : ImageOptions
    {
        /// <summary>
        /// A nullable value is read through a ref out-parameter. A false return means either no
        /// value is set or an error occurred.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorPdf2Image_JpegImageOptions_GetColorSpace(IntPtr handle, ref JpegColorSpace retNullable);

        /// <summary>
        /// A nullable value is sent as an array, which is presumably empty for null and holds one
        /// element otherwise, as built by NullableToArray.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorPdf2Image_JpegImageOptions_SetColorSpace(IntPtr handle, JpegColorSpace[] colorSpace);

        /// <summary>
        /// Gets or sets the color space for the JPEG image.
        /// </summary>
        /// <value>
        /// The color space for the JPEG image. If 'None' is specified, the color space is determined by the input PDF.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public JpegColorSpace? ColorSpace
        {
            get
            {
                JpegColorSpace colorSpace = default;
                // When the call returns false and ThrowLastError(true) finds no recorded error,
                // the property is unset and the getter yields null.
                if (!TalvoDorPdf2Image_JpegImageOptions_GetColorSpace(Handle, ref colorSpace))
                {
                    Internal.NativeBase.ThrowLastError(true);
                    return null;
                }
                return colorSpace;
            }
            set
            {
                if (!TalvoDorPdf2Image_JpegImageOptions_SetColorSpace(Handle, Internal.NativeObject.NullableToArray(value)))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorPdf2Image_JpegImageOptions_GetJpegQuality(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorPdf2Image_JpegImageOptions_SetJpegQuality(IntPtr handle, int jpegQuality);

        /// <summary>
        /// Gets or sets the JPEG quality for the JPEG image. This value is only used as a hint, and can not be respected by all JPEG encoders.
        /// </summary>
        /// <value>
        /// JPEG quality for the JPEG image.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public int JpegQuality
        {
            get
            {
                int retVal = TalvoDorPdf2Image_JpegImageOptions_GetJpegQuality(Handle);
                // Zero is the error marker here, so a stored quality of zero is returned only when
                // ThrowLastError(true) finds no recorded error.
                if (retVal == default)
                    Internal.NativeBase.ThrowLastError(true);
                return retVal;
            }
            set
            {
                // The range of valid quality values is enforced natively. A rejected value raises
                // an exception here.
                if (!TalvoDorPdf2Image_JpegImageOptions_SetJpegQuality(Handle, value))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorPdf2Image_JpegImageOptions_New();

        /// <summary>
        /// Initializes a new instance of the TalvoDor.Pdf2Image.JpegImageOptions class
        /// </summary>
        public JpegImageOptions() : this(NewHelper())
        {
        }

        internal JpegImageOptions(IntPtr handle) : base(handle) { }

        static JpegImageOptions()
        {
            Internal.NativeBase.Init();
        }

        /// <summary>
        /// Failure to allocate surfaces as an exception here rather than as a zero handle passed to
        /// the base constructor.
        /// </summary>
        private static IntPtr NewHelper()
        {
            IntPtr h = TalvoDorPdf2Image_JpegImageOptions_New();
            if (h == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError(false);
            }
            return h;
        }

        internal static new JpegImageOptions CreateDynamicObject(IntPtr handle)
        {
            return new JpegImageOptions(handle);
        }
    }
}
