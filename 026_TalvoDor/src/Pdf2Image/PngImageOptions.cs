using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// Specifies the options for a PNG image set via
    /// <see cref="TalvoDor.Pdf2Image.Profiles.StreamProfile.ImageOptions" />.
    /// </summary>
    public class PngImageOptions : ImageOptions
    {
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern BackgroundType TalvoDorPdf2Image_PngImageOptions_GetBackground(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool TalvoDorPdf2Image_PngImageOptions_SetBackground(IntPtr handle, BackgroundType background);

        /// <summary>
        /// Gets or sets a value indicating what background to draw for the PNG image.
        /// </summary>
        /// <value>
        /// A value indicating what background to draw for the PNG image.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public BackgroundType Background
        {
            get
            {
                BackgroundType retVal = TalvoDorPdf2Image_PngImageOptions_GetBackground(Handle);
                // A default BackgroundType doubles as the failure marker. ThrowLastError(true)
                // distinguishes a real error from a valid zero value.
                if (retVal == default)
                    Internal.NativeBase.ThrowLastError(true);
                return retVal;
            }
            set
            {
                // A false return means the native side rejected the value, which is always raised
                // as an exception.
                if (!TalvoDorPdf2Image_PngImageOptions_SetBackground(Handle, value))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Unlike the JPEG and TIFF options, PNG colour space is not nullable. The documented
        /// 'None' member is what defers the choice to the input PDF.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern PngColorSpace TalvoDorPdf2Image_PngImageOptions_GetColorSpace(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool TalvoDorPdf2Image_PngImageOptions_SetColorSpace(IntPtr handle, PngColorSpace colorSpace);

        /// <summary>
        /// Gets or sets the color space for the PNG image.
        /// </summary>
        /// <value>
        /// The color space for the PNG image. If 'None' is specified, the color space is determined by the input PDF.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public PngColorSpace ColorSpace
        {
            get
            {
                PngColorSpace retVal = TalvoDorPdf2Image_PngImageOptions_GetColorSpace(Handle);
                // A zero colour space is ambiguous, so ThrowLastError(true) throws only when an
                // error is actually recorded.
                if (retVal == default)
                    Internal.NativeBase.ThrowLastError(true);
                return retVal;
            }
            set
            {
                if (!TalvoDorPdf2Image_PngImageOptions_SetColorSpace(Handle, value))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorPdf2Image_PngImageOptions_New();

        /// <summary>
        /// Initializes a new instance of the TalvoDor.Pdf2Image.PngImageOptions class
        /// </summary>
        public PngImageOptions() : this(NewHelper())
        {
        }

        internal PngImageOptions(IntPtr handle) : base(handle) { }

        static PngImageOptions()
        {
            Internal.NativeBase.Init();
        }

        /// <summary>
        /// This keeps a zero handle from ever reaching the base constructor.
        /// </summary>
        private static IntPtr NewHelper()
        {
            IntPtr h = TalvoDorPdf2Image_PngImageOptions_New();
            if (h == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError(false);
            }
            return h;
        }

        internal static new PngImageOptions CreateDynamicObject(IntPtr handle)
        {
            return new PngImageOptions(handle);
        }
    }
}
