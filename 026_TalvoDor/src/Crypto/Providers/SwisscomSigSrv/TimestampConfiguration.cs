/*
 * Holds the native timestamp configuration that a Swisscom session's CreateTimestamp returns, and
 * exposes its one setting, the hash algorithm. Get and set are forwarded to TalvoDorSdk with the
 * same error checks as the signature configuration.
 */
using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Crypto.Providers.SwisscomSigSrv
{
    /// <summary>
    /// Configuration for creating a <see cref="Sign.ITimestamper"/> using the Swisscom AIS Signing Service.
    /// </summary>
    public class TimestampConfiguration : Sign.TimestampConfiguration
    {
        #region Native methods

        /// <summary>
        /// Returns the algorithm as the enum's underlying value, and Unknown is the getter's error
        /// marker.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern HashAlgorithm TalvoDorCryptoProvidersSwisscomSigSrv_TimestampConfiguration_GetHashAlgorithm(
            IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_TimestampConfiguration_SetHashAlgorithm(
            IntPtr handle,
            HashAlgorithm hashAlgorithm);
        #endregion

        #region Internal constructors

        /// <summary>
        /// Instances come from CreateDynamicObject, and the base Sign.TimestampConfiguration stores
        /// the handle.
        /// </summary>
        internal TimestampConfiguration(IntPtr handle) : base(handle)
        {
        }

        internal static TimestampConfiguration CreateDynamicObject(IntPtr handle)
        {
            return new TimestampConfiguration(handle);
        }
        #endregion

        /// <summary>
        /// Gets or sets the hash algorithm used for the timestamp,
        /// </summary>
        public HashAlgorithm HashAlgorithm
        {
            get
            {
                HashAlgorithm result = TalvoDorCryptoProvidersSwisscomSigSrv_TimestampConfiguration_GetHashAlgorithm(Handle);
                // If ThrowLastError(true) returns instead of throwing, Unknown is handed to the
                // caller.
                if (result == HashAlgorithm.Unknown)
                {
                    Internal.NativeBase.ThrowLastError(true);
                }

                return result;
            }

            set
            {
                // False means the value was not accepted, and ThrowLastError() reports the native
                // error.
                if (!TalvoDorCryptoProvidersSwisscomSigSrv_TimestampConfiguration_SetHashAlgorithm(Handle, value))
                {
                    Internal.NativeBase.ThrowLastError();
                }
            }
        }
    }
}
