using System;
using System.Runtime.InteropServices;

using TalvoDor.Image;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// Specifies the options for a TIFF image set via
    /// <see cref="TalvoDor.Pdf2Image.Profiles.StreamProfile.ImageOptions" />.
    /// </summary>
    public class TiffJpegImageOptions : ImageOptions
    {
        /// <summary>
        /// Quality is an int whose zero value doubles as the failure marker.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorPdf2Image_TiffJpegImageOptions_GetJpegQuality(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool TalvoDorPdf2Image_TiffJpegImageOptions_SetJpegQuality(IntPtr handle, int jpegQuality);

        /// <summary>
        /// Gets or sets the JPEG quality for the TIFF image. This value is only used as a hint, and can not be respected by all JPEG encoders.
        /// </summary>
        /// <value>
        /// JPEG quality for the TIFF image.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public int JpegQuality
        {
            get
            {
                int retVal = TalvoDorPdf2Image_TiffJpegImageOptions_GetJpegQuality(Handle);
                // ThrowLastError(true) throws only if an error is recorded, so a stored quality of
                // zero can still be returned.
                if (retVal == default)
                    Internal.NativeBase.ThrowLastError(true);
                return retVal;
            }
            set
            {
                // The accepted quality range is enforced by the native side. A rejected value
                // raises an exception.
                if (!TalvoDorPdf2Image_TiffJpegImageOptions_SetJpegQuality(Handle, value))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// The colour space uses the same nullable out-parameter scheme as
        /// JpegImageOptions.ColorSpace.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool TalvoDorPdf2Image_TiffJpegImageOptions_GetColorSpace(IntPtr handle, ref JpegColorSpace retNullable);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool TalvoDorPdf2Image_TiffJpegImageOptions_SetColorSpace(IntPtr handle, JpegColorSpace[] colorSpace);

        /// <summary>
        /// Gets or sets the color space for the TIFF image.
        /// </summary>
        /// <value>
        /// The color space for the TIFF image. If 'None' is specified, the color space is determined by the input PDF.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public JpegColorSpace? ColorSpace
        {
            get
            {
                JpegColorSpace colorSpace = default;
                // A false return with no recorded error means the colour space is unset, and the
                // getter yields null.
                if (!TalvoDorPdf2Image_TiffJpegImageOptions_GetColorSpace(Handle, ref colorSpace))
                {
                    Internal.NativeBase.ThrowLastError(true);
                    return null;
                }
                return colorSpace;
            }
            set
            {
                // A null value is encoded as an empty array by NullableToArray.
                if (!TalvoDorPdf2Image_TiffJpegImageOptions_SetColorSpace(Handle, Internal.NativeObject.NullableToArray(value)))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorPdf2Image_TiffJpegImageOptions_New();

        /// <summary>
        /// Initializes a new instance of the TalvoDor.Pdf2Image.TiffJpegImageOptions class
        /// </summary>
        public TiffJpegImageOptions() : this(NewHelper())
        {
        }

        internal TiffJpegImageOptions(IntPtr handle) : base(handle) { }

        static TiffJpegImageOptions()
        {
            Internal.NativeBase.Init();
        }

        /// <summary>
        /// A zero handle becomes an exception before the base constructor runs.
        /// </summary>
        private static IntPtr NewHelper()
        {
            IntPtr h = TalvoDorPdf2Image_TiffJpegImageOptions_New();
            if (h == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError(false);
            }
            return h;
        }

        internal static new TiffJpegImageOptions CreateDynamicObject(IntPtr handle)
        {
            return new TiffJpegImageOptions(handle);
        }
    }
}
