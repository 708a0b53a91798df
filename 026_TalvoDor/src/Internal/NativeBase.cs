using System;
using System.Runtime.InteropServices;
using System.Text;

// The Toolbox binding (027) shares the plumbing, DateNative and the exceptions of this assembly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TalvoDor.Toolbox")]

namespace TalvoDor.Internal
{
    /// <summary>
    /// Library name, loading and error reporting of the native SDK "TalvoDorSdk".
    /// </summary>
    internal static class NativeBase
    {
        internal const string sdkDll = "TalvoDorSdk";

        // Error codes set by the native library (see stubs/TalvoDorSdk), 0 meaning no error.
        internal const int ErrorSuccess = 0;
        internal const int ErrorIllegalArgument = 2;
        internal const int ErrorIllegalState = 3;
        internal const int ErrorNotSupported = 4;
        internal const int ErrorNotFound = 5;
        internal const int ErrorLicense = 6;
        internal const int ErrorPassword = 7;
        internal const int ErrorIO = 9;

        [DllImport(sdkDll, CallingConvention = CallingConvention.StdCall)]
        internal static extern int TalvoDor_GetLastError();

        [DllImport(sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr TalvoDor_GetLastErrorMessageW(StringBuilder buffer, UIntPtr size);

        private static bool loaded;

        /// <summary>
        /// Loads the native library before the first call, so a missing library fails here.
        /// </summary>
        internal static void Init()
        {
            if (loaded)
                return;
            TalvoDor_GetLastError();
            loaded = true;
        }

        /// <summary>
        /// Throws the exception matching the last native error. With any flag set, the call
        /// returns when no error is recorded (the native result was a valid false, 0 or null).
        /// </summary>
        internal static void ThrowLastError(bool nullAllowed = false, bool returns0OnSuccess = false, bool returnsNull = false)
        {
            int code = TalvoDor_GetLastError();
            if (code == ErrorSuccess && (nullAllowed || returns0OnSuccess || returnsNull))
                return;
            UIntPtr size = TalvoDor_GetLastErrorMessageW(null, UIntPtr.Zero);
            string message = null;
            if (size != UIntPtr.Zero)
            {
                var buffer = new StringBuilder((int)size.ToUInt32());
                TalvoDor_GetLastErrorMessageW(buffer, size);
                message = buffer.ToString();
            }
            throw CreateException(code, message);
        }

        internal static Exception CreateException(int code, string message)
        {
            switch (code)
            {
                case ErrorSuccess: return new TalvoDorException(message ?? "The native call failed without an error.");
                case ErrorIllegalArgument: return new ArgumentException(message);
                case ErrorIllegalState: return new InvalidOperationException(message);
                case ErrorNotSupported: return new NotSupportedException(message);
                case ErrorNotFound: return new NotFoundException(message);
                case ErrorLicense: return new LicenseException(message);
                case ErrorPassword: return new PasswordException(message);
                case ErrorIO: return new System.IO.IOException(message);
                default: return new TalvoDorException(message);
            }
        }
    }

    internal static class Constants
    {
        internal const string DllName = NativeBase.sdkDll;
        internal static readonly ulong MaxUIntPtrValue = UIntPtr.Size == 8 ? ulong.MaxValue : uint.MaxValue;
    }
}

namespace TalvoDor
{
    /// <summary>Error reported by the native SDK.</summary>
    public class TalvoDorException : Exception
    {
        public TalvoDorException(string message) : base(message) { }
    }

    /// <summary>The document is encrypted and the password is missing or wrong.</summary>
    public class PasswordException : TalvoDorException
    {
        public PasswordException(string message) : base(message) { }
    }

    /// <summary>The requested item does not exist.</summary>
    public class NotFoundException : TalvoDorException
    {
        public NotFoundException(string message) : base(message) { }
    }

    /// <summary>The licence key is missing, invalid or does not permit the operation.</summary>
    public class LicenseException : TalvoDorException
    {
        public LicenseException(string message) : base(message) { }
    }
}
