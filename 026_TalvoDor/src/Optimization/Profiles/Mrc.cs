/*
 * Wraps the MRC optimization profile, adding a layer quality, a nullable layer resolution and a
 * picture recognition flag to the settings inherited from Profile. Each property calls its own
 * native export pair on the handle. Getters test a sentinel (0.0, false, or a false status for the
 * nullable value) and then call ThrowLastError(true). Instances come either from Mrc_New through
 * the public constructor, or from Profile.CreateDynamicObject for type code 5.
 */
using System;
using System.Runtime.InteropServices;


namespace TalvoDor.Optimization.Profiles
{
    public class Mrc : Profile
    {
        #region DLL Import

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Mrc_GetLayerCompressionQuality", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double TalvoDorOptimizationProfiles_Mrc_GetLayerCompressionQuality(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Mrc_SetLayerCompressionQuality", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_Mrc_SetLayerCompressionQuality(IntPtr handle, double layerCompressionQuality);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Mrc_GetLayerResolutionDPI", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_Mrc_GetLayerResolutionDPI(IntPtr handle, ref double retNullable);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Mrc_SetLayerResolutionDPI", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_Mrc_SetLayerResolutionDPI(IntPtr handle, double[] layerResolutionDPI);

        /// <summary>
        /// Returns the setting itself, so false is both a valid value and the only failure signal.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Mrc_GetRecognizePictures", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_Mrc_GetRecognizePictures(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Mrc_SetRecognizePictures", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_Mrc_SetRecognizePictures(IntPtr handle, bool recognizePictures);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Mrc_New", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorOptimizationProfiles_Mrc_New();
        #endregion

        #region Properties
        /// <summary>
        /// The getter has no status flag, so 0.0 serves as the failure sentinel.
        /// </summary>
        public double LayerCompressionQuality
        {
            set
            {
                if (!TalvoDorOptimizationProfiles_Mrc_SetLayerCompressionQuality(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                double ret = TalvoDorOptimizationProfiles_Mrc_GetLayerCompressionQuality(Handle);
                // Example: a native return of 0.0 calls ThrowLastError(true); if that returns, the
                // property still yields 0.0.
                if (ret == 0.0)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }

        /// <summary>
        /// Null is carried to the native setter via NullableToArray, and a false status from the
        /// getter export comes back as null.
        /// </summary>
        public double? LayerResolutionDPI
        {
            set
            {
                if (!TalvoDorOptimizationProfiles_Mrc_SetLayerResolutionDPI(Handle, 
                    NullableToArray(value)
                    ))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                // Placeholder for the ref argument; it is only returned when the native call
                // reports success.
                double ret = new double();
                if (!TalvoDorOptimizationProfiles_Mrc_GetLayerResolutionDPI(Handle, ref ret))
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                    // Only reached when ThrowLastError(true) returns normally after the false
                    // status.
                    return null;
                }
                return ret;
            }
        }
        
        /// <summary>
        /// The getter cannot separate a stored false from a failed call: both arrive as false and
        /// both go through ThrowLastError(true).
        /// </summary>
        public bool RecognizePictures
        {
            set
            {
                if (!TalvoDorOptimizationProfiles_Mrc_SetRecognizePictures(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                bool ret = TalvoDorOptimizationProfiles_Mrc_GetRecognizePictures(Handle);
                // Example: a stored true returns immediately; a stored false first calls
                // ThrowLastError(true), then returns false if no exception escapes.
                if (!ret)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Guarantees NativeBase.Init runs before the first Mrc_New call.
        /// </summary>
        static Mrc()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        /// <summary>
        /// Creates the native object first, then hands its handle down the internal constructor
        /// chain to Profile and NativeObject.
        /// </summary>
        public Mrc() : this(NewHelper())
        {
        }

        private static IntPtr NewHelper()
        {
            IntPtr ret = TalvoDorOptimizationProfiles_Mrc_New();
            if(ret == IntPtr.Zero)
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            return ret;
        }
        #endregion
        #region Internal
        internal Mrc(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Used by Profile.CreateDynamicObject for native type code 5.
        /// </summary>
        internal static Mrc CreateDynamicObject(IntPtr handle)
        {
            return new Mrc(handle);
        }

        #endregion
    }
}
