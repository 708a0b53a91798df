using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Internal
{
    /// <summary>
    /// Base of every wrapper of a native SDK object: holds the handle and releases it once.
    /// </summary>
    public abstract class NativeObject : IDisposable
    {
        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall)]
        private static extern void TalvoDor_Release(IntPtr handle);

        internal NativeObject(IntPtr handle)
        {
            Handle = handle;
        }

        /// <summary>
        /// The native handle; IntPtr.Zero once released or closed.
        /// </summary>
        internal IntPtr Handle { get; set; }

        /// <summary>
        /// A value passed to a nullable native argument: null becomes a null pointer, a value a
        /// one-element array.
        /// </summary>
        internal static T[] NullableToArray<T>(T? value) where T : struct
        {
            return value.HasValue ? new T[] { value.Value } : null;
        }

        /// <summary>
        /// Frees the native object through the library that made it.
        /// </summary>
        internal virtual void ReleaseHandle(IntPtr handle)
        {
            TalvoDor_Release(handle);
        }

        public void Dispose()
        {
            Release();
            GC.SuppressFinalize(this);
        }

        ~NativeObject()
        {
            Release();
        }

        private void Release()
        {
            if (Handle != IntPtr.Zero)
            {
                ReleaseHandle(Handle);
                Handle = IntPtr.Zero;
            }
        }
    }
}
