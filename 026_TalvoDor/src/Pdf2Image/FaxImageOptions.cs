using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// Specifies the options for a fax image set via
    /// <see cref="TalvoDor.Pdf2Image.Profiles.StreamProfile.ImageOptions" />,
    /// when rendering to a bitonal image format.
    /// </summary>
    public class FaxImageOptions : ImageOptions
    {
        /// <summary>
        /// The getters return the enum directly. Its default value, zero, doubles as the native
        /// error marker.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern FaxVerticalResolution TalvoDorPdf2Image_FaxImageOptions_GetVerticalResolution(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorPdf2Image_FaxImageOptions_SetVerticalResolution(IntPtr handle, FaxVerticalResolution verticalResolution);

        /// <summary>
        /// Gets or sets the vertical resolution to use when a fax image is generated.
        /// </summary>
        /// <value>
        /// The vertical resolution to use when a fax image is generated.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public FaxVerticalResolution VerticalResolution
        {
            get
            {
                FaxVerticalResolution retVal = TalvoDorPdf2Image_FaxImageOptions_GetVerticalResolution(Handle);
                // A zero result may be a valid value or a failure. Passing true lets
                // ThrowLastError decide from the recorded error and return without throwing when
                // none is set.
                if (retVal == default)
                    Internal.NativeBase.ThrowLastError(true);
                return retVal;
            }
            set
            {
                // Setters report failure only through a false return, for example when the value
                // is rejected. Any rejection is always turned into an exception.
                if (!TalvoDorPdf2Image_FaxImageOptions_SetVerticalResolution(Handle, value))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern TiffBitonalCompressionType TalvoDorPdf2Image_FaxImageOptions_GetCompression(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorPdf2Image_FaxImageOptions_SetCompression(IntPtr handle, TiffBitonalCompressionType compression);

        /// <summary>
        /// Gets or sets a value indicating the compression used for the bitonal image.
        /// </summary>
        /// <value>
        /// A value indicating the compression used for the bitonal image.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public TiffBitonalCompressionType Compression
        {
            get
            {
                TiffBitonalCompressionType retVal = TalvoDorPdf2Image_FaxImageOptions_GetCompression(Handle);
                // This uses the same zero-is-ambiguous rule as VerticalResolution, so
                // ThrowLastError(true) throws only if an error was actually recorded.
                if (retVal == default)
                    Internal.NativeBase.ThrowLastError(true);
                return retVal;
            }
            set
            {
                if (!TalvoDorPdf2Image_FaxImageOptions_SetCompression(Handle, value))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        internal FaxImageOptions(IntPtr handle) : base(handle) { }

        internal static new FaxImageOptions CreateDynamicObject(IntPtr handle)
        {
            return new FaxImageOptions(handle);
        }
    }
}
