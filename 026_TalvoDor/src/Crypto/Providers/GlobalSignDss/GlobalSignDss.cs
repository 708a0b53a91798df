/*
 * Wraps a native signing-service session and the signature and timestamp configurations it
 * creates, all kept in native memory and reached through an IntPtr handle. A Session is built by
 * validating its four arguments and passing the URL text, key, secret and the handler's native
 * handle to the native constructor. Each Create method asks the session's handle for a new native
 * object and wraps the returned handle in the matching configuration class through
 * CreateDynamicObject. The configuration properties read and write through their own handle:
 * getters report a 0 or false result through NativeBase.ThrowLastError(true), and setters report a
 * false result through NativeBase.ThrowLastError(false).
 */
using System;
using System.Runtime.InteropServices;

using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers.GlobalSignDss
{
    #region class TalvoDor.Crypto.Providers.GlobalSignDss.Session
    /// <summary>
    /// A cryptographic service provider that uses GlobalSign DSS.
    /// </summary>
    public class Session : Provider
    {
        /// <summary>
        /// Takes no identity argument, unlike CreateSignatureForDynamicIdentity; a zero handle from
        /// the native call is reported through ThrowLastError(false) before the wrapper is built.
        /// </summary>
        public SignatureConfiguration CreateSignatureForStaticIdentity()
        {
            IntPtr resultValue = TalvoDorCryptoProvidersGlobalSignDss_Session_CreateSignatureForStaticIdentity(Handle);
            if (resultValue == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            // The unqualified name resolves to this namespace's SignatureConfiguration, so callers
            // get the wrapper whose HashAlgorithm and SignaturePaddingType are read-only.
            return SignatureConfiguration.CreateDynamicObject(resultValue);
        }

        public SignatureConfiguration CreateSignatureForDynamicIdentity(string identity)
        {
            // Only null is rejected here; an empty identity string still reaches the native call.
            if (identity == null) { throw new ArgumentNullException(nameof(identity)); }
            // The identity string is passed as a null-terminated UTF-16 pointer, because the
            // import uses CharSet.Unicode and LPWStr.
            IntPtr resultValue = TalvoDorCryptoProvidersGlobalSignDss_Session_CreateSignatureForDynamicIdentityW(Handle, identity);
            if (resultValue == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            return SignatureConfiguration.CreateDynamicObject(resultValue);
        }

        /// <summary>
        /// Follows the same handle-or-zero pattern as the signature factories, but wraps the result
        /// in this namespace's TimestampConfiguration.
        /// </summary>
        public TimestampConfiguration CreateTimestamp()
        {
            IntPtr resultValue = TalvoDorCryptoProvidersGlobalSignDss_Session_CreateTimestamp(Handle);
            if (resultValue == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            return TimestampConfiguration.CreateDynamicObject(resultValue);
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="Session"/> class.
        /// </summary>
        /// <param name="url">
        /// The URL of the DSS server.
        /// </param>
        /// <param name="api_key">
        /// The API key to use for authentication.
        /// </param>
        /// <param name="api_secret">
        /// The API secret to use for authentication.
        /// </param>
        /// <param name="httpClientHandler">
        /// The handler for the HTTP connections to the server.
        /// </param>
        public Session(Uri url, string api_key, string api_secret, HttpClientHandler httpClientHandler) :
            this(NewHelper(url, api_key, api_secret, httpClientHandler)) {}
        /// <summary>
        /// Runs as the argument to this(...), so all null checks and the native allocation happen
        /// before any Session instance exists; a null argument therefore never leaves a half-built
        /// wrapper.
        /// </summary>
        private static IntPtr NewHelper(Uri url, string api_key, string api_secret, HttpClientHandler httpClientHandler)
        {
            if (url == null) { throw new ArgumentNullException(nameof(url)); }
            if (api_key == null) { throw new ArgumentNullException(nameof(api_key)); }
            if (api_secret == null) { throw new ArgumentNullException(nameof(api_secret)); }
            if (httpClientHandler == null) { throw new ArgumentNullException(nameof(httpClientHandler)); }
            // The Uri goes over as its ToString() text, and the handler goes over as its own
            // native handle rather than as a managed object.
            IntPtr resultValue = TalvoDorCryptoProvidersGlobalSignDss_Session_NewW(url.ToString(), api_key, api_secret, httpClientHandler.Handle);
            // A zero handle is the native constructor's failure signal and goes to
            // ThrowLastError(false).
            if (resultValue == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            return resultValue;
        }

        #region Native imports
        /// <summary>
        /// Calls NativeBase.Init before the first Session is created or any static member is used,
        /// so it runs before any native import here is called through Session.
        /// </summary>
        static Session()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Imports that pass no strings omit CharSet; the enum return types are marshalled as their
        /// underlying int values.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorCryptoProvidersGlobalSignDss_Session_CreateSignatureForStaticIdentity(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersGlobalSignDss_Session_CreateSignatureForDynamicIdentityW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string identity);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorCryptoProvidersGlobalSignDss_Session_CreateTimestamp(IntPtr handle);

        /// <summary>
        /// Takes the three strings as UTF-16 pointers and the handler as a raw native pointer, in
        /// the same order as NewHelper passes them.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersGlobalSignDss_Session_NewW([MarshalAs(UnmanagedType.LPWStr)] string url, [MarshalAs(UnmanagedType.LPWStr)] string api_key, [MarshalAs(UnmanagedType.LPWStr)] string api_secret, IntPtr httpClientHandler);

        /// <summary>
        /// Wraps a handle that already exists; both the public constructor and CreateDynamicObject
        /// pass their handle in through this constructor.
        /// </summary>
        internal Session(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Factory used where native code hands back a session handle, so that the handle is
        /// wrapped as a Session.
        /// </summary>
        internal static Session CreateDynamicObject(IntPtr handle)
        {
            return new Session(handle);
        }
        #endregion
    }
    #endregion class TalvoDor.Crypto.Providers.GlobalSignDss.Session

    #region class TalvoDor.Crypto.Providers.GlobalSignDss.SignatureConfiguration
    /// <summary>
    /// Identifies a new digital signature about to be computed and dictates how to insert it into a PDF.
    /// </summary>
    public class SignatureConfiguration : Sign.SignatureConfiguration
    {
        /// <summary>
        /// Read-only here, while the built-in provider's configuration also has a setter for the
        /// same property.
        /// </summary>
        public HashAlgorithm HashAlgorithm
        {
            get
            {
                HashAlgorithm resultValue = TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetHashAlgorithm(Handle);
                // A result of 0 is the enum's Undefined/Unknown value, which the native getter
                // uses to signal failure; if ThrowLastError(true) returns, that 0 is passed back
                // to the caller.
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
        }

        /// <remarks>
        /// For default padding, the value is either <see cref="SignaturePaddingType.RsaRsa"/> or <see cref="SignaturePaddingType.RsaSsaPss"/> depending on the
        /// signing service.
        /// </remarks>
        public SignaturePaddingType SignaturePaddingType
        {
            get
            {
                // Read-only here, while the built-in provider's configuration also exposes a
                // setter.
                SignaturePaddingType resultValue = TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetSignaturePaddingType(Handle);
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
        }

        public SignatureFormat SignatureFormat
        {
            get
            {
                SignatureFormat resultValue = TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetSignatureFormat(Handle);
                // As with HashAlgorithm, 0 maps to SignatureFormat.Undefined/Unknown, the native
                // failure value.
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
            set
            {
                // The native setter returns false when it rejects the value, and that result is
                // reported through ThrowLastError(false).
                bool resultValue = TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_SetSignatureFormat(Handle, value);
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
                bool resultValue = TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetAddTimestamp(Handle);
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
            set
            {
                // The bool argument is marshalled with the default rules, as a 4-byte Win32 BOOL.
                bool resultValue = TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_SetAddTimestamp(Handle, value);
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
                ValidationInformation resultValue = TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetValidationInformation(Handle);
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
            set
            {
                // The setter passes the enum across as its int value; the native side decides
                // which values it accepts and reports rejection by returning false.
                bool resultValue = TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_SetValidationInformation(Handle, value);
                if (!resultValue)
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        #region Native imports
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern HashAlgorithm TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetHashAlgorithm(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern SignaturePaddingType TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetSignaturePaddingType(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern SignatureFormat TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetSignatureFormat(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_SetSignatureFormat(IntPtr handle, SignatureFormat signatureFormat);

        /// <summary>
        /// The bool return value is marshalled as a 4-byte BOOL, where any non-zero value reads as
        /// true.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetAddTimestamp(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_SetAddTimestamp(IntPtr handle, bool addTimestamp);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern ValidationInformation TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_GetValidationInformation(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorCryptoProvidersGlobalSignDss_SignatureConfiguration_SetValidationInformation(IntPtr handle, ValidationInformation validationInformation);

        /// <summary>
        /// Only CreateDynamicObject creates instances, so a configuration always wraps a handle
        /// obtained from a session call.
        /// </summary>
        internal SignatureConfiguration(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// The new modifier hides the base Sign.SignatureConfiguration factory, so calls made
        /// through this type build the GlobalSignDss-specific wrapper instead.
        /// </summary>
        internal static new SignatureConfiguration CreateDynamicObject(IntPtr handle)
        {
            return new SignatureConfiguration(handle);
        }
        #endregion
    }
    #endregion class TalvoDor.Crypto.Providers.GlobalSignDss.SignatureConfiguration

    #region class TalvoDor.Crypto.Providers.GlobalSignDss.TimestampConfiguration
    /// <summary>
    /// Identifies a new digital trusted timestamp about to be computed.
    /// </summary>
    public class TimestampConfiguration : Sign.TimestampConfiguration
    {
        /// <summary>
        /// Read-only here, while the built-in provider's TimestampConfiguration also lets the hash
        /// algorithm be set.
        /// </summary>
        public HashAlgorithm HashAlgorithm
        {
            get
            {
                HashAlgorithm resultValue = TalvoDorCryptoProvidersGlobalSignDss_TimestampConfiguration_GetHashAlgorithm(Handle);
                // A result of 0 is HashAlgorithm.Undefined, which the native getter returns to
                // signal failure.
                if (resultValue == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return resultValue;
            }
        }

        #region Native imports
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern HashAlgorithm TalvoDorCryptoProvidersGlobalSignDss_TimestampConfiguration_GetHashAlgorithm(IntPtr handle);

        /// <summary>
        /// Wraps the handle returned by Session.CreateTimestamp and does no validation of its own.
        /// </summary>
        internal TimestampConfiguration(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Hides the base Sign.TimestampConfiguration factory so that Session.CreateTimestamp
        /// returns the type with this HashAlgorithm getter.
        /// </summary>
        internal static new TimestampConfiguration CreateDynamicObject(IntPtr handle)
        {
            return new TimestampConfiguration(handle);
        }
        #endregion
    }
    #endregion class TalvoDor.Crypto.Providers.GlobalSignDss.TimestampConfiguration
}
