using System;
using System.IO;
using System.Runtime.InteropServices;

using TalvoDor.Internal;

namespace TalvoDor.Image
{
    /// <summary>
    /// An image document (JPEG, PNG, ...) read from a stream.
    /// </summary>
    public class Document : NativeObject
    {
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorImage_Document_Open(in NativeStreamDescriptor stream);

        internal Document(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Opens the image stored in <paramref name="stream"/>.
        /// </summary>
        public static Document Open(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            NativeBase.Init();
            IntPtr h = TalvoDorImage_Document_Open(new NativeStreamDescriptor(stream));
            if (h == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return new Document(h);
        }
    }
}
