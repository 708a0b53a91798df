using System;
using System.IO;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.DocumentAssembly
{
    /// <summary>
    /// The class provides a PDF output stream and functions to append documents to it.
    /// This class is used to assemble a new document from existing other documents.
    /// By copying the document contents, duplicated objects are avoided.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Would be confusing to call the type TalvoDor.DocumentAssembly.DocumentAssembler")]
    public class DocumentAssembler : NativeObject, System.IDisposable
    {
#region NativeMethods
        /// <summary>
        /// Append returns false on failure, and the details come from ThrowLastError. The page
        /// bounds use the same nullable-to-array scheme as text extraction.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentAssembler_Append(
         System.IntPtr handle, 
         System.IntPtr inDoc, 
         [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3), In] int[] firstPage, 
         [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=4), In] int[] lastPage, 
         System.IntPtr documentCopyOptions, 
         System.IntPtr pageCopyOptions
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr TalvoDorDocumentAssembly_DocumentAssembler_Assemble(
         System.IntPtr handle
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr TalvoDorDocumentAssembly_DocumentAssembler_New(
         in TalvoDor.Internal.NativeStreamDescriptor outStream, 
         System.IntPtr outOptions, 
         [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=2), In] int[] conformance
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentAssembler_Close(
         System.IntPtr handle
        );
#endregion

        internal DocumentAssembler(System.IntPtr handle) : base(handle) { }

        static DocumentAssembler()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        internal static DocumentAssembler CreateDynamicObject(System.IntPtr handle)
        {
            return new DocumentAssembler(handle);
        }

        /// <summary>
        /// Appends the pages in a PDF document to the output stream.
        /// Access rights must have been set on all input documents to make sure sufficient access rights can be opened.
        /// Documents will be opened using an empty open password.
        /// </summary>
        /// <param name="inDoc">Inputs document with pages that should be appended.</param>
        /// <param name="firstPage">First page that should be appended from input document.</param>
        /// <param name="lastPage">The index of the last page to append. Index must be less than the document page count.</param>
        /// <param name="documentCopyOptions">Preferences on what document objects should be copied.</param>
        /// <param name="pageCopyOptions">Preferences on what page objects should be copied.</param>
        public void Append(TalvoDor.Pdf.Document inDoc, int? firstPage = null, int? lastPage = null, DocumentCopyOptions documentCopyOptions = null, PageCopyOptions pageCopyOptions = null)
        {
            if (inDoc == null)
            {
                throw new ArgumentNullException(nameof(inDoc));
            }
            // A null DocumentCopyOptions or PageCopyOptions becomes a zero handle, which means the
            // native defaults apply to that append.
            if (!TalvoDorDocumentAssembly_DocumentAssembler_Append(Handle, inDoc.Handle, NullableToArray(firstPage), NullableToArray(lastPage), documentCopyOptions != null ? documentCopyOptions.Handle : System.IntPtr.Zero, pageCopyOptions != null ? pageCopyOptions.Handle : System.IntPtr.Zero))
            {
                NativeBase.ThrowLastError();
            }
        }


        /// <summary>
        /// Saves the newly assembled document with the desired options. The metadata of the new document will ignore the
        /// the source documents metadata. It can be changed after assembling. It is not required to call this function, the output
        /// stream will be flushed when the instance is destroyed.
        /// </summary>
        public Pdf.Document Assemble()
        {
            // A zero pointer means assembly failed. Otherwise the native document is wrapped
            // through CreateDynamicObject.
            var tempResult = TalvoDorDocumentAssembly_DocumentAssembler_Assemble(Handle);
            if (tempResult == System.IntPtr.Zero)
                NativeBase.ThrowLastError();
            return Pdf.Document.CreateDynamicObject(tempResult);
        }


        /// <summary>
        /// Constructor with output stream.
        /// </summary>
        /// <param name="outStream">Output stream where the resulting PDF (new assembled document) will be written to.</param>
        /// <param name="outOptions">Preferences when writing the new document.</param>
        /// <param name="conformance">Intended conformance of the resulting PDF written to output stream or null.</param>
        public DocumentAssembler(Stream outStream, TalvoDor.Pdf.OutputOptions outOptions = null, TalvoDor.Pdf.Conformance conformance = null) : this(NewHelper(outStream, outOptions, conformance))
        {
        }

        /// <summary>
        /// The stream is checked before the native constructor is called. A null conformance
        /// becomes an absent value through NullableToArray, so the output has no requested
        /// conformance.
        /// </summary>
        private static System.IntPtr NewHelper(Stream outStream, TalvoDor.Pdf.OutputOptions outOptions = null, TalvoDor.Pdf.Conformance conformance = null)
        {
            if (outStream == null)
            {
                throw new ArgumentNullException(nameof(outStream));
            }
            System.IntPtr result = TalvoDorDocumentAssembly_DocumentAssembler_New(new TalvoDor.Internal.NativeStreamDescriptor(outStream), outOptions != null ? outOptions.Handle : System.IntPtr.Zero, NullableToArray(conformance?.Value));
            if (result == System.IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return result;
        }


        /// <summary>
        /// Closes and commits the new document to the output stream.
        /// </summary>
        public void Dispose()
        {
            // A native close failure is reported through ThrowLastError(true). The finally block
            // still runs either way.
            try
            {
              if (!TalvoDorDocumentAssembly_DocumentAssembler_Close(Handle))
                NativeBase.ThrowLastError(true); 
            }
            finally
            {
                // The handle is cleared even when Close fails. This keeps later calls from reusing
                // a closed native object, and the finalizer is suppressed as well.
                GC.SuppressFinalize(this);
                Handle = IntPtr.Zero;
            }
        }
    }
}
