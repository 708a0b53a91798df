/*
 * Base for the optimization profile wrappers. It exposes the settings every profile shares: the
 * image recompression, font and removal option objects, and a CopyMetadata flag. Option objects
 * are fetched from the native profile on each read and wrapped in new .NET objects.
 * CreateDynamicObject reads the native type code of a handle and chooses which subclass should
 * wrap it.
 */
using System;
using System.Runtime.InteropServices;


namespace TalvoDor.Optimization.Profiles
{
    /// <summary>
    /// Abstract with only an internal constructor, so instances are always one of the subclasses
    /// that chain to it.
    /// </summary>
    public abstract class Profile : TalvoDor.Internal.NativeObject
    {
        #region DLL Import

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Profile_GetImageRecompressionOptions", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorOptimizationProfiles_Profile_GetImageRecompressionOptions(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Profile_GetFontOptions", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorOptimizationProfiles_Profile_GetFontOptions(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Profile_GetRemovalOptions", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorOptimizationProfiles_Profile_GetRemovalOptions(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Profile_GetCopyMetadata", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_Profile_GetCopyMetadata(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Profile_SetCopyMetadata", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimizationProfiles_Profile_SetCopyMetadata(IntPtr handle, 
            bool copyMetadata);

        /// <summary>
        /// Returns an integer type code; CreateDynamicObject maps the values 1 to 5 onto
        /// subclasses.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimizationProfiles_Profile_GetType", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorOptimizationProfiles_Profile_GetType(IntPtr handle);

        #endregion
        #region Properties
        /// <summary>
        /// Each read asks native code for the handle and wraps it in a new
        /// ImageRecompressionOptions, so repeated reads give different wrapper objects.
        /// </summary>
        public ImageRecompressionOptions ImageRecompressionOptions
        {
            get
            {
                IntPtr ret = TalvoDorOptimizationProfiles_Profile_GetImageRecompressionOptions(Handle);
                // A zero handle is reported via ThrowLastError(false) before a wrapper is created.
                if (ret == IntPtr.Zero)
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);

                return Optimization.ImageRecompressionOptions.CreateDynamicObject(ret);
            }
        }

        /// <summary>
        /// Same fetch-and-wrap pattern as ImageRecompressionOptions, using
        /// FontOptions.CreateDynamicObject.
        /// </summary>
        public FontOptions FontOptions
        {
            get
            {
                IntPtr ret = TalvoDorOptimizationProfiles_Profile_GetFontOptions(Handle);
                if (ret == IntPtr.Zero)
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);

                return Optimization.FontOptions.CreateDynamicObject(ret);
            }
        }

        /// <summary>
        /// Same fetch-and-wrap pattern, producing a new RemovalOptions wrapper per read.
        /// </summary>
        public RemovalOptions RemovalOptions
        {
            get
            {
                IntPtr ret = TalvoDorOptimizationProfiles_Profile_GetRemovalOptions(Handle);
                if (ret == IntPtr.Zero)
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);

                return Optimization.RemovalOptions.CreateDynamicObject(ret);
            }
        }

        /// <summary>
        /// The getter export returns the flag itself, so false doubles as the failure signal.
        /// </summary>
        public bool CopyMetadata
        {
            set
            {
                if (!TalvoDorOptimizationProfiles_Profile_SetCopyMetadata(Handle,
                    value
                    ))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                bool ret = TalvoDorOptimizationProfiles_Profile_GetCopyMetadata(Handle);
                // Example: a stored false calls ThrowLastError(true) and then returns false if
                // that call does not throw.
                if (!ret)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }
        #endregion
        #region Internal
        internal Profile(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Chooses the wrapper class from the native type code rather than the static type the
        /// caller expects.
        /// </summary>
        internal static Profile CreateDynamicObject(IntPtr handle)
        {
            // Example: a handle whose native type code is 4 comes back as a MinimalFileSize, typed
            // as Profile.
            switch (TalvoDorOptimizationProfiles_Profile_GetType(handle))
            {
                case 1:
                    return Web.CreateDynamicObject(handle);
                case 2:
                    return Print.CreateDynamicObject(handle);
                case 3:
                    return Archive.CreateDynamicObject(handle);
                case 4:
                    return MinimalFileSize.CreateDynamicObject(handle);
                case 5:
                    return Mrc.CreateDynamicObject(handle);

            }
            // Any code outside 1 to 5 yields null, and the handle is left unwrapped.
            return null;
        }
        #endregion
    }
}
