/*
 * Exposes the image recompression settings of a native optimization profile as .NET properties.
 * Each accessor forwards to one TalvoDorSdk export, using the handle inherited from NativeObject.
 * Setters treat a false return as failure. Getters compare the result with a sentinel, or check
 * the status flag for the nullable resolution, before calling NativeBase.ThrowLastError. Nothing
 * is cached, so every read goes back to the native object. Callers outside the assembly get an
 * instance only through Profile.ImageRecompressionOptions, which wraps the handle it receives via
 * CreateDynamicObject.
 */
using System;
using System.Runtime.InteropServices;


namespace TalvoDor.Optimization
{
    /// <summary>
    /// The only constructor is internal, so a new instance always adopts an existing native handle
    /// rather than creating a native object.
    /// </summary>
    public class ImageRecompressionOptions : TalvoDor.Internal.NativeObject
    {
        #region DLL Import

        /// <summary>
        /// The getter export returns the enum value directly, so a failure can only be signalled
        /// through the nUndefined value tested in the property.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_GetDefaultCompressionMethod", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ImageCompressionMethod TalvoDorOptimization_ImageRecompressionOptions_GetDefaultCompressionMethod(IntPtr handle);

        /// <summary>
        /// Setter imports return a success flag rather than the stored value; each property setter
        /// tests that flag.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_SetDefaultCompressionMethod", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_ImageRecompressionOptions_SetDefaultCompressionMethod(
            IntPtr handle, ImageCompressionMethod defaultCompressionMethod);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_SetAlgorithmSelection", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_ImageRecompressionOptions_SetAlgorithmSelection(IntPtr handle, CompressionAlgorithmSelection algorithmSelection);

        /// <summary>
        /// The value comes back through the ref parameter and the bool says whether one was
        /// produced; MaxResolution turns a false result into null.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_GetMaxResolution", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_ImageRecompressionOptions_GetMaxResolution(IntPtr handle, ref double retNullable);

        /// <summary>
        /// Takes a double[] rather than a double; the MaxResolution setter builds that array from
        /// its double? with the inherited NullableToArray.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_SetMaxResolution", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_ImageRecompressionOptions_SetMaxResolution(IntPtr handle, double[] maxResolution);

        /// <summary>
        /// As with the compression method, ConversionStrategy.nUndefined returned here is the only
        /// failure signal the getter can see.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_GetCompressColorImages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ConversionStrategy TalvoDorOptimization_ImageRecompressionOptions_GetCompressColorImages(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_SetCompressColorImages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_ImageRecompressionOptions_SetCompressColorImages(IntPtr handle, ConversionStrategy compressColorImages);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_GetCompressGrayscaleImages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ConversionStrategy TalvoDorOptimization_ImageRecompressionOptions_GetCompressGrayscaleImages(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_SetCompressGrayscaleImages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_ImageRecompressionOptions_SetCompressGrayscaleImages(IntPtr handle, ConversionStrategy compressGrayscaleImages);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_GetCompressMonochromeImages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ConversionStrategy TalvoDorOptimization_ImageRecompressionOptions_GetCompressMonochromeImages(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_ImageRecompressionOptions_SetCompressMonochromeImages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_ImageRecompressionOptions_SetCompressMonochromeImages(IntPtr handle, ConversionStrategy compressMonochromeImages);

        #endregion
        #region Properties
        /// <summary>
        /// Reads and writes go to separate exports and no copy is kept here, so a read reflects
        /// whatever the native object holds at that moment.
        /// </summary>
        public ImageCompressionMethod DefaultCompressionMethod
        {
            set
            {
                // Setters pass false to ThrowLastError after a failed call, while getters that
                // test a sentinel pass true.
                if (!TalvoDorOptimization_ImageRecompressionOptions_SetDefaultCompressionMethod(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                ImageCompressionMethod ret = TalvoDorOptimization_ImageRecompressionOptions_GetDefaultCompressionMethod(Handle);
                // If ThrowLastError(true) returns instead of throwing, nUndefined itself is handed
                // back to the caller.
                if (ret == ImageCompressionMethod.nUndefined)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                return ret;
            }
        }

        /// <summary>
        /// Null means no maximum resolution is set. Both directions map null to and from the native
        /// call.
        /// </summary>
        /// <summary>
        /// Sets the trade-off between quality and speed when images are recompressed.
        /// </summary>
        public CompressionAlgorithmSelection AlgorithmSelection
        {
            // Write-only: no getter export is imported for this setting, so the property has no
            // get accessor.
            set
            {
                if (!TalvoDorOptimization_ImageRecompressionOptions_SetAlgorithmSelection(Handle, value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Example: if the native getter writes 300.0 and returns true, the property yields 300.0.
        /// If it returns false, the property yields null once ThrowLastError(true) has returned.
        /// </summary>
        public double? MaxResolution
        {
            set
            {
                if (!TalvoDorOptimization_ImageRecompressionOptions_SetMaxResolution(Handle, NullableToArray(value)))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                // Initialised only so the ref argument is definitely assigned; its value is
                // ignored when the native call returns false.
                double ret = new double();
                if (!TalvoDorOptimization_ImageRecompressionOptions_GetMaxResolution(Handle, ref ret))
                {
                    // The null result is reached only if ThrowLastError(true) returns normally.
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                    return null;
                }

                return ret;
            }
        }

        /// <summary>
        /// The three Compress*Images properties share the same enum and the same sentinel check,
        /// each bound to its own pair of exports, so a change to the pattern applies to all three.
        /// </summary>
        public ConversionStrategy CompressColorImages
        {
            set
            {
                if (!TalvoDorOptimization_ImageRecompressionOptions_SetCompressColorImages(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                ConversionStrategy ret = TalvoDorOptimization_ImageRecompressionOptions_GetCompressColorImages(Handle);
                // nUndefined is the failure sentinel; if ThrowLastError(true) does not throw, it
                // is returned unchanged.
                if (ret == ConversionStrategy.nUndefined)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                return ret;
            }
        }

        /// <summary>
        /// Same get/set pattern as CompressColorImages, against the grayscale exports.
        /// </summary>
        public ConversionStrategy CompressGrayscaleImages
        {
            set
            {
                if (!TalvoDorOptimization_ImageRecompressionOptions_SetCompressGrayscaleImages(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                ConversionStrategy ret = TalvoDorOptimization_ImageRecompressionOptions_GetCompressGrayscaleImages(Handle);
                if (ret == ConversionStrategy.nUndefined)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                return ret;
            }
        }

        /// <summary>
        /// Same get/set pattern as CompressColorImages, against the monochrome exports.
        /// </summary>
        public ConversionStrategy CompressMonochromeImages
        {
            set
            {
                if (!TalvoDorOptimization_ImageRecompressionOptions_SetCompressMonochromeImages(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                ConversionStrategy ret = TalvoDorOptimization_ImageRecompressionOptions_GetCompressMonochromeImages(Handle);
                if (ret == ConversionStrategy.nUndefined)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                return ret;
            }
        }

        #endregion
        #region Internal
        /// <summary>
        /// Only stores the handle through the base constructor; no export is called.
        /// </summary>
        internal ImageRecompressionOptions(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Called from Profile.ImageRecompressionOptions. Each call builds a new wrapper, so two
        /// reads of that property give distinct .NET objects.
        /// </summary>
        internal static ImageRecompressionOptions CreateDynamicObject(IntPtr handle)
        {
            return new ImageRecompressionOptions(handle);
        }

        #endregion
    }
}
