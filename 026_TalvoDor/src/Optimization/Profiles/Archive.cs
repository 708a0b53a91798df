/*
 * Wraps an archive optimization profile that has no settings of its own beyond those inherited
 * from Profile. The public constructor creates a new native profile through Archive_New. The
 * internal constructor adopts a handle already returned by native code, which
 * Profile.CreateDynamicObject does for type code 3.
 */
using System;
using System.Runtime.InteropServices;


namespace TalvoDor.Optimization.Profiles
{
    public class Archive : Profile
    {
        #region DLL Import
        
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Archive_New", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorOptimizationProfiles_Archive_New();

        #endregion

        #region Constructor

        /// <summary>
        /// Runs NativeBase.Init before the first instance is built or static member used, so Init
        /// precedes the Archive_New call in NewHelper.
        /// </summary>
        static Archive()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        public Archive() : this(NewHelper())
        {
        }

        /// <summary>
        /// A zero handle is passed to ThrowLastError(false) before it could reach the handle
        /// constructor.
        /// </summary>
        private static IntPtr NewHelper()
        {
            IntPtr ret = TalvoDorOptimizationProfiles_Archive_New();
            if(ret == IntPtr.Zero)
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            return ret;
        }
        #endregion
        #region Internal
        internal Archive(IntPtr handle) : base(handle)
        {
        }

        internal static Archive CreateDynamicObject(IntPtr handle)
        {
            return new Archive(handle);
        }

        #endregion
    }
}
