using System;
using System.Runtime.InteropServices;
using TalvoDor.Crypto;
using TalvoDor.Internal;
using Document = TalvoDor.Pdf.Document;

namespace TalvoDor.Sign
{
    /// <summary>
    /// A signature-ready prepared document.
    /// <para />
    /// This class represents a document that has a digital signature field and a reserved space for
    /// the actual signature value. It is used in a server-based signature process where we need to create the hash
    /// of the document, send it to the remote server for signing and then finally, in a separate process,
    /// insert the received signature value into the prepared document in order to create a valid signed document.
    /// <para />
    /// This class inherits from the <see cref="Document"/> class and it can be saved to a file or a stream using
    /// the same methods as a regular document.
    /// </summary>
    public class PreparedDocument : Document
    {
        /// <summary>
        /// Initializes a class instance from a native handle.
        /// </summary>
        /// <param name="handle">Handle to the wrapped native object.</param>
        internal PreparedDocument(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Wraps a native handle that already refers to a prepared document.
        /// </summary>
        internal static PreparedDocument CreateDynamicObject(IntPtr handle)
        {
            return new PreparedDocument(handle);
        }

        /// <summary>
        /// Gets the digest (hash) of this prepared document after exclusion of the signature value.
        /// </summary>
        /// <param name="algorithm">The hash algorithm to use.</param>
        /// <returns>The calculated hash.</returns>
        public byte[] GetHash(HashAlgorithm algorithm)
        {
            // The first call passes no buffer and a size of zero to learn the hash length; the
            // maximum UIntPtr value is the error signal, so a size of zero is not treated as
            // failure.
            var size = TalvoDorSign_PreparedDocument_GetHash(Handle, algorithm, null, UIntPtr.Zero);
            if (size == new UIntPtr(Constants.MaxUIntPtrValue))
                NativeBase.ThrowLastError();

            // The buffer is sized exactly to the reported length, so a 32-byte digest yields a
            // 32-byte array; the second call fills it, and its return value is not checked.
            var result = new byte[(uint)size];
            TalvoDorSign_PreparedDocument_GetHash(Handle, algorithm, result, size);
            return result;
        }

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr TalvoDorSign_PreparedDocument_GetHash(
            IntPtr handle, HashAlgorithm algorithm, [Out] byte[] returnArray, UIntPtr returnArraySize);
    }
}
