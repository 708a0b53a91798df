using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Crypto.Providers.Pkcs11;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers.Pkcs11
{
    /// <summary>
    /// A PKCS#11 session provider.
    /// </summary>
    public class Session : Provider
    {
        #region PInvoke Imports
        /// <summary>
        /// Calling with a null buffer and zero size asks the native side only for the required
        /// size, in characters, including room for the terminator.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr TalvoDorCryptoProvidersPkcs11_Session_GetTimestampUrlW(IntPtr handle, StringBuilder timestampUrlBuffer, UIntPtr timestampUrlSize);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_Session_SetTimestampUrlW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string timestampUrl);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_Session_GetCertificates(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_Session_LoginW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string password);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_Session_CreateSignature(IntPtr handle, IntPtr certificate);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_Session_CreateSignatureFromNameW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string name);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_Session_CreateSignatureFromKeyId(IntPtr handle, byte[] id, UIntPtr idSize, in NativeStreamDescriptor certificate);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_Session_CreateSignatureFromKeyLabelW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string label, in NativeStreamDescriptor certificate);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_Session_CreateTimestamp(IntPtr handle);
        #endregion

        internal Session(IntPtr handle)
            : base(handle)
        {
        }

        internal static Session CreateDynamicObject(IntPtr handle)
        {
            return new Session(handle);
        }

        /// <summary>
        /// Gets or sets the timestamp server URL. Can be <see langword="null"/> or empty.
        /// </summary>
        public Uri TimestampUrl
        {
            get
            {
                // A zero size means either no URL is set or an error occurred;
                // ThrowLastError(true) throws only in the error case, and otherwise the property
                // returns null.
                var size = TalvoDorCryptoProvidersPkcs11_Session_GetTimestampUrlW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                // The size is converted through UInt32 to an int, so a length above Int32.MaxValue
                // would overflow.
                var result = new StringBuilder((int)size.ToUInt32());
                TalvoDorCryptoProvidersPkcs11_Session_GetTimestampUrlW(Handle, result, size);
                // The Uri constructor throws UriFormatException if the native string is not an
                // absolute URI.
                return new Uri(result.ToString());
            }
            set
            {
                // A null Uri is passed as a null string, which is how the URL is cleared.
                if (!TalvoDorCryptoProvidersPkcs11_Session_SetTimestampUrlW(
                        Handle,
                        value?.ToString()))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Gets the certificates in this session's certificate store.
        /// </summary>
        public CertificateList Certificates
        {
            get
            {
                var certificateList = TalvoDorCryptoProvidersPkcs11_Session_GetCertificates(Handle);
                if (certificateList == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError();
                }
                return CertificateList.CreateDynamicObject(certificateList);
            }
        }

        /// <summary>
        /// Logs in this session, if required.
        /// </summary>
        /// <param name="password">The login password.</param>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public void Login(string password)
        {
            // A null password is passed through to the native login without a managed null check.
            if (!TalvoDorCryptoProvidersPkcs11_Session_LoginW(Handle, password))
            {
                NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Returns a <see cref="SignatureConfiguration"/> that uses the device
        /// for the specified certificate to create CMS signatures.
        /// </summary>
        /// <param name="certificate">The signer certificate. This must be a certificate that is available in this session.</param>
        /// <returns>The corresponding <see cref="SignatureConfiguration"/>.</returns>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public SignatureConfiguration CreateSignature(Certificate certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(nameof(certificate));
            }
            // Only the certificate's native handle is passed, so the certificate wrapper has to
            // stay alive until this call returns.
            var ptr = TalvoDorCryptoProvidersPkcs11_Session_CreateSignature(Handle, certificate.Handle);
            if (ptr == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return SignatureConfiguration.CreateDynamicObject(ptr);
        }

        /// <summary>
        /// Returns a <see cref="SignatureConfiguration"/> that uses the device
        /// for the specified name to create CMS signatures.
        /// </summary>
        /// <param name="name">The signer certificate's name. The certificate corresponding to this name must be available in this session.</param>
        /// <returns>The corresponding <see cref="SignatureConfiguration"/>.</returns>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public SignatureConfiguration CreateSignatureFromName(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            var ptr = TalvoDorCryptoProvidersPkcs11_Session_CreateSignatureFromNameW(Handle, name);
            if (ptr == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return SignatureConfiguration.CreateDynamicObject(ptr);
        }

        /// <summary>
        /// Returns a <see cref="SignatureConfiguration"/> that uses the device
        /// for the specified key id to create CMS signatures.
        /// </summary>
        /// <param name="id">The corresponding key id. The certificate corresponding to this id must be available in this session.</param>
        /// <param name="certificate">The signer certificate. This should correspond to the key.</param>
        /// <returns>The corresponding <see cref="SignatureConfiguration"/>.</returns>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public SignatureConfiguration CreateSignatureFromKeyId(byte[] id, Stream certificate)
        {
            // The key id is sent as raw bytes with its length in bytes; an empty array is passed
            // as length 0 rather than being rejected.
            if (id == null)
                throw new ArgumentNullException("id");
            if (certificate == null)
                throw new ArgumentNullException("certificate");
            // The descriptor exposes the managed stream to native code and is passed by reference
            // only for this call; the stream has to stay open until it returns.
            var certificateDescriptor = new NativeStreamDescriptor(certificate);
            var ptr = TalvoDorCryptoProvidersPkcs11_Session_CreateSignatureFromKeyId(Handle, id, new UIntPtr((ulong)id.Length), in certificateDescriptor);
            if (ptr == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return SignatureConfiguration.CreateDynamicObject(ptr);
        }

        /// <summary>
        /// Returns a <see cref="SignatureConfiguration"/> that uses the device
        /// for the specified key label to create CMS signatures.
        /// </summary>
        /// <param name="label">The corresponding key label. This key must be available in this session.</param>
        /// <param name="certificate">The signer certificate. This should correspond to the key.</param>
        /// <returns>The corresponding <see cref="SignatureConfiguration"/>.</returns>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public SignatureConfiguration CreateSignatureFromKeyLabel(string label, Stream certificate)
        {
            if (label == null)
                throw new ArgumentNullException("label");
            if (certificate == null)
                throw new ArgumentNullException("certificate");
            // As with the key-id variant, the certificate stream is read through the descriptor
            // during the native call.
            var certificateDescriptor = new NativeStreamDescriptor(certificate);
            var ptr = TalvoDorCryptoProvidersPkcs11_Session_CreateSignatureFromKeyLabelW(Handle, label, in certificateDescriptor);
            if (ptr == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return SignatureConfiguration.CreateDynamicObject(ptr);
        }

        /// <summary>
        /// Returns a <see cref="TimestampConfiguration"/> that uses a timestamp
        /// server specified in this session to create RFC3161 timestamps.
        /// </summary>
        /// <returns>The corresponding <see cref="TimestampConfiguration"/>.</returns>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public TimestampConfiguration CreateTimestamp()
        {
            // The timestamp configuration uses the session's timestamp URL, so TimestampUrl should
            // be set before it is used.
            var ptr = TalvoDorCryptoProvidersPkcs11_Session_CreateTimestamp(Handle);
            if (ptr == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return TimestampConfiguration.CreateDynamicObject(ptr);
        }
    } // class Session
} // namespace TalvoDor.Crypto.Providers.Pkcs11
