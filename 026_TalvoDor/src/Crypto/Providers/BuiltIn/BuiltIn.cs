using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers.BuiltIn
{
    #region class TalvoDor.Crypto.Providers.BuiltIn.Provider
    /// <summary>
    /// A software-based Cryptographic Service Provider that implements all cryptographic functions internally in the
    /// TalvoDor library and holds the signing certificates and their private keys in external files.
    /// </summary>
    /// <remarks>
    /// The built-in provider automatically uses hardware-accelerated functions when available.
    /// </remarks>
    public class Provider : Crypto.Providers.Provider
    {

        /// <summary>
        /// Gets or sets the URI of the time-stamping authority.
        /// </summary>
        /// <value>
        /// The URI of the time-stamping authority to use to create a digital trusted timestamp, or <c>null</c> to not
        /// use a time-stamping authority.
        /// </value>
        public Uri TimestampUrl
        {
            // Two-call pattern: the first call with a null buffer and size zero returns the
            // required size in characters, and zero means there is no URL or an error. With no
            // recorded error, the getter returns null, matching a timestamp URL that was never
            // set.
            get
            {
                UIntPtr dstSize = TalvoDorCryptoProvidersBuiltIn_Provider_GetTimestampUrlW(Handle, null, UIntPtr.Zero);
                if (dstSize == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                // The buffer capacity is the size reported by the first call, and the second call
                // fills it. A size above int range would overflow the cast.
                var buffer = new StringBuilder((int)dstSize.ToUInt32());
                TalvoDorCryptoProvidersBuiltIn_Provider_GetTimestampUrlW(Handle, buffer, dstSize);
                return new Uri(buffer.ToString());
            }
            set
            {
                // A null Uri is passed as a null string, which clears the timestamp authority.
                bool resultValue = TalvoDorCryptoProvidersBuiltIn_Provider_SetTimestampUrlW(Handle, value == null ? null : value.ToString());
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Creates a signature configuration from an x509 certificate.
        /// </summary>
        /// <param name="stream">The stream holding the certificate.</param>
        /// <param name="password">The private key password.</param>
        public SignatureConfiguration CreateSignatureFromCertificate(Stream stream, string password)
        {
            // The stream is wrapped in a native descriptor and passed by reference, so it must
            // remain readable for the duration of the call. A null password is allowed and
            // marshalled as a null pointer.
            if (stream == null) { throw new ArgumentNullException(nameof(stream)); }
            var streamDescriptor = new NativeStreamDescriptor(stream);
            IntPtr resultValue = TalvoDorCryptoProvidersBuiltIn_Provider_CreateSignatureFromCertificateW(Handle, in streamDescriptor, password);
            if (resultValue == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            return SignatureConfiguration.CreateDynamicObject(resultValue);
        }

        /// <summary>
        /// Creates a timestamp configuration that creates a trusted timestamp using the server at <see cref="TimestampUrl"/>.
        /// </summary>
        public TimestampConfiguration CreateTimestamp()
        {
            IntPtr resultValue = TalvoDorCryptoProvidersBuiltIn_Provider_CreateTimestamp(Handle);
            if (resultValue == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            return TimestampConfiguration.CreateDynamicObject(resultValue);
        }

        /// <summary>
        /// Creates a signature configuration that computes a signature externally.
        /// </summary>
        /// <param name="size">
        /// The maximum size in bytes of cryptographic signatures created by this provider.
        /// </param>
        /// <param name="format">
        /// The short name of the filter to use for the signature handler.
        /// </param>
        /// <param name="name">
        /// The name of a particular format of the signature handler.
        /// </param>
        /// <remarks>
        /// This method can be used to allocate space for signatures whose size cannot be determined in advance, for
        /// example due to uncertainties relating to authentication using security devices.
        /// </remarks>
        public Sign.SignatureConfiguration CreatePreparedSignature(int size, string format, string name)
        {
            // Size is passed unchecked; only format and name are null-checked here.
            if (format == null) { throw new ArgumentNullException(nameof(format)); }
            if (name == null) { throw new ArgumentNullException(nameof(name)); }
            IntPtr resultValue = TalvoDorCryptoProvidersBuiltIn_Provider_CreatePreparedSignatureW(Handle, size, format, name);
            if (resultValue == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            return Sign.SignatureConfiguration.CreateDynamicObject(resultValue);
        }

        /// <summary>
        /// Creates a signature configuration that incorporates an already existing signature.
        /// </summary>
        /// <param name="signature">
        /// The existing signature.
        /// </param>
        /// <remarks>
        /// This method can be used to use a prepared signature which should be completed by other software, a
        /// server-based signing service or HSM, or to combine signing from multiple software and servers to complete a
        /// full PAdES document timestamp chain.
        /// </remarks>
        public Sign.SignatureConfiguration ReadExternalSignature(params byte[] signature)
        {
            // The length is passed explicitly because the native side receives only a pointer to
            // the array. An empty array passes through with size zero, and the result's validity
            // is left to the native side.
            if (signature == null) { throw new ArgumentNullException(nameof(signature)); }
            IntPtr resultValue = TalvoDorCryptoProvidersBuiltIn_Provider_ReadExternalSignature(Handle, signature, (UIntPtr)(ulong)signature.Length);
            if (resultValue == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            return Sign.SignatureConfiguration.CreateDynamicObject(resultValue);
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="Provider"/> class.
        /// </summary>
        public Provider() :
            this(NewHelper()) {}
        /// <summary>
        /// Creates the native provider before the base constructor runs, so a failed creation
        /// throws rather than producing a wrapper with a zero handle.
        /// </summary>
        private static IntPtr NewHelper()
        {
            IntPtr resultValue = TalvoDorCryptoProvidersBuiltIn_Provider_New();
            if (resultValue == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            return resultValue;
        }

        #region Native imports
        /// <summary>
        /// Ensures the native library is initialised before any import in this class is used.
        /// </summary>
        static Provider()
        {
            NativeBase.Init();
        }

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr TalvoDorCryptoProvidersBuiltIn_Provider_GetTimestampUrlW(IntPtr handle, StringBuilder timestampUrlBuffer, UIntPtr timestampUrlSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersBuiltIn_Provider_SetTimestampUrlW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string timestampUrl);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersBuiltIn_Provider_CreateSignatureFromCertificateW(IntPtr handle, in NativeStreamDescriptor stream, [MarshalAs(UnmanagedType.LPWStr)] string password);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersBuiltIn_Provider_CreateTimestamp(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersBuiltIn_Provider_CreatePreparedSignatureW(IntPtr handle, int size, [MarshalAs(UnmanagedType.LPWStr)] string format, [MarshalAs(UnmanagedType.LPWStr)] string name);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersBuiltIn_Provider_ReadExternalSignature(IntPtr handle, byte[] signature, UIntPtr signatureSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersBuiltIn_Provider_New();

        internal Provider(IntPtr handle) : base(handle)
        {
        }

        internal static Provider CreateDynamicObject(IntPtr handle)
        {
            return new Provider(handle);
        }
        #endregion
    }
    #endregion class TalvoDor.Crypto.Providers.BuiltIn.Provider

    #region class TalvoDor.Crypto.Providers.BuiltIn.SignatureConfiguration
    /// <summary>
    /// Identifies a new digital signature about to be computed and dictates how to insert it into a PDF.
    /// </summary>
    public class SignatureConfiguration : Sign.SignatureConfiguration
    {

        /// <summary>
        /// Gets or sets the explicit hash algorithm.
        /// </summary>
        /// <remarks>
        /// Setting this property to another than the default allows for hash computation that is separated in time,
        /// possibly even different devices.
        /// </remarks>
        public HashAlgorithm HashAlgorithm
        {
            get
            {
                HashAlgorithm resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetHashAlgorithm(Handle);
                // Zero is outside the enum range and signals a possible failure; true lets a zero
                // without a pending error be returned instead of throwing.
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
            set
            {
                bool resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetHashAlgorithm(Handle, value);
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the signature padding type
        /// </summary>
        public SignaturePaddingType SignaturePaddingType
        {
            get
            {
                SignaturePaddingType resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetSignaturePaddingType(Handle);
                // Default is zero, so reading Default relies on ThrowLastError with true to not
                // throw when no error is pending.
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
            set
            {
                bool resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetSignaturePaddingType(Handle, value);
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        public SignatureFormat SignatureFormat
        {
            get
            {
                SignatureFormat resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetSignatureFormat(Handle);
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
            set
            {
                bool resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetSignatureFormat(Handle, value);
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        public bool AddTimestamp
        {
            get
            {
                bool resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetAddTimestamp(Handle);
                // False doubles as the failure signal, so a genuine false is returned only when no
                // native error is recorded.
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
            set
            {
                bool resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetAddTimestamp(Handle, value);
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        public ValidationInformation ValidationInformation
        {
            get
            {
                ValidationInformation resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetValidationInformation(Handle);
                // None shares zero with the failure signal, so it is returned only when no native
                // error is pending.
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
            set
            {
                bool resultValue = TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetValidationInformation(Handle, value);
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        #region Native imports
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern HashAlgorithm TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetHashAlgorithm(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetHashAlgorithm(IntPtr handle, HashAlgorithm hashAlgorithm);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern SignaturePaddingType TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetSignaturePaddingType(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetSignaturePaddingType(IntPtr handle, SignaturePaddingType signaturePaddingType);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern SignatureFormat TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetSignatureFormat(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetSignatureFormat(IntPtr handle, SignatureFormat signatureFormat);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetAddTimestamp(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetAddTimestamp(IntPtr handle, bool addTimestamp);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern ValidationInformation TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_GetValidationInformation(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersBuiltIn_SignatureConfiguration_SetValidationInformation(IntPtr handle, ValidationInformation validationInformation);

        internal SignatureConfiguration(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Shadows the base factory so handles from this provider are wrapped in the BuiltIn
        /// configuration type.
        /// </summary>
        internal static new SignatureConfiguration CreateDynamicObject(IntPtr handle)
        {
            return new SignatureConfiguration(handle);
        }
        #endregion
    }
    #endregion class TalvoDor.Crypto.Providers.BuiltIn.SignatureConfiguration

    #region class TalvoDor.Crypto.Providers.BuiltIn.TimestampConfiguration
    /// <summary>
    /// Identifies a new digital trusted timestamp about to be computed.
    /// </summary>
    public class TimestampConfiguration : Sign.TimestampConfiguration
    {

        /// <summary>
        /// Gets or sets the explicit hash algorithm.
        /// </summary>
        /// <remarks>
        /// Setting this property to another than the default allows for hash computation that is separated in time,
        /// possibly even different devices.
        /// </remarks>
        public HashAlgorithm HashAlgorithm
        {
            get
            {
                HashAlgorithm resultValue = TalvoDorCryptoProvidersBuiltIn_TimestampConfiguration_GetHashAlgorithm(Handle);
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
            set
            {
                bool resultValue = TalvoDorCryptoProvidersBuiltIn_TimestampConfiguration_SetHashAlgorithm(Handle, value);
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        #region Native imports
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern HashAlgorithm TalvoDorCryptoProvidersBuiltIn_TimestampConfiguration_GetHashAlgorithm(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersBuiltIn_TimestampConfiguration_SetHashAlgorithm(IntPtr handle, HashAlgorithm hashAlgorithm);

        internal TimestampConfiguration(IntPtr handle) : base(handle)
        {
        }

        internal static new TimestampConfiguration CreateDynamicObject(IntPtr handle)
        {
            return new TimestampConfiguration(handle);
        }
        #endregion
    }
    #endregion class TalvoDor.Crypto.Providers.BuiltIn.TimestampConfiguration

}
