/*
 * Wraps the print optimization profile, which adds no settings to those inherited from Profile.
 * The public constructor creates a native profile through Print_New. The internal constructor
 * adopts a handle already returned by native code, which Profile.CreateDynamicObject does for type
 * code 2.
 */
using System;
using System.Runtime.InteropServices;


namespace TalvoDor.Optimization.Profiles
{
    public class Print : Profile
    {
        #region DLL Import
        
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Print_New", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorOptimizationProfiles_Print_New();
        #endregion

        #region Constructor

        /// <summary>
        /// Runs NativeBase.Init before the Print_New call in NewHelper can happen.
        /// </summary>
        static Print()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        public Print() : this(NewHelper())
        {
        }

        /// <summary>
        /// A zero handle goes to ThrowLastError(false) before it could be wrapped.
        /// </summary>
        private static IntPtr NewHelper()
        {
            IntPtr ret = TalvoDorOptimizationProfiles_Print_New();
            if(ret == IntPtr.Zero)
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            return ret;
        }
        #endregion
        #region Internal
        internal Print(IntPtr handle) : base(handle)
        {
        }

        internal static Print CreateDynamicObject(IntPtr handle)
        {
            return new Print(handle);
        }

        #endregion
    }
}
