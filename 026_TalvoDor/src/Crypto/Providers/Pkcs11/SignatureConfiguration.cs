using System;
using System.IO;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers.Pkcs11
{
    /// <summary>
    /// Session configuration for creating CMS signatures using a PKCS#11 session.
    /// </summary>
    public class SignatureConfiguration : TalvoDor.Sign.SignatureConfiguration
    {
        #region PInvoke Imports
        /// <summary>
        /// Each enum getter returns Undefined on failure, and each setter returns false on failure.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern HashAlgorithm TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetHashAlgorithm(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetHashAlgorithm(IntPtr handle, HashAlgorithm hashAlgorithm);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern SignaturePaddingType TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetSignaturePaddingType(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetSignaturePaddingType(IntPtr handle, SignaturePaddingType signaturePaddingType);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern SignatureFormat TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetSignatureFormat(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetSignatureFormat(IntPtr handle, SignatureFormat signatureFormat);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetAddTimestamp(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetAddTimestamp(IntPtr handle, bool addTimestamp);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern ValidationInformation TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetValidationInformation(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetValidationInformation(IntPtr handle, ValidationInformation validationInformation);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_AddCertificate(IntPtr handle, in NativeStreamDescriptor certificate);
        #endregion

        internal SignatureConfiguration(IntPtr handle)
            : base(handle)
        {
        }

        internal static SignatureConfiguration CreateDynamicObject(IntPtr handle)
        {
            return new SignatureConfiguration(handle);
        }

        /// <summary>
        /// Gets or sets the hash algorithm to use for creating CMS signatures.
        /// </summary>
        public HashAlgorithm HashAlgorithm
        {
            get
            {
                var value = TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetHashAlgorithm(Handle);
                // Undefined is treated as a possible error; ThrowLastError(true) throws only if
                // the native side actually recorded one, and otherwise Undefined is returned.
                if (value == HashAlgorithm.Undefined)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
            set
            {
                if (!TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetHashAlgorithm(
                        Handle,
                        value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the signature padding to use for creating CMS signatures.
        /// </summary>
        public SignaturePaddingType SignaturePaddingType
        {
            get
            {
                var value = TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetSignaturePaddingType(Handle);
                if (value == SignaturePaddingType.Undefined)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
            set
            {
                if (!TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetSignaturePaddingType(
                        Handle,
                        value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the detached signature format.
        /// </summary>
        public SignatureFormat SignatureFormat
        {
            get
            {
                var value = TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetSignatureFormat(
                        Handle);
                if (value == SignatureFormat.Undefined)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
            set
            {
                if (!TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetSignatureFormat(
                        Handle,
                        value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if an RFC3161 timestamp should be added
        /// to the CMS signature. The session must provide a timestamp server
        /// URL otherwise.
        /// </summary>
        public bool AddTimestamp
        {
            get
            {
                var value = TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetAddTimestamp(Handle);
                // False is both a legal value and the error flag, so ThrowLastError(true) tells
                // the two apart by the recorded native error.
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
            set
            {
                if (!TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetAddTimestamp(
                        Handle,
                        value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating which additional certificates and revocation
        /// information to include in the CMS signature.
        /// </summary>
        public ValidationInformation ValidationInformation
        {
            get
            {
                var value = TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_GetValidationInformation(Handle);
                if (value == ValidationInformation.Undefined)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
            set
            {
                if (!TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_SetValidationInformation(
                        Handle,
                        value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Adds a certificate to be included (depending on <see cref="ValidationInformation"/>
        /// in the CMS signature.
        /// </summary>
        /// <param name="certificate">The stream of a DER-encoded X.509 v3 certificate.</param>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public void AddCertificate(Stream certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }
            // The certificate is read from the stream during the native call through the
            // descriptor, and the stream is not disposed here.
            var certificateDescriptor = new NativeStreamDescriptor(certificate);
            if (!TalvoDorCryptoProvidersPkcs11_SignatureConfiguration_AddCertificate(Handle, in certificateDescriptor))
            {
                NativeBase.ThrowLastError();
            }
        }
    } // class SignatureConfiguration
} // namespace TalvoDor.Crypto.Providers.Pkcs11
