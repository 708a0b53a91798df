using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace TalvoDor.Toolbox.Internal
{
    /// <summary>
    /// Library name, loading and error reporting of the native Toolbox library "TalvoDor_Toolbox".
    /// The errors map to the exceptions of the TalvoDor assembly.
    /// </summary>
    internal static class NativeBase
    {
        internal const string NativeLib = "TalvoDor_Toolbox";
        internal const string LIBRARY = NativeLib;
        internal const string NativeLibrary = NativeLib;
        internal const string DotnetToolboxLib = NativeLib;

        [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Ptx_GetLastError();

        [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr Ptx_GetLastErrorMessageW(StringBuilder buffer, UIntPtr size);

        private static bool loaded;

        /// <summary>
        /// Loads the native library before the first call, so a missing library fails here.
        /// </summary>
        internal static void Init()
        {
            if (loaded)
                return;
            Ptx_GetLastError();
            loaded = true;
        }

        /// <summary>
        /// Throws the exception matching the last native error. With any flag set, the call
        /// returns when no error is recorded (the native result was a valid false, 0 or null).
        /// </summary>
        internal static void ThrowLastError(bool nullAllowed = false, bool returnsNull = false)
        {
            int code = Ptx_GetLastError();
            if (code == TalvoDor.Internal.NativeBase.ErrorSuccess && (nullAllowed || returnsNull))
                return;
            UIntPtr size = Ptx_GetLastErrorMessageW(null, UIntPtr.Zero);
            string message = null;
            if (size != UIntPtr.Zero)
            {
                var buffer = new StringBuilder((int)size.ToUInt32());
                Ptx_GetLastErrorMessageW(buffer, size);
                message = buffer.ToString();
            }
            throw TalvoDor.Internal.NativeBase.CreateException(code, message);
        }
    }

    /// <summary>Error codes of the native library that callers test (see ThrowLastError).</summary>
    internal enum ExceptionType
    {
        KeyNotFound = TalvoDor.Internal.NativeBase.ErrorNotFound,
    }

    internal static class Constants
    {
        internal static readonly ulong MaxUIntPtrValue = TalvoDor.Internal.Constants.MaxUIntPtrValue;
    }

    /// <summary>
    /// The stream descriptor of TalvoDor.Internal, under the name the Toolbox sources use.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeStreamDescriptor
    {
        internal TalvoDor.Internal.NativeStreamDescriptor descriptor;

        public NativeStreamDescriptor(Stream stream)
        {
            descriptor = new TalvoDor.Internal.NativeStreamDescriptor(stream);
        }
    }

    internal class NativeStream : TalvoDor.Internal.NativeStream
    {
        public NativeStream(NativeStreamDescriptor descriptor) : base(descriptor.descriptor)
        {
        }
    }
}
