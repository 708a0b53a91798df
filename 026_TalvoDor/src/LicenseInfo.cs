/*
 * Reads license state from a native license object: whether it is valid, its expiration date as a
 * nullable DateTimeOffset, and a ConsumptionData wrapper for page counters. Every getter queries
 * the native library again, and a result that may signal failure, false or a zero handle, is
 * passed to NativeBase.ThrowLastError(true).
 */
using System;
using System.Runtime.InteropServices;

namespace TalvoDor
{
    public class LicenseInfo : TalvoDor.Internal.NativeObject
    {
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_LicenseInfo_IsValid", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_LicenseInfo_IsValid(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_LicenseInfo_GetExpirationDate", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_LicenseInfo_GetExpirationDate(IntPtr handle, TalvoDor.Internal.DateNative expirationDate);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_LicenseInfo_GetConsumptionData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDor_LicenseInfo_GetConsumptionData(IntPtr handle);

        internal LicenseInfo(IntPtr handle) : base(handle)
        {
        }

        internal static LicenseInfo CreateDynamicObject(IntPtr handle)
        {
            return new LicenseInfo(handle);
        }

        public bool IsValid
        {
            get
            {
                // False serves as both the answer and the failure signal; if ThrowLastError(true)
                // returns, false is reported.
                bool valid = TalvoDor_LicenseInfo_IsValid(Handle);
                if (!valid)
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                }
                return valid;
            }
        }

        public DateTimeOffset? ExpirationDate
        {
            get
            {
                // A fresh DateNative is handed to the native call and converted with ToManaged
                // only when the call reports success; otherwise, if ThrowLastError(true) returns,
                // the property yields null.
                var date = new TalvoDor.Internal.DateNative();
                bool found = TalvoDor_LicenseInfo_GetExpirationDate(Handle, date);
                if (!found)
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                    return null;
                }
                return date.ToManaged();
            }
        }

        public ConsumptionData ConsumptionData
        {
            get
            {
                // Each read builds a new ConsumptionData around the returned handle, so two reads
                // give two separate wrapper objects.
                IntPtr dataHandle = TalvoDor_LicenseInfo_GetConsumptionData(Handle);
                if (dataHandle == IntPtr.Zero)
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                    return null;
                }
                return TalvoDor.ConsumptionData.CreateDynamicObject(dataHandle);
            }
        }
    }
}
