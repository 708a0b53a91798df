/*
 * Wraps a native timestamp configuration handle and exposes only the hash algorithm used for RFC
 * 3161 timestamps. Session.CreateTimestamp builds instances through CreateDynamicObject once the
 * native call returns a non-zero handle. The property getter and setter each forward to a native
 * export and report failure through NativeBase.ThrowLastError.
 */
using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers.Pkcs11
{
    /// <summary>
    /// Session configuration for creating RFC 3161 Timestamps using a PKCS#11 session.
    /// </summary>
    public class TimestampConfiguration : TalvoDor.Sign.TimestampConfiguration
    {
        #region PInvoke Imports
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern HashAlgorithm TalvoDorCryptoProvidersPkcs11_TimestampConfiguration_GetHashAlgorithm(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersPkcs11_TimestampConfiguration_SetHashAlgorithm(IntPtr handle, HashAlgorithm hashAlgorithm);
        #endregion

        internal TimestampConfiguration(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Session.CreateTimestamp calls this factory, which only wraps the handle and does not
        /// check it for zero.
        /// </summary>
        internal static TimestampConfiguration CreateDynamicObject(IntPtr handle)
        {
            return new TimestampConfiguration(handle);
        }

        /// <summary>
        /// Gets or sets the hash algorithm to use for creating RFC 3161 timestamps.
        /// </summary>
        public HashAlgorithm HashAlgorithm
        {
            get
            {
                var value = TalvoDorCryptoProvidersPkcs11_TimestampConfiguration_GetHashAlgorithm(Handle);
                // Undefined is the native getter's failure value, so the last native error is
                // raised here.
                if (value == HashAlgorithm.Undefined)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
            set
            {
                // The value is not cached on the managed side; every read asks the native object
                // again.
                if (!TalvoDorCryptoProvidersPkcs11_TimestampConfiguration_SetHashAlgorithm(Handle, value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }
    } // class TimestampConfiguration
} // namespace TalvoDor.Crypto.Providers.Pkcs11
