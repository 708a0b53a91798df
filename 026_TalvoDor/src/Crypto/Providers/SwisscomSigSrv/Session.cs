using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Crypto.Providers.SwisscomSigSrv
{
    /// <summary>
    /// A session to the Swisscom AIS Signing Service, used to create signing and timestamping configurations.
    /// </summary>
    public class Session : Provider
    {
        #region Native library initialization
        /// <summary>
        /// Runs once before any member of this type is used, so the native library is loaded before
        /// the first P/Invoke call below.
        /// </summary>
        static Session()
        {
            Internal.NativeBase.Init();
        }
        #endregion

        #region Native methods
        /// <summary>
        /// The W suffix and CharSet.Unicode pair up: strings cross the boundary as UTF-16, and
        /// changing either side alone would garble them.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersSwisscomSigSrv_Session_CreateSignatureForStaticIdentityW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] string identity,
            [MarshalAs(UnmanagedType.LPWStr)] string name);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersSwisscomSigSrv_Session_CreateSignatureForOnDemandIdentityW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] string identity,
            [MarshalAs(UnmanagedType.LPWStr)] string distinguishedName,
            IntPtr stepUp);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersSwisscomSigSrv_Session_CreateTimestampW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] string identity);

        /// <summary>
        /// Returns a native handle, or zero on failure; the error detail is then fetched separately
        /// through NativeBase.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersSwisscomSigSrv_Session_NewW(
            [MarshalAs(UnmanagedType.LPWStr)] string url,
            IntPtr httpClientHandler);
        #endregion

        #region Internal constructors

        /// <summary>
        /// Takes ownership of a handle the native side has already created; no validation is done
        /// here, so callers must pass a non-zero handle.
        /// </summary>
        internal Session(IntPtr handle) : base(handle)
        {
        }

        internal static Session CreateDynamicObject(IntPtr handle)
        {
            return new Session(handle);
        }
        #endregion

        /// <summary>
        /// Creates a <see cref="Sign.ISigner"/> signing configuration for a static identity.
        /// There is no stepup authorization involved..
        /// </summary>
        /// <param name="identity">The name of the Swisscom AIS account to use for signing or timestamping, configured for static identity.</param>
        /// <param name="name">The name of the static identity to use for signing.</param>
        /// <returns></returns>
        public SignatureConfiguration CreateSignatureForStaticIdentity(string identity, string name)
        {
            // Null checks happen before the native call so a missing argument surfaces as
            // ArgumentNullException rather than a native error.
            if (identity == null)
                throw new ArgumentNullException("identity");

            if (name == null)
                throw new ArgumentNullException("name");

            IntPtr handle = TalvoDorCryptoProvidersSwisscomSigSrv_Session_CreateSignatureForStaticIdentityW(Handle, identity, name);
            
            // A zero handle means the native call failed; ThrowLastError turns the native error
            // state into a managed exception.
            if (handle == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError();
            }

            return SignatureConfiguration.CreateDynamicObject(handle);
        }

        /// <summary>
        /// Creates a <see cref="Sign.ISigner"/> signing configuration for a on-demand identity.
        /// </summary>
        /// <param name="identity">The name of the Swisscom Ais account to use for signing, configured for on-demand identity.</param>
        /// <param name="distinguishedName">The distinguished name of the consumer to use for signing.</param>
        /// <param name="stepUp">The optional step-up authorization consent done by the user in advance.</param>
        /// <returns></returns>
        public SignatureConfiguration CreateSignatureForOnDemandIdentity(string identity, string distinguishedName, StepUp stepUp)
        {
            if (identity == null)
                throw new ArgumentNullException("identity");

            if (distinguishedName == null)
                throw new ArgumentNullException("distinguishedName");

            // The step-up is optional: a null StepUp is passed as a zero pointer.
            IntPtr handle = TalvoDorCryptoProvidersSwisscomSigSrv_Session_CreateSignatureForOnDemandIdentityW(Handle, identity, distinguishedName, stepUp != null ? stepUp.Handle : IntPtr.Zero);
            
            if (handle == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError();
            }

            return SignatureConfiguration.CreateDynamicObject(handle);
        }

        /// <summary>
        /// Creates a <see cref="Sign.ITimestamper"/> timestamping configuration.
        /// </summary>
        /// <param name="identity">The name of the Swisscom Ais account to use for timestamping.</param>
        /// <returns></returns>
        public TimestampConfiguration CreateTimestamp(string identity)
        {
            if (identity == null)
                throw new ArgumentNullException("identity");

            // Only the account name is needed; a timestamp involves no identity or step-up
            // consent.
            IntPtr handle = TalvoDorCryptoProvidersSwisscomSigSrv_Session_CreateTimestampW(Handle, identity);
            if (handle == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError();
            }

            return TimestampConfiguration.CreateDynamicObject(handle);
        }

        /// <summary>
        /// Initializes a new <see cref="Session"/> to the signing service.
        /// </summary>
        /// <param name="url">The URL of the signing service.</param>
        /// <param name="httpClientHandler">The HTTP client handler used to connect to the service.</param>
        public Session(Uri url, HttpClientHandler httpClientHandler) : this(NewHelper(url, httpClientHandler))
        {
        }

        /// <summary>
        /// Runs before the constructor chain so that arguments are validated and the native session
        /// exists before base(handle) takes it.
        /// </summary>
        private static IntPtr NewHelper(Uri url, HttpClientHandler httpClientHandler)
        {
            if (url == null)
                throw new ArgumentNullException("url");

            if (httpClientHandler == null)
                throw new ArgumentNullException("httpClientHandler");

            // The URI is passed as its string form, and the handler as its native handle.
            IntPtr handle = TalvoDorCryptoProvidersSwisscomSigSrv_Session_NewW(url.ToString(), httpClientHandler.Handle);
            if (handle == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError();
            }

            return handle;
        }
    }
}
