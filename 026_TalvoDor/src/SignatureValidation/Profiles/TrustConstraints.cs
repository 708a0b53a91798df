/*
 * Exposes two settings of a native trust constraints object, the trust sources and the revocation
 * check policy, as read-write properties. Each getter reads an enum value from native code and
 * treats zero as the error marker. Each setter treats a false return as failure. Both cases are
 * reported through NativeBase.ThrowLastError. Instances wrap handles returned by native accessors
 * such as the profile's signing certificate and time stamp constraints.
 */
using TalvoDor.Internal;

using System;
using System.Runtime.InteropServices;
namespace TalvoDor.SignatureValidation.Profiles
{
    /// <summary>
    /// Trust constraints.
    /// </summary>
    public class TrustConstraints : NativeObject
    {
        #region Constructor
        internal TrustConstraints(IntPtr handle) : base(handle) { }
        /// <summary>
        /// Always builds a plain TrustConstraints around the handle; unlike Profile, it reads no
        /// type code.
        /// </summary>
        internal static TrustConstraints CreateDynamicObject(IntPtr handle)
        {
            return new TrustConstraints(handle);
        }
        #endregion // Constructor

        #region Properties
        #region TrustSources
        /// <summary>
        /// The enum is returned by value across the native boundary, so no wrapper object is
        /// created for it.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_TrustConstraints_GetTrustSources", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern DataSource TalvoDorSignatureValidationProfiles_TrustConstraints_GetTrustSources(
            IntPtr handle
        );

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_TrustConstraints_SetTrustSources", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorSignatureValidationProfiles_TrustConstraints_SetTrustSources(
            IntPtr handle, DataSource trustSources
        );

        /// <summary>
        /// Trust sources to use when validating signatures.
        /// </summary>
        public DataSource TrustSources
        {
            get
            {
                // Zero is the error marker for this enum: ThrowLastError(true) is called, and if
                // that call returns, the zero value is handed back to the caller unchanged.
                var result_ = TalvoDorSignatureValidationProfiles_TrustConstraints_GetTrustSources(Handle);
                if (result_ == 0) NativeBase.ThrowLastError(true);
                return result_;
            }
            set
            {
                if (!TalvoDorSignatureValidationProfiles_TrustConstraints_SetTrustSources(Handle, value)) NativeBase.ThrowLastError(false);
            }
        }
        #endregion // TrustSources

        #region RevocationCheckPolicy
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_TrustConstraints_GetRevocationCheckPolicy", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern RevocationCheckPolicy TalvoDorSignatureValidationProfiles_TrustConstraints_GetRevocationCheckPolicy(
            IntPtr handle
        );

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidationProfiles_TrustConstraints_SetRevocationCheckPolicy", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorSignatureValidationProfiles_TrustConstraints_SetRevocationCheckPolicy(
            IntPtr handle, RevocationCheckPolicy revocationCheckPolicy
        );

        /// <summary>
        /// The `RevocationCheckPolicy` for a particular `TrustConstraints` setting. This value determines how the certificate in this `TrustConstraints` should be checked for revocation.
        /// </summary>
        public RevocationCheckPolicy RevocationCheckPolicy
        {
            get
            {
                // Same convention as TrustSources: a zero policy value means the native read
                // failed.
                var result_ = TalvoDorSignatureValidationProfiles_TrustConstraints_GetRevocationCheckPolicy(Handle);
                if (result_ == 0) NativeBase.ThrowLastError(true);
                return result_;
            }
            set
            {
                // The managed side does no range check; a value the native side rejects makes the
                // setter return false, which leads to ThrowLastError(false).
                if (!TalvoDorSignatureValidationProfiles_TrustConstraints_SetRevocationCheckPolicy(Handle, value)) NativeBase.ThrowLastError(false);
            }
        }
        #endregion // RevocationCheckPolicy
        #endregion // Properties
    } // TrustConstraints
} // TalvoDor.SignatureValidation.Profiles
