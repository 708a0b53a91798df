/*
 * Exposes two page counters read from a native license-consumption object whose handle is held by
 * the NativeObject base. Instances are built by CreateDynamicObject, which
 * LicenseInfo.ConsumptionData uses to wrap the handle it receives. Each getter calls into the
 * native library on every read, so no value is cached.
 */
using System;
using System.Runtime.InteropServices;

namespace TalvoDor
{
    public class ConsumptionData : TalvoDor.Internal.NativeObject
    {
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_ConsumptionData_GetRemainingPages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDor_ConsumptionData_GetRemainingPages(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_ConsumptionData_GetOverconsumption", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDor_ConsumptionData_GetOverconsumption(IntPtr handle);

        internal ConsumptionData(IntPtr handle) : base(handle)
        {
        }

        internal static ConsumptionData CreateDynamicObject(IntPtr handle)
        {
            return new ConsumptionData(handle);
        }

        public int RemainingPages
        {
            get
            {
                // A zero count doubles as the failure signal, so zero is passed to
                // ThrowLastError(true); if that call returns, zero is the result.
                int pages = TalvoDor_ConsumptionData_GetRemainingPages(Handle);
                if (pages == 0)
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                }
                return pages;
            }
        }

        public int Overconsumption
        {
            get
            {
                // Same zero-as-failure handling as RemainingPages: zero goes to
                // ThrowLastError(true) and is returned if that call returns.
                int pages = TalvoDor_ConsumptionData_GetOverconsumption(Handle);
                if (pages == 0)
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                }
                return pages;
            }
        }
    }
}
