/*
 * Wraps a native PKCS#11 device handle and exposes it through the TalvoDorSdk library. Description
 * and ManufacturerID each read a native string in two calls: the first asks for the size, and the
 * second fills a buffer of that size. CreateSession hands the password to native code and wraps
 * the returned handle in a Session. Every native call receives the Handle kept by the NativeObject
 * base, and failures are reported through NativeBase.ThrowLastError.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers.Pkcs11
{
    /// <summary>
    /// Represents a PKCS#11 device that can be used to sign PDF documents.
    /// </summary>
    public class Device : NativeObject
    {
        #region Native methods

        /// <summary>
        /// The string getters follow a size-then-fill pattern: with a null buffer and zero size
        /// they return the required size, and with a buffer they copy the text into it.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr TalvoDorCryptoProvidersPkcs11_Device_GetDescriptionW(
            IntPtr handle,
            StringBuilder descriptionBuffer,
            UIntPtr descriptionSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr TalvoDorCryptoProvidersPkcs11_Device_GetManufacturerIDW(
            IntPtr handle,
            StringBuilder manufacturerIDBuffer,
            UIntPtr manufacturerIDSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_Device_CreateSessionW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] string password);
        #endregion

        #region Internal constructors

        /// <summary>
        /// Code outside this assembly cannot create devices; the handle is stored by the
        /// NativeObject base and used by every member below.
        /// </summary>
        internal Device(IntPtr handle) : base(handle)
        {
        }

        internal static Device CreateDynamicObject(IntPtr handle)
        {
            return new Device(handle);
        }
        #endregion

        /// <summary>
        /// Gets the description of the PKCS#11 device.
        /// </summary>
        public string Description
        {
            get
            {
                UIntPtr size = TalvoDorCryptoProvidersPkcs11_Device_GetDescriptionW(Handle, null, UIntPtr.Zero);
                // Zero is the failure signal; if ThrowLastError(true) returns instead of throwing,
                // the property yields null.
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                // The reported size becomes the builder capacity and is passed back unchanged, so
                // if the first call reports 25, the second call is told the buffer holds 25.
                var builder = new StringBuilder((int)size.ToUInt32());
                TalvoDorCryptoProvidersPkcs11_Device_GetDescriptionW(Handle, builder, size);
                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets the ID of the manufacturer of the PKCS#11 device.
        /// </summary>
        public string ManufacturerID
        {
            get
            {
                // Same two-call pattern as Description, against the manufacturer ID entry point.
                UIntPtr size = TalvoDorCryptoProvidersPkcs11_Device_GetManufacturerIDW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                var builder = new StringBuilder((int)size.ToUInt32());
                TalvoDorCryptoProvidersPkcs11_Device_GetManufacturerIDW(Handle, builder, size);
                return builder.ToString();
            }
        }

        /// <summary>
        /// Initializes and returns a new <see cref="Session"/> object.
        /// </summary>
        /// <param name="password">The password to use when accessing the device.</param>
        /// <returns>The new <see cref="Session"/> object</returns>

        public Session CreateSession(string password)
        {
            // The password is marshaled as a UTF-16 string, and a zero handle marks failure.
            IntPtr handle = TalvoDorCryptoProvidersPkcs11_Device_CreateSessionW(Handle, password);
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }

            return Session.CreateDynamicObject(handle);
        }
    }
}
