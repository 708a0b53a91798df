/*
 * Wraps a native optional content group handle and exposes its name and state as read-only
 * properties. Each read calls into the TalvoDor_Toolbox library again. Both getters treat a zero
 * result from the native side as failure and pass control to NativeBase.ThrowLastError.
 */
#pragma warning disable 0105
using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;
#pragma warning restore 0105

namespace TalvoDor.Toolbox.Pdf
{
    public partial class OptionalContentGroup
    {
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern UIntPtr PtxPdf_OptionalContentGroup_GetNameW(IntPtr handle, StringBuilder nameBuffer,
            UIntPtr nameSize);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern OcgState PtxPdf_OptionalContentGroup_GetState(IntPtr handle);
    }

    public partial class OptionalContentGroup : NativeObject
    {
        internal OptionalContentGroup(IntPtr handle) : base(handle)
        {
        }

        internal static OptionalContentGroup CreateDynamicObject(IntPtr handle)
        {
            return new OptionalContentGroup(handle);
        }

        public string Name
        {
            get
            {
                // The first call passes no buffer and a zero size, so it only asks for the size
                // the buffer needs; zero is taken as failure. A returned size of 6, for example,
                // gives a builder with capacity 6 for the second call.
                var sizeNeeded = PtxPdf_OptionalContentGroup_GetNameW(Handle, null, UIntPtr.Zero);
                if (sizeNeeded == UIntPtr.Zero)
                    NativeBase.ThrowLastError();

                var sb = new StringBuilder((int) sizeNeeded.ToUInt32());
                PtxPdf_OptionalContentGroup_GetNameW(Handle, sb, sizeNeeded);
                return sb.ToString();
            }
        }

        public OcgState State
        {
            get
            {
                // A zero state value is the native failure signal here, so it goes to
                // ThrowLastError(true) instead of being returned.
                var _return = PtxPdf_OptionalContentGroup_GetState(Handle);
                if (_return == 0)
                    NativeBase.ThrowLastError(true);
                return _return;
            }
        }
    }
}
