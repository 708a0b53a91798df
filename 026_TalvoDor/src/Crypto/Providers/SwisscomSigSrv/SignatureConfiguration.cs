/*
 * Holds a native signing configuration that a Swisscom session hands out through
 * CreateDynamicObject, and exposes four settings: hash algorithm, signature format, whether to add
 * a timestamp, and whether to embed validation information. Each property forwards straight to a
 * TalvoDorSdk getter or setter using the Handle kept by the Sign.SignatureConfiguration base.
 * Getters treat a sentinel result, Unknown for the enums and false for the flags, as a possible
 * failure and call ThrowLastError(true). Setters treat a false return as failure and call
 * ThrowLastError().
 */
using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Crypto.Providers.SwisscomSigSrv
{
    /// <summary>
    /// Configuration for creating a <see cref="Sign.ISigner"/> using the Swisscom AIS Signing Service.
    /// </summary>
    public class SignatureConfiguration : Sign.SignatureConfiguration
    {
        #region Native methods

        /// <summary>
        /// Enum results come back as their underlying integer value; HashAlgorithm.Unknown is the
        /// value the getter treats as an error.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern HashAlgorithm TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_GetHashAlgorithm(
            IntPtr handle);

        /// <summary>
        /// Setters return the default-marshaled 4-byte BOOL, where zero means the native side did
        /// not accept the value.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_SetHashAlgorithm(
            IntPtr handle,
            HashAlgorithm hashAlgorithm);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern SignatureFormat TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_GetSignatureFormat(
            IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_SetSignatureFormat(
            IntPtr handle,
            SignatureFormat signatureFormat);

        /// <summary>
        /// These getters return the setting itself as a BOOL, and the property passes every false
        /// result to ThrowLastError(true).
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_GetAddTimestamp(
            IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_SetAddTimestamp(
            IntPtr handle,
            bool addTimestamp);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_GetEmbedValidationInformation(
            IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_SetEmbedValidationInformation(
            IntPtr handle,
            bool embedValidationInformation);
        #endregion

        #region Internal constructors

        /// <summary>
        /// Created by the session's CreateSignatureFor methods through CreateDynamicObject; the
        /// base Sign.SignatureConfiguration keeps the handle.
        /// </summary>
        internal SignatureConfiguration(IntPtr handle) : base(handle)
        {
        }

        internal static SignatureConfiguration CreateDynamicObject(IntPtr handle)
        {
            return new SignatureConfiguration(handle);
        }
        #endregion

        /// <summary>
        /// Gets or sets the hash algorithm used for the signature.
        /// </summary>
        public HashAlgorithm HashAlgorithm
        {
            get
            {
                HashAlgorithm result = TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_GetHashAlgorithm(Handle);
                // Unknown is treated as a possible failure; if ThrowLastError(true) returns
                // without throwing, Unknown itself is returned.
                if (result == HashAlgorithm.Unknown)
                {
                    Internal.NativeBase.ThrowLastError(true);
                }

                return result;
            }

            set
            {
                // A false return means the native side did not accept the value, and the stored
                // native error is reported through ThrowLastError().
                if (!TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_SetHashAlgorithm(Handle, value))
                {
                    Internal.NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the binary format of the signature container.
        /// </summary>
        public SignatureFormat SignatureFormat
        {
            get
            {
                SignatureFormat result = TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_GetSignatureFormat(Handle);
                // Same check as HashAlgorithm: SignatureFormat.Unknown routes to
                // ThrowLastError(true), and otherwise the format is returned.
                if (result == SignatureFormat.Unknown)
                {
                    Internal.NativeBase.ThrowLastError(true);
                }

                return result;
            }

            set
            {
                // A format that is not accepted comes back as false and is reported the same way
                // as a rejected hash algorithm.
                if (!TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_SetSignatureFormat(Handle, value))
                {
                    Internal.NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to request a timestamp during signature.
        /// </summary>
        public bool AddTimestamp
        {
            get
            {
                bool result = TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_GetAddTimestamp(Handle);
                // A false setting and a failed call both arrive here as false; when
                // ThrowLastError(true) returns, the caller receives false.
                if (!result)
                {
                    Internal.NativeBase.ThrowLastError(true);
                }

                return result;
            }

            set
            {
                // The new flag is marshaled as a 4-byte BOOL, and a false return reports the
                // native error.
                if (!TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_SetAddTimestamp(Handle, value))
                {
                    Internal.NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to embed validation information for the signer certificate.
        /// </summary>
        public bool EmbedValidationInformation
        {
            get
            {
                bool result = TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_GetEmbedValidationInformation(Handle);
                // Same handling as AddTimestamp: every false result goes through
                // ThrowLastError(true) before being returned.
                if (!result)
                {
                    Internal.NativeBase.ThrowLastError(true);
                }

                return result;
            }

            set
            {
                // A false return from the setter is reported through ThrowLastError(), as in the
                // other setters.
                if (!TalvoDorCryptoProvidersSwisscomSigSrv_SignatureConfiguration_SetEmbedValidationInformation(Handle, value))
                {
                    Internal.NativeBase.ThrowLastError();
                }
            }
        }
    }
}
