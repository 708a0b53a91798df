/*
 * Wraps the minimal-file-size optimization profile and adds two resolution settings to the ones
 * inherited from Profile. ResolutionDPI is nullable: it travels to native code as an array built
 * by NullableToArray, and comes back through a ref value plus a status flag. ThresholdDPI is a
 * plain double whose getter treats 0.0 as a possible failure. New native profiles come from
 * MinimalFileSize_New. Existing ones are adopted through the internal constructor, which
 * Profile.CreateDynamicObject uses for type code 4.
 */
using System;
using System.Runtime.InteropServices;


namespace TalvoDor.Optimization.Profiles
{
    public class MinimalFileSize : Profile
    {
        #region DLL Import

        /// <summary>
        /// The bool says whether a value was written into the ref parameter; the property maps
        /// false to null.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_MinimalFileSize_GetResolutionDPI", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_MinimalFileSize_GetResolutionDPI(IntPtr handle, ref double retNullable);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_MinimalFileSize_SetResolutionDPI", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_MinimalFileSize_SetResolutionDPI(IntPtr handle, double[] resolutionDPI);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_MinimalFileSize_GetThresholdDPI", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double TalvoDorOptimizationProfiles_MinimalFileSize_GetThresholdDPI(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_MinimalFileSize_SetThresholdDPI", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_MinimalFileSize_SetThresholdDPI(IntPtr handle, double thresholdDPI);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_MinimalFileSize_New", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorOptimizationProfiles_MinimalFileSize_New();
        
        #endregion
        #region Properties
        
        /// <summary>
        /// Example: if the native getter returns true with 150.0, the property yields 150.0. If it
        /// returns false, the property yields null after ThrowLastError(true).
        /// </summary>
        public double? ResolutionDPI
        {
            set
            {
                if (!TalvoDorOptimizationProfiles_MinimalFileSize_SetResolutionDPI(Handle, 
                    NullableToArray(value)))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                // Assigned only to satisfy the ref argument; it is discarded on the false path.
                double ret = new double();
                if (!TalvoDorOptimizationProfiles_MinimalFileSize_GetResolutionDPI(Handle, ref ret))
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                    return null;
                }

                return ret;
            }
        }

        /// <summary>
        /// Non-nullable, unlike ResolutionDPI, so its getter has no null result and relies on a
        /// sentinel instead.
        /// </summary>
        public double ThresholdDPI
        {
            set
            {
                if (!TalvoDorOptimizationProfiles_MinimalFileSize_SetThresholdDPI(Handle, value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                double ret = TalvoDorOptimizationProfiles_MinimalFileSize_GetThresholdDPI(Handle);
                // 0.0 is treated as a possible failure. If ThrowLastError(true) returns, 0.0 is
                // still passed back, so a genuine zero is indistinguishable from a reported error
                // here.
                if (ret == 0.0)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Ensures NativeBase.Init has run before NewHelper calls MinimalFileSize_New.
        /// </summary>
        static MinimalFileSize()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        /// <summary>
        /// NewHelper runs before any constructor body, so the base classes only ever receive a
        /// handle that has passed the zero check or been reported.
        /// </summary>
        public MinimalFileSize() : this(NewHelper())
        {
        }

        private static IntPtr NewHelper()
        {
            IntPtr ret = TalvoDorOptimizationProfiles_MinimalFileSize_New();
            if(ret == IntPtr.Zero)
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            return ret;
        }
        #endregion
        #region Internal
        internal MinimalFileSize(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Reached from Profile.CreateDynamicObject when the native type code is 4.
        /// </summary>
        internal static MinimalFileSize CreateDynamicObject(IntPtr handle)
        {
            return new MinimalFileSize(handle);
        }

        #endregion
    }
}
