/*
 * Configures the TLS behaviour of a native HTTP client handler: server certificate verification, a
 * client certificate given either as one archive stream or as separate certificate and key
 * streams, and extra trusted certificates. The public constructor creates the native object
 * through NewHelper, while CreateDynamicObject wraps a handle that already exists. The setter and
 * certificate methods wrap managed Stream arguments in NativeStreamDescriptor values passed by
 * reference, and turn a false native result into NativeBase.ThrowLastError(false).
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TalvoDor
{
    public class HttpClientHandler : TalvoDor.Internal.NativeObject
    {
        /// <summary>
        /// The bool results and arguments use default P/Invoke bool marshaling, a four-byte BOOL.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_HttpClientHandler_GetSslVerifyServerCertificate", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_HttpClientHandler_GetSslVerifyServerCertificate(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_HttpClientHandler_SetSslVerifyServerCertificate", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_HttpClientHandler_SetSslVerifyServerCertificate(IntPtr handle, bool sslVerifyServerCertificate);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_HttpClientHandler_SetClientCertificateW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_HttpClientHandler_SetClientCertificateW(IntPtr handle, in TalvoDor.Internal.NativeStreamDescriptor archive, [MarshalAs(UnmanagedType.LPWStr)] string password);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_HttpClientHandler_SetClientCertificateAndKeyW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_HttpClientHandler_SetClientCertificateAndKeyW(IntPtr handle, in TalvoDor.Internal.NativeStreamDescriptor cert, in TalvoDor.Internal.NativeStreamDescriptor key, [MarshalAs(UnmanagedType.LPWStr)] string password);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_HttpClientHandler_AddTrustedCertificate", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_HttpClientHandler_AddTrustedCertificate(IntPtr handle, in TalvoDor.Internal.NativeStreamDescriptor cert);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_HttpClientHandler_New", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDor_HttpClientHandler_New();

        internal HttpClientHandler(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Runs NativeBase.Init before the first instance or static member of this type is used, so
        /// setup happens before TalvoDor_HttpClientHandler_New can be called.
        /// </summary>
        static HttpClientHandler()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        internal static HttpClientHandler CreateDynamicObject(IntPtr handle)
        {
            return new HttpClientHandler(handle);
        }

        /// <summary>
        /// Chains to the handle constructor with a fresh native handle; NewHelper runs first and
        /// hands a zero handle to ThrowLastError(false) before the base constructor receives it.
        /// </summary>
        public HttpClientHandler() : this(NewHelper())
        {
        }

        private static IntPtr NewHelper()
        {
            IntPtr handle = TalvoDor_HttpClientHandler_New();
            if (handle == IntPtr.Zero)
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            return handle;
        }

        public bool SslVerifyServerCertificate
        {
            get
            {
                // False is both a legitimate setting and the failure signal, so every false result
                // goes through ThrowLastError(true); if that call returns, false is the value
                // reported.
                bool verify = TalvoDor_HttpClientHandler_GetSslVerifyServerCertificate(Handle);
                if (!verify)
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                }
                return verify;
            }
            set
            {
                // Unlike the getter, the setter reads false purely as the call's failure result
                // and passes it to ThrowLastError(false).
                if (!TalvoDor_HttpClientHandler_SetSslVerifyServerCertificate(Handle, value))
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
                }
            }
        }

        public void SetClientCertificate(Stream archive, string password)
        {
            if (archive == null)
            {
                throw new ArgumentNullException("archive");
            }
            // The descriptor is built only after the null check; the password is passed on as a
            // UTF-16 string without a null check of its own.
            var archiveDescriptor = new TalvoDor.Internal.NativeStreamDescriptor(archive);
            if (!TalvoDor_HttpClientHandler_SetClientCertificateW(Handle, in archiveDescriptor, password))
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
        }

        public void SetClientCertificateAndKey(Stream cert, Stream key, string password)
        {
            if (cert == null)
            {
                throw new ArgumentNullException("cert");
            }
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // Both streams are checked for null before either descriptor is created.
            var certDescriptor = new TalvoDor.Internal.NativeStreamDescriptor(cert);
            var keyDescriptor = new TalvoDor.Internal.NativeStreamDescriptor(key);
            if (!TalvoDor_HttpClientHandler_SetClientCertificateAndKeyW(Handle, in certDescriptor, in keyDescriptor, password))
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
        }

        public void AddTrustedCertificate(Stream cert)
        {
            if (cert == null)
            {
                throw new ArgumentNullException("cert");
            }
            var certDescriptor = new TalvoDor.Internal.NativeStreamDescriptor(cert);
            if (!TalvoDor_HttpClientHandler_AddTrustedCertificate(Handle, in certDescriptor))
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
        }
    }
}
