/*
 * Wraps a native default validation profile. The public constructor asks the native library for a
 * new profile handle and passes it to the Profile base. The internal constructor and
 * CreateDynamicObject wrap a handle that native code has already returned. The static constructor
 * runs NativeBase.Init before any instance is created.
 */
using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.SignatureValidation.Profiles
{
    /// <summary>
    /// Specify a profile that uses the default values found in `Profile`
    /// </summary>
    public class Default : Profile
    {
        #region Constructor
        /// <summary>
        /// Wraps an existing handle without creating a native object; Profile.CreateDynamicObject
        /// uses it when the type code is 1.
        /// </summary>
        internal Default(
            IntPtr handle
        ) : base(handle)
        {
        }
        static Default()
        {
            NativeBase.Init();
        }
        internal static Default CreateDynamicObject(IntPtr handle)
        {
            return new Default(handle);
        }
        #endregion // Constructor


        #region Constructor snippet

        /// <summary>
        /// Construct Default instance with default settings
        /// </summary>
        public Default() : this(NewHelper()) { }

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_Default_New", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSignatureValidationProfiles_Default_New();

        /// <summary>
        /// A zero handle from the native constructor is passed to NativeBase.ThrowLastError(false)
        /// before the base constructor can store it.
        /// </summary>
        private static IntPtr NewHelper()
        {
            var returnValue = TalvoDorSignatureValidationProfiles_Default_New();
            if (returnValue == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return returnValue;
        }
        #endregion // Constructor snippet
    } // Default
} // TalvoDor.SignatureValidation.Profiles
