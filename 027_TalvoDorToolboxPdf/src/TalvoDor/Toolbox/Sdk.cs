/*
 * Static members pass queries and settings to the native toolbox library: the version, the
 * producer's full name, the licensing service URI, license initialization and extra font
 * directories. Each member calls NativeBase.Init before its first native call. Each string getter
 * calls the native function twice. The first call passes a null buffer and a zero size to learn
 * the required size, and zero is treated as failure. The second call fills a StringBuilder of that
 * capacity. Any native failure, whether a false or a zero result, is handed to
 * NativeBase.ThrowLastError.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox
{
    public class Sdk : NativeObject
    {
        #region Native

        /// <summary>
        /// The string getters share one contract: called with a null buffer and size zero, the
        /// function returns the needed buffer size, and zero means an error. That size becomes the
        /// StringBuilder capacity and is passed back unchanged on the second call.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_Sdk_GetVersionW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr Ptx_Sdk_GetVersionW(
            StringBuilder versionBuffer,
            UIntPtr versionSize);

        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_Sdk_GetProducerFullNameW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr Ptx_Sdk_GetProducerFullNameW(
            StringBuilder producerFullNameBuffer,
            UIntPtr producerFullNameSize);

        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_Sdk_GetLicensingServiceW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr Ptx_Sdk_GetLicensingServiceW(
            StringBuilder licensingServiceBuffer,
            UIntPtr licensingServiceSize);

        /// <summary>
        /// The setters and actions return false on failure; the caller then reads the native last
        /// error through NativeBase.ThrowLastError.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_Sdk_SetLicensingServiceW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool Ptx_Sdk_SetLicensingServiceW(
            [MarshalAs(UnmanagedType.LPWStr)]string licensingService);

        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_Sdk_InitializeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool Ptx_Sdk_InitializeW(
            [MarshalAs(UnmanagedType.LPWStr)]string license,
            [MarshalAs(UnmanagedType.LPWStr)]string producerSuffix
        );

        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_Sdk_AddFontDirectoryW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool Ptx_Sdk_AddFontDirectoryW(
            [MarshalAs(UnmanagedType.LPWStr)]string directory
        );

        #endregion

        internal Sdk(IntPtr handle) : base(handle) { }

        /// <summary>
        /// The new modifier hides the base class factory of the same name, so this overload builds
        /// an Sdk around the given handle.
        /// </summary>
        internal static new Sdk CreateDynamicObject(IntPtr handle)
        {
            return new Sdk(handle);
        }

        /// <summary>
        /// Gets the version of the toolbox sdk.
        /// </summary>
        public static string Version
        {
            get
            {
                NativeBase.Init();
                // This is the probe call: with no buffer, the only output is the required size.
                UIntPtr size = Ptx_Sdk_GetVersionW(null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }
                // The unsigned size is narrowed to int for the capacity. For example, a probe
                // result of 12 gives a builder that can hold 12 characters, and 12 is then passed
                // back as its size.
                StringBuilder version = new StringBuilder((int)size.ToUInt32());
                // The result of this second call is not checked; the string is read straight from
                // the buffer.
                Ptx_Sdk_GetVersionW(version, size);
                return version.ToString();
            }
        }

        /// <summary>
        /// Gets the full name of the SDK's producer. This name will appear in generated PDF documents, for instance in the "Producer" field of PDF documents' "Document Information".
        /// </summary>
        public static string ProducerFullName
        {
            get
            {
                NativeBase.Init();
                UIntPtr size = Ptx_Sdk_GetProducerFullNameW(null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }
                StringBuilder version = new StringBuilder((int)size.ToUInt32());
                Ptx_Sdk_GetProducerFullNameW(version, size);
                return version.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the URI of the licensing service.
        /// </summary>
        public static Uri LicensingService
        {
            get
            {
                NativeBase.Init();
                UIntPtr size = Ptx_Sdk_GetLicensingServiceW(null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }
                StringBuilder version = new StringBuilder((int)size.ToUInt32());
                Ptx_Sdk_GetLicensingServiceW(version, size);
                // The Uri constructor throws UriFormatException if the native string is not an
                // absolute URI.
                return new Uri(version.ToString());
            }
            set
            {
                NativeBase.Init();
                // Init runs before the null check here, while Initialize and AddFontDirectory
                // validate their argument first.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Uri.ToString hands the native side the unescaped canonical form, not the escaped
                // absolute URI.
                if (!Ptx_Sdk_SetLicensingServiceW(value.ToString()))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// A null producerSuffix, the default, is marshalled as a null pointer; only license is
        /// required to be non-null.
        /// </summary>
        public static void Initialize(string license, string producerSuffix = null)
        {
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            NativeBase.Init();
            if (!Ptx_Sdk_InitializeW(license, producerSuffix))
            {
                NativeBase.ThrowLastError(false);
            }
        }

        public static void AddFontDirectory(string directory)
        {
            if (directory == null)
            {
                throw new ArgumentNullException("directory");
            }

            NativeBase.Init();
            if (!Ptx_Sdk_AddFontDirectoryW(directory))
            {
                NativeBase.ThrowLastError(false);
            }
        }

    }
}
