/*
 * Exposes process-wide settings of the native TalvoDorSdk library through static members: its
 * version, producer naming, HTTP proxy, usage tracking, licensing service address, a license
 * snapshot, font directories and license initialization. Each public static member calls
 * NativeBase.Init before making its P/Invoke call. A failure signalled by a zero length, false or
 * a zero handle is passed to NativeBase.ThrowLastError. String getters first ask for the needed
 * size with an empty buffer and then fetch into a StringBuilder of that capacity. Handle-returning
 * getters wrap the native pointer in a managed object via CreateDynamicObject.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Internal;

namespace TalvoDor
{
    /// <summary>
    /// Global TalvoDor SDK settings and management
    /// </summary>
    public class Sdk : NativeObject
    {
        /// <summary>
        /// Gets the TalvoDor library version.
        /// </summary>
        public static string Version
        {
        get
        {
            // Init comes before the native entry point is touched, and the same order holds in
            // each static member below.
            NativeBase.Init();
            // A null buffer with size zero asks only for the length needed, and a result of zero
            // is treated as failure.
            UIntPtr length = TalvoDor_Sdk_GetVersionW(null!, UIntPtr.Zero);
            if (length == UIntPtr.Zero)
                NativeBase.ThrowLastError(false);
            // The reported length becomes the builder's capacity; for example, a reported length
            // of 8 gives capacity 8 for the second call to fill.
            StringBuilder buffer = new StringBuilder((int)length.ToUInt32());
            // The return value of this second call is not examined, so the result is whatever the
            // builder holds afterwards.
            TalvoDor_Sdk_GetVersionW(buffer, length);
            return buffer.ToString();
        }
    }
        /// <summary>
        /// The name of the application creating the document.
        /// </summary>
        public static string ProducerSuffix
        {
            set {
                NativeBase.Init();
                // The property is write-only; a false return from the native setter raises the
                // last native error.
                if (!TalvoDor_Sdk_SetProducerSuffixW(value))
                    NativeBase.ThrowLastError(false);
            }
        }
        /// <summary>
        /// The full product name we send to the server.
        /// </summary>
        public static string ProducerFullName
        {
        get
        {
            NativeBase.Init();
            UIntPtr length = TalvoDor_Sdk_GetProducerFullNameW(null!, UIntPtr.Zero);
            if (length == UIntPtr.Zero)
                NativeBase.ThrowLastError(false);
            StringBuilder buffer = new StringBuilder((int)length.ToUInt32());
            TalvoDor_Sdk_GetProducerFullNameW(buffer, length);
            return buffer.ToString();
        }
    }
        /// <summary>
        /// Specifies the URL to an optional HTTP proxy server, which are used for communication 
        /// with the Server.
        /// </summary>
        public static Uri Proxy
        {
        get
        {
            NativeBase.Init();
            UIntPtr length = TalvoDor_Sdk_GetProxyW(null!, UIntPtr.Zero);
            if (length == UIntPtr.Zero)
            {
                // Unlike Version, a zero length goes to ThrowLastError with true; if that call
                // returns instead of throwing, the getter returns null and no Uri is built.
                NativeBase.ThrowLastError(true);
                return null!;
            }
            StringBuilder buffer = new StringBuilder((int)length.ToUInt32());
            TalvoDor_Sdk_GetProxyW(buffer, length);
                // The Uri constructor parses the fetched text and throws UriFormatException if it
                // is not a valid absolute URI.
                return new Uri(buffer.ToString());
        }
        set {
                NativeBase.Init();
            // A null value is forwarded as a null string, whereas the LicensingService setter
            // rejects null; value.ToString() supplies the Uri's text form.
            if (!TalvoDor_Sdk_SetProxyW((value != null ? value.ToString() : null)!))
                NativeBase.ThrowLastError(false);
        }
    }
        public static HttpClientHandler HttpClientHandler
        {
        get
        {
            NativeBase.Init();
            var ret = TalvoDor_Sdk_GetHttpClientHandler();
            if (ret == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            // Any non-zero handle is wrapped as a HttpClientHandler by CreateDynamicObject.
            return HttpClientHandler.CreateDynamicObject(ret);
        }
    }
        /// <summary>
        /// The UsageTracking property
        /// </summary>
        public static bool UsageTracking
        {
        get
        {
            NativeBase.Init();
            // Because false is both a valid setting and the failure value, it passes through
            // ThrowLastError with true; if that returns, false is reported as the setting.
            bool ret = TalvoDor_Sdk_GetUsageTracking();
            if (!ret)
                NativeBase.ThrowLastError(true);
            return ret;
        }
        set {
                NativeBase.Init();
            if (!TalvoDor_Sdk_SetUsageTracking(value))
                NativeBase.ThrowLastError(false);
        }
    }
        /// <summary>
        /// Gets or sets the licensing service URL.
        /// </summary>
        public static Uri LicensingService
        {
        get
        {
            NativeBase.Init();
            UIntPtr length = TalvoDor_Sdk_GetLicensingServiceW(null!, UIntPtr.Zero);
            if (length == UIntPtr.Zero)
                NativeBase.ThrowLastError(false);
            StringBuilder buffer = new StringBuilder((int)length.ToUInt32());
            TalvoDor_Sdk_GetLicensingServiceW(buffer, length);
            return new Uri(buffer.ToString());
        }
        set {
                NativeBase.Init();
                // Null is rejected in managed code before any native call, in contrast to the
                // Proxy setter.
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
            if (!TalvoDor_Sdk_SetLicensingServiceW(value.ToString()))
                NativeBase.ThrowLastError(false);
        }
    }
        /// <summary>
        /// A snapshot of the current local cached license information.
        /// </summary>
        public static LicenseInfo LicenseInfoSnapshot
        {
        get
        {
            NativeBase.Init();
            var ret = TalvoDor_Sdk_GetLicenseInfoSnapshot();
            if (ret == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            // A zero handle is an error; any other pointer is wrapped as a LicenseInfo.
            return LicenseInfo.CreateDynamicObject(ret);
        }
    }
        /// <summary>
        /// Initializes the SDK with the license key.
        /// </summary>
        public static void Initialize(string license, string? producerSuffix = null)
        {
            // The null check runs before NativeBase.Init, so a null key throws
            // ArgumentNullException without Init being called.
            if (license == null)
                throw new ArgumentNullException(nameof(license));
            NativeBase.Init();
            // producerSuffix may be null and is passed on as a null string; a false return raises
            // the last native error.
            if (!TalvoDor_Sdk_InitializeW(license, producerSuffix))
                NativeBase.ThrowLastError(false);
        }
        /// <summary>
        /// Adds a font directory.
        /// </summary>
        public static void AddFontDirectory(string directory)
        {
            // Same guard as Initialize: null throws before Init, and a false result from the
            // native call raises the last error.
            if (directory == null)
                throw new ArgumentNullException(nameof(directory));
            NativeBase.Init();
            if (!TalvoDor_Sdk_AddFontDirectoryW(directory))
                NativeBase.ThrowLastError(false);
        }

        /// <summary>
        /// The entry points below use StdCall and marshal strings as LPWStr; the size-returning
        /// ones take a StringBuilder and its capacity as a UIntPtr and return the length.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDor_Sdk_GetVersionW(
[MarshalAs(UnmanagedType.LPWStr)]StringBuilder versionBuffer,
UIntPtr versionSize
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDor_Sdk_SetProducerSuffixW(
[MarshalAs(UnmanagedType.LPWStr)]string producerSuffix
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDor_Sdk_GetProducerFullNameW(
[MarshalAs(UnmanagedType.LPWStr)]StringBuilder producerFullNameBuffer,
UIntPtr producerFullNameSize
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDor_Sdk_GetProxyW(
[MarshalAs(UnmanagedType.LPWStr)]StringBuilder proxyBuffer,
UIntPtr proxySize
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDor_Sdk_SetProxyW(
[MarshalAs(UnmanagedType.LPWStr)]string proxy
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static System.IntPtr TalvoDor_Sdk_GetHttpClientHandler(
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDor_Sdk_GetUsageTracking(
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDor_Sdk_SetUsageTracking(
bool usageTracking
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDor_Sdk_GetLicensingServiceW(
[MarshalAs(UnmanagedType.LPWStr)]StringBuilder licensingServiceBuffer,
UIntPtr licensingServiceSize
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDor_Sdk_SetLicensingServiceW(
[MarshalAs(UnmanagedType.LPWStr)]string licensingService
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static System.IntPtr TalvoDor_Sdk_GetLicenseInfoSnapshot(
);

/// <summary>
/// Both strings are nullable in this signature, though Initialize lets only producerSuffix be null.
/// </summary>
[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDor_Sdk_InitializeW(
[MarshalAs(UnmanagedType.LPWStr)]string? license,
[MarshalAs(UnmanagedType.LPWStr)]string? producerSuffix
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDor_Sdk_AddFontDirectoryW(
[MarshalAs(UnmanagedType.LPWStr)]string directory
);

    /// <summary>
    /// Wraps an existing native handle; the constructor is internal, so only code within the
    /// assembly can create instances.
    /// </summary>
    internal Sdk(IntPtr handle): base(handle){}
    internal static Sdk CreateDynamicObject(IntPtr handle) => new Sdk(handle);
    }
}
