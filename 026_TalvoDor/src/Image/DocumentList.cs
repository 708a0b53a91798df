using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TalvoDor.Internal;

namespace TalvoDor.Image
{
    /// <summary>
    /// A list of image documents, converted together by Image2Pdf.Converter.ConvertMultiple.
    /// </summary>
    public class DocumentList : NativeObject, IEnumerable<Document>
    {
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorImage_DocumentList_New();

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorImage_DocumentList_Add(IntPtr handle, IntPtr document);

        // The managed wrappers added, enumerated as they were given.
        private readonly List<Document> documents = new List<Document>();

        /// <summary>
        /// This runs before any instance is made, so the library is loaded before NewHelper.
        /// </summary>
        static DocumentList()
        {
            NativeBase.Init();
        }

        public DocumentList() : base(NewHelper())
        {
        }

        private static IntPtr NewHelper()
        {
            IntPtr h = TalvoDorImage_DocumentList_New();
            if (h == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return h;
        }

        public void Add(Document document)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));
            // The native add comes first, so a failure throws before the wrapper is recorded. The
            // managed list then never holds a document that the native list lacks.
            if (!TalvoDorImage_DocumentList_Add(Handle, document.Handle))
                NativeBase.ThrowLastError(false);
            // Holding the wrapper keeps it from being finalized, and its handle released, while
            // this list is reachable.
            documents.Add(document);
        }

        /// <summary>
        /// This enumerates the managed wrappers, not the native list.
        /// </summary>
        public IEnumerator<Document> GetEnumerator() => documents.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
