/*
 * Wraps a native validation options object and exposes three read-write enum settings: the time
 * source, and the data sources searched for certificate chains and for revocation information.
 * Every getter treats a zero enum value as a failed native read and calls
 * NativeBase.ThrowLastError(true). Every setter treats a false return as failure and calls
 * ThrowLastError(false). Instances come from handles returned by native code, such as the one read
 * through Profile.ValidationOptions.
 */
using TalvoDor.Internal;

using System;
using System.Runtime.InteropServices;
namespace TalvoDor.SignatureValidation.Profiles
{
    /// <summary>
    /// Options to configure signature validation.
    /// </summary>
    public class ValidationOptions : NativeObject
    {
        #region Constructor
        internal ValidationOptions(IntPtr handle) : base(handle) { }
        /// <summary>
        /// Wraps the handle directly with no type dispatch; each read of Profile.ValidationOptions
        /// creates a new wrapper through this method.
        /// </summary>
        internal static ValidationOptions CreateDynamicObject(IntPtr handle)
        {
            return new ValidationOptions(handle);
        }
        #endregion // Constructor

        #region Properties
        #region TimeSource
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_ValidationOptions_GetTimeSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern TalvoDor.SignatureValidation.TimeSource TalvoDorSignatureValidationProfiles_ValidationOptions_GetTimeSource(
            IntPtr handle
        );

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_ValidationOptions_SetTimeSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorSignatureValidationProfiles_ValidationOptions_SetTimeSource(
            IntPtr handle, TalvoDor.SignatureValidation.TimeSource timeSource
        );

        /// <summary>
        /// Time source to use when validating
        /// </summary>
        public TalvoDor.SignatureValidation.TimeSource TimeSource
        {
            get
            {
                // TimeSource is declared in the TalvoDor.SignatureValidation namespace, not in
                // Profiles, hence the qualified name. Zero signals failure here, and the value is
                // returned unchanged if ThrowLastError returns.
                var result_ = TalvoDorSignatureValidationProfiles_ValidationOptions_GetTimeSource(Handle);
                if (result_ == 0) NativeBase.ThrowLastError(true);
                return result_;
            }
            set
            {
                // There is no managed validation: the value goes straight to the native setter,
                // which signals rejection by returning false.
                if (!TalvoDorSignatureValidationProfiles_ValidationOptions_SetTimeSource(Handle, value)) NativeBase.ThrowLastError(false);
            }
        }
        #endregion // TimeSource

        #region CertificateSources
        /// <summary>
        /// CertificateSources and RevocationInformationSources use the same DataSource type as
        /// TrustConstraints.TrustSources, so a value read from one of these properties can be
        /// assigned to another.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_ValidationOptions_GetCertificateSources", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern DataSource TalvoDorSignatureValidationProfiles_ValidationOptions_GetCertificateSources(
            IntPtr handle
        );

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_ValidationOptions_SetCertificateSources", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorSignatureValidationProfiles_ValidationOptions_SetCertificateSources(
            IntPtr handle, DataSource certificateSources
        );

        /// <summary>
        /// Data sources to use when attempting to find signing certificate chains for a signer.
        /// </summary>
        public DataSource CertificateSources
        {
            get
            {
                // Zero is the error signal for this getter; ThrowLastError(true) is called before
                // the value is returned.
                var result_ = TalvoDorSignatureValidationProfiles_ValidationOptions_GetCertificateSources(Handle);
                if (result_ == 0) NativeBase.ThrowLastError(true);
                return result_;
            }
            set
            {
                if (!TalvoDorSignatureValidationProfiles_ValidationOptions_SetCertificateSources(Handle, value)) NativeBase.ThrowLastError(false);
            }
        }
        #endregion // CertificateSources

        #region RevocationInformationSources
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_ValidationOptions_GetRevocationInformationSources", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern DataSource TalvoDorSignatureValidationProfiles_ValidationOptions_GetRevocationInformationSources(
            IntPtr handle
        );

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_ValidationOptions_SetRevocationInformationSources", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorSignatureValidationProfiles_ValidationOptions_SetRevocationInformationSources(
            IntPtr handle, DataSource revocationInformationSources
        );

        /// <summary>
        /// Data sources to use when attempting to find revocation information for a signing certificate chain.
        /// </summary>
        public DataSource RevocationInformationSources
        {
            get
            {
                // Follows the same zero-means-error rule as the other getters in this class.
                var result_ = TalvoDorSignatureValidationProfiles_ValidationOptions_GetRevocationInformationSources(Handle);
                if (result_ == 0) NativeBase.ThrowLastError(true);
                return result_;
            }
            set
            {
                // A false return from the native setter is the only failure signal, and it is
                // passed on to ThrowLastError(false).
                if (!TalvoDorSignatureValidationProfiles_ValidationOptions_SetRevocationInformationSources(Handle, value)) NativeBase.ThrowLastError(false);
            }
        }
        #endregion // RevocationInformationSources
        #endregion // Properties
    } // ValidationOptions
} // TalvoDor.SignatureValidation.Profiles
