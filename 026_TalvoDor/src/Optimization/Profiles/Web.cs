using System;
using System.Runtime.InteropServices;


namespace TalvoDor.Optimization.Profiles
{
    /// <summary>
    /// Optimization for display on screen: images above a resolution threshold are downsampled.
    /// </summary>
    public class Web : Profile
    {
        #region DLL Import

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Web_New", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorOptimizationProfiles_Web_New();

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Web_SetResolutionDPI", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_Web_SetResolutionDPI(IntPtr handle, double[] resolutionDPI);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Web_SetThresholdDPI", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_Web_SetThresholdDPI(IntPtr handle, double thresholdDPI);

        #endregion

        #region Constructor

        /// <summary>
        /// A static constructor runs before the first instance or static member use, so Init comes
        /// before any native call of this class.
        /// </summary>
        static Web()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        public Web() : this(NewHelper())
        {
        }

        /// <summary>
        /// The native object is created before the base constructor receives the handle. A zero
        /// handle reports the last native error instead of wrapping nothing.
        /// </summary>
        private static IntPtr NewHelper()
        {
            IntPtr ret = TalvoDorOptimizationProfiles_Web_New();
            if (ret == IntPtr.Zero)
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            return ret;
        }
        #endregion
        #region Properties
        /// <summary>
        /// The resolution images are downsampled to; null keeps their resolution.
        /// </summary>
        public double? ResolutionDPI
        {
            set
            {
                // A nullable cannot be marshalled directly, so the value crosses as the double
                // array built by NullableToArray.
                if (!TalvoDorOptimizationProfiles_Web_SetResolutionDPI(Handle, NullableToArray(value)))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Images above this resolution are downsampled.
        /// </summary>
        public double ThresholdDPI
        {
            set
            {
                // A false return means the native side rejected the value, and the reason is in
                // the last error.
                if (!TalvoDorOptimizationProfiles_Web_SetThresholdDPI(Handle, value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
        }
        #endregion
        #region Internal
        /// <summary>
        /// Wraps an existing native profile handle without creating a new one.
        /// </summary>
        internal Web(IntPtr handle) : base(handle)
        {
        }

        internal static Web CreateDynamicObject(IntPtr handle)
        {
            return new Web(handle);
        }

        #endregion
    }
}
