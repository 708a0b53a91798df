using System;
using System.Runtime.InteropServices;

using TalvoDor.Image;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// Specifies the options for a TIFF image with FLATE compression set via
    /// <see cref="TalvoDor.Pdf2Image.Profiles.StreamProfile.ImageOptions" />.
    /// </summary>
    public class TiffFlateImageOptions : ImageOptions
    {
        /// <summary>
        /// A default BackgroundType is also the error marker. See the getter for how the two are
        /// told apart.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern BackgroundType TalvoDorPdf2Image_TiffFlateImageOptions_GetBackground(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool TalvoDorPdf2Image_TiffFlateImageOptions_SetBackground(IntPtr handle, BackgroundType background);

        /// <summary>
        /// Gets or sets a value indicating what background to draw for the TIFF image.
        /// </summary>
        /// <value>
        /// A value indicating what background to draw for the TIFF image.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public BackgroundType Background
        {
            get
            {
                BackgroundType retVal = TalvoDorPdf2Image_TiffFlateImageOptions_GetBackground(Handle);
                // Passing true lets a legitimately zero background pass when no error was
                // recorded.
                if (retVal == default)
                    Internal.NativeBase.ThrowLastError(true);
                return retVal;
            }
            set
            {
                if (!TalvoDorPdf2Image_TiffFlateImageOptions_SetBackground(Handle, value))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// The colour space is nullable and exchanged through a ref parameter. A false return means
        /// either unset or an error occurred.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool TalvoDorPdf2Image_TiffFlateImageOptions_GetColorSpace(IntPtr handle, ref ColorSpace retNullable);

        /// <summary>
        /// Null is sent as an empty array and a value as a one-element array, built by
        /// NullableToArray.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool TalvoDorPdf2Image_TiffFlateImageOptions_SetColorSpace(IntPtr handle, ColorSpace[] colorSpace);

        /// <summary>
        /// Gets or sets the color space for the TIFF image.
        /// </summary>
        /// <value>
        /// The color space for the TIFF image. If 'None' is specified, the color space is determined by the input PDF.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public ColorSpace? ColorSpace
        {
            get
            {
                ColorSpace colorSpace = default;
                // With no recorded error, a false return means no colour space is set, and the
                // getter yields null.
                if (!TalvoDorPdf2Image_TiffFlateImageOptions_GetColorSpace(Handle, ref colorSpace))
                {
                    Internal.NativeBase.ThrowLastError(true);
                    return null;
                }
                return colorSpace;
            }
            set
            {
                // Clearing the value to null is passed to the native side like any other value and
                // can still be rejected.
                if (!TalvoDorPdf2Image_TiffFlateImageOptions_SetColorSpace(Handle, Internal.NativeObject.NullableToArray(value)))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorPdf2Image_TiffFlateImageOptions_New();

        /// <summary>
        /// Initializes a new instance of the TalvoDor.Pdf2Image.TiffFlateImageOptions class
        /// </summary>
        public TiffFlateImageOptions() : this(NewHelper())
        {
        }

        internal TiffFlateImageOptions(IntPtr handle) : base(handle) { }

        static TiffFlateImageOptions()
        {
            Internal.NativeBase.Init();
        }

        /// <summary>
        /// This prevents construction from continuing with a zero native handle.
        /// </summary>
        private static IntPtr NewHelper()
        {
            IntPtr h = TalvoDorPdf2Image_TiffFlateImageOptions_New();
            if (h == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError(false);
            }
            return h;
        }

        internal static new TiffFlateImageOptions CreateDynamicObject(IntPtr handle)
        {
            return new TiffFlateImageOptions(handle);
        }
    }
}
