using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Toolbox.Internal
{
    /// <summary>
    /// Base of the wrappers of Toolbox objects: the handle logic of TalvoDor.Internal.NativeObject,
    /// released through the Toolbox library.
    /// </summary>
    public abstract class NativeObject : TalvoDor.Internal.NativeObject
    {
        [DllImport(NativeBase.NativeLib, CallingConvention = CallingConvention.StdCall)]
        private static extern void Ptx_Release(IntPtr handle);

        internal NativeObject(IntPtr handle) : base(handle)
        {
        }

        internal override void ReleaseHandle(IntPtr handle)
        {
            Ptx_Release(handle);
        }
    }
}
