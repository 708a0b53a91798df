/*
 * Abstract base for validation profiles backed by a native handle held by NativeObject. Each
 * property getter calls a native accessor with Handle, treats a zero pointer as an error and wraps
 * the returned pointer in a new managed object, so repeated reads give separate wrapper instances.
 * CustomTrustList is the only settable property here, and the only one whose getter can return
 * null. CreateDynamicObject picks the concrete subclass from a native type code.
 */
using TalvoDor.Internal;

using System;
using System.Runtime.InteropServices;
namespace TalvoDor.SignatureValidation.Profiles
{
    /// <summary>
    /// Validation profile
    /// </summary>
    public abstract class Profile : NativeObject
    {
        #region Constructor
        /// <summary>
        /// Takes a native handle that already exists; only code in this assembly, such as
        /// subclasses and factory methods, can construct one.
        /// </summary>
        internal Profile(IntPtr handle) : base(handle) { }
        /// <summary>
        /// Maps the native type code to a subclass: code 1 gives Default, and every other code
        /// gives null instead of an exception, so callers must handle a null result.
        /// </summary>
        internal static Profile CreateDynamicObject(IntPtr handle)
        {
            var typeCode = TalvoDorSignatureValidationProfiles_Profile_GetType(handle);
            if (typeCode == 1/*Default*/) return new Default(handle);
            return null;
        }
        #endregion // Constructor

        #region Properties
        #region ValidationOptions
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_Profile_GetValidationOptions", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSignatureValidationProfiles_Profile_GetValidationOptions(
            IntPtr handle
        );

        /// <summary>
        /// Options to configure signature validation.
        /// </summary>
        public ValidationOptions ValidationOptions
        {
            get
            {
                // The options pointer is wrapped with no null branch, because a zero pointer has
                // already gone to ThrowLastError(false); both trust constraint getters below
                // follow the same pattern.
                IntPtr result_ = TalvoDorSignatureValidationProfiles_Profile_GetValidationOptions(Handle);
                if (result_ == IntPtr.Zero) NativeBase.ThrowLastError(false);
                return TalvoDor.SignatureValidation.Profiles.ValidationOptions.CreateDynamicObject(result_);
            }
        }
        #endregion // ValidationOptions

        #region SigningCertTrustConstraints
        /// <summary>
        /// Signing certificate constraints and time stamp constraints come from separate native
        /// accessors, so each property returns its own TrustConstraints wrapper.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_Profile_GetSigningCertTrustConstraints", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSignatureValidationProfiles_Profile_GetSigningCertTrustConstraints(
            IntPtr handle
        );

        /// <summary>
        /// Trust constraints for signing certificates.
        /// </summary>
        public TrustConstraints SigningCertTrustConstraints
        {
            get
            {
                IntPtr result_ = TalvoDorSignatureValidationProfiles_Profile_GetSigningCertTrustConstraints(Handle);
                if (result_ == IntPtr.Zero) NativeBase.ThrowLastError(false);
                return TalvoDor.SignatureValidation.Profiles.TrustConstraints.CreateDynamicObject(result_);
            }
        }
        #endregion // SigningCertTrustConstraints

        #region TimeStampTrustConstraints
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_Profile_GetTimeStampTrustConstraints", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSignatureValidationProfiles_Profile_GetTimeStampTrustConstraints(
            IntPtr handle
        );

        /// <summary>
        /// Trust constraints for time stamp signatures.
        /// </summary>
        public TrustConstraints TimeStampTrustConstraints
        {
            get
            {
                IntPtr result_ = TalvoDorSignatureValidationProfiles_Profile_GetTimeStampTrustConstraints(Handle);
                if (result_ == IntPtr.Zero) NativeBase.ThrowLastError(false);
                return TalvoDor.SignatureValidation.Profiles.TrustConstraints.CreateDynamicObject(result_);
            }
        }
        #endregion // TimeStampTrustConstraints

        #region CustomTrustList
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_Profile_GetCustomTrustList", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSignatureValidationProfiles_Profile_GetCustomTrustList(
            IntPtr handle
        );

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_Profile_SetCustomTrustList", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorSignatureValidationProfiles_Profile_SetCustomTrustList(
            IntPtr handle, IntPtr customTrustList
        );

        /// <summary>
        /// Custom trust list used when validating a signature.
        /// </summary>
        public TalvoDor.SignatureValidation.CustomTrustList CustomTrustList
        {
            get
            {
                // Unlike the other getters, this one passes true to ThrowLastError and then tests
                // for zero again, so if that call returns, a missing list comes back as null and
                // no wrapper is created.
                IntPtr result_ = TalvoDorSignatureValidationProfiles_Profile_GetCustomTrustList(Handle);
                if (result_ == IntPtr.Zero) NativeBase.ThrowLastError(true);
                return (result_ != IntPtr.Zero) ? TalvoDor.SignatureValidation.CustomTrustList.CreateDynamicObject(result_) : null;
            }
            set
            {
                // Assigning null sends IntPtr.Zero to the native setter; for example,
                // profile.CustomTrustList = null passes no list handle, and a false return is
                // passed to ThrowLastError(false).
                if (!TalvoDorSignatureValidationProfiles_Profile_SetCustomTrustList(Handle, (value != null) ? value.Handle : IntPtr.Zero)) NativeBase.ThrowLastError(false);
            }
        }
        #endregion // CustomTrustList
        #endregion // Properties

        #region Methods

        /// <summary>
        /// Returns the integer code that CreateDynamicObject reads; 1 is the only value recognised
        /// there.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_Profile_GetType", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern int TalvoDorSignatureValidationProfiles_Profile_GetType(IntPtr handle);

        #endregion // Methods
    } // Profile
} // TalvoDor.SignatureValidation.Profiles
