using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers.Pkcs11
{
    /// <summary>
    /// Provides a loaded PKCS#11-module. The PKCS#11-module is unloaded when
    /// this object is disposed. This object may be used to create PKCS#11
    /// session providers.
    /// For example:
    /// <code>
    /// using (var module = Module.Load("pkcs11module.so"))
    /// {
    ///     foreach (var device in module.Devices) {
    ///         Console.Write("Device of current module: {0}", device.ModelName);
    ///     }
    /// }
    /// </code>
    /// </summary>
    public class Module : NativeObject, System.IDisposable
    {
        #region PInvoke Imports
        /// <summary>
        /// The Get and Set imports report status through a bool return; the getter's value and its
        /// error flag share that bool.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_Module_GetEnableFullParallelization(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_Module_SetEnableFullParallelization(IntPtr handle, bool enableFullParallelization);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_Module_GetDevices(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_Module_LoadW([MarshalAs(UnmanagedType.LPWStr)]string library);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_Module_Close(IntPtr handle);
        #endregion

        internal Module(IntPtr handle)
            : base(handle)
        {
        }

        internal static Module CreateDynamicObject(IntPtr handle)
        {
            return new Module(handle);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Full Parallelization should be
        /// enabled when calling the underlying PKCS#11-module.
        /// </summary>
        public bool EnableFullParallelization
        {
            get
            {
                // False is both a valid value and the error signal, so ThrowLastError(true) is
                // used, which is expected to throw only when an error was actually recorded.
                var value = TalvoDorCryptoProvidersPkcs11_Module_GetEnableFullParallelization(Handle);
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
            set
            {
                if (!TalvoDorCryptoProvidersPkcs11_Module_SetEnableFullParallelization(
                        Handle,
                        value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets the available devices of this module.
        /// </summary>
        public DeviceList Devices
        {
            get
            {
                // Each access asks the native side for a new list and wraps a new DeviceList, so a
                // caller that reuses one list avoids repeated native calls.
                var deviceList = TalvoDorCryptoProvidersPkcs11_Module_GetDevices(Handle);
                if (deviceList == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError();
                }

                return DeviceList.CreateDynamicObject(deviceList);
            }
        }

        /// <summary>
        /// Loads a specified PKCS#11-enabled library and returns the module.
        /// The returned object can then be used to create <see cref="Session"/>
        /// objects after <see cref="Module.Devices"/> has been called. It is
        /// recommened to call <see cref="Dispose"/> after using this object
        /// to actually release the loaded native libraryies and to prevent
        /// any memory leaks (but it is not strictly necessary to dispose this
        /// object).
        /// </summary>
        /// <param name="library">A PKCS#11 library.</param>
        /// <returns>The loaded PKCS#11 module with the specified library.</returns>
        /// <exception cref="ArgumentNullException">Throws when <paramref name="library"/> is null.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public static Module Load(string library)
        {
            // The null check runs before NativeBase.Init so that a bad argument throws without
            // touching the native library.
            if (library == null)
            {
                throw new ArgumentNullException(nameof(library));
            }
            // Initialisation has to happen before the first native call that loads a library.
            NativeBase.Init();
            var handle = TalvoDorCryptoProvidersPkcs11_Module_LoadW(library);
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return CreateDynamicObject(handle);
        }

        /// <summary>
        /// Close the PKCS#11-module, which releases the native handle.
        /// </summary>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public void Dispose()
        {
            // The close status is checked, but the finally block always runs, so the handle is
            // cleared and finalisation suppressed even when closing throws.
            try
            {
                if (!TalvoDorCryptoProvidersPkcs11_Module_Close(Handle))
                {
                    NativeBase.ThrowLastError(true);
                }
            }
            finally
            {
                GC.SuppressFinalize(this);
                // Clearing the handle keeps later calls on this object from reaching the closed
                // native module.
                Handle = IntPtr.Zero;
            }
        }
    } // class Module
} // namespace TalvoDor.Crypto.Providers.Pkcs11
