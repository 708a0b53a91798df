/*
 * Wraps a native PDF document handle from the TalvoDorSdk library and exposes its properties
 * through P/Invoke calls. Open wraps the caller's stream in a NativeStreamDescriptor and asks the
 * native side to open it. CreateDynamicObject then picks the managed class from the native type
 * code. Each getter makes one native call on Handle. A sentinel result (false, -1, a zero handle
 * or XfaType.Undefined) sends it to NativeBase.ThrowLastError. Signature field lists and metadata
 * come back as handles that their own factories wrap. Dispose closes the native document and
 * clears Handle.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Pdf
{
    /// <summary>
    /// Represents a PDF document.
    /// </summary>
    public class Document
        : NativeObject, IDisposable
    {
        #region P/Invoke

        /// <summary>
        /// All imports here use stdcall and UTF-16 strings. GetConformance and GetPermissions
        /// return a success flag and write the actual value through their ref parameter, while
        /// IsLinearized and IsSigned return the value itself.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorPdf_Document_GetConformance(IntPtr handle, ref int conformance/*TALVODOR_CONFORMANCE_*/);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern int TalvoDorPdf_Document_GetPageCount(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorPdf_Document_GetPermissions(IntPtr handle, ref Permission/*TALVODOR_PDF_SECURITY_PERMISSION_*/ retNullable);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorPdf_Document_IsLinearized(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorPdf_Document_IsSigned(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr /*TALVODOR_PDF_SIGNATURE_FIELD_LIST*/ TalvoDorPdf_Document_GetSignatureFields(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern XfaType /*TALVODOR_XFA_*/ TalvoDorPdf_Document_GetXfa(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr /*TALVODOR_PDF_METADATA*/ TalvoDorPdf_Document_GetMetadata(IntPtr handle);

        /// <summary>
        /// The stream descriptor is passed by read-only reference. The password is marked nullable,
        /// so Open can forward its default null unchanged.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr /*TALVODOR_PDF_DOCUMENT*/ TalvoDorPdf_Document_OpenW([In] in NativeStreamDescriptor stream, [MarshalAs(UnmanagedType.LPWStr)] string password/*nullable*/);

        /// <summary>
        /// Returns the integer type code that CreateDynamicObject switches on.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern int /*TALVODOR_PDF_DOCUMENT_*/ TalvoDorPdf_Document_GetType(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorPdf_Document_Close(IntPtr handle);

        #endregion


        internal Document(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Maps the native type code to a managed class: 0 gives a plain Document and 1 gives a
        /// PreparedDocument from the Sign namespace.
        /// </summary>
        internal static Document CreateDynamicObject(IntPtr handle)
        {
            var type = TalvoDorPdf_Document_GetType(handle);
            switch (type)
            {
                // TalvoDor::Pdf::TALVODOR_PDF_DOCUMENT_TYPE_DOCUMENT
                case 0: return new Document(handle);

                // TalvoDor::Pdf::TALVODOR_PDF_DOCUMENT_TYPE_PREPARED_DOCUMENT
                case 1: return new TalvoDor.Sign.PreparedDocument(handle);
            }

            // Any other type code ends here, so Open returns null for it without raising an
            // exception.
            return null;
        }

        /// <summary>
        /// Gets the conformance.
        /// </summary>
        /// <value>
        /// The conformance.
        /// </value>
        public Conformance Conformance
        {
            get
            {
                // Starts at 0 and is overwritten by the native call. The return of default below
                // is reached only if ThrowLastError returns instead of throwing.
                var conformance = 0;
                if (!TalvoDorPdf_Document_GetConformance(Handle, ref conformance))
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                return new Conformance(conformance);
            }
        }

        /// <summary>
        /// Gets the page count.
        /// </summary>
        /// <value>
        /// The page count.
        /// </value>
        public int PageCount
        {
            get
            {
                var result = TalvoDorPdf_Document_GetPageCount(Handle);

                // -1 is the failure sentinel. A document reporting 0 pages is not treated as an
                // error and is returned as is.
                if (result == -1)
                {
                    NativeBase.ThrowLastError(true);
                }

                return result;
            }
        }

        /// <summary>
        /// The permissions.
        /// </summary>
        public Permission? Permissions
        {
            get
            {
                // Seeded with Permission.None before the native call fills it. On failure the
                // getter returns default, which for the nullable return type is null, not
                // Permission.None.
                var retNullable = Permission.None;
                if (!TalvoDorPdf_Document_GetPermissions(Handle, ref retNullable))
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                return retNullable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is linearized.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is linearized; otherwise, <c>false</c>.
        /// </value>
        public bool IsLinearized
        {
            get
            {
                var result = TalvoDorPdf_Document_IsLinearized(Handle);

                // A false answer cannot be told apart from a failure, so every false goes through
                // ThrowLastError first. False reaches the caller only if that call does not throw.
                if (!result)
                {
                    NativeBase.ThrowLastError(true);
                }

                return result;
            }
        }


        /// <summary>
        /// Gets the value indicating whether this instance is signed.
        /// </summary>
        public bool IsSigned
        {
            get
            {
                var result = TalvoDorPdf_Document_IsSigned(Handle);

                // Same rule as IsLinearized: an unsigned result and a failed call both take the
                // error path.
                if (!result)
                {
                    NativeBase.ThrowLastError(true);
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the list of all signature fields in the PDF document including timestamps and signature form fields.
        /// </summary>
        public SignatureFieldList SignatureFields
        {
            get
            {
                var handle = TalvoDorPdf_Document_GetSignatureFields(Handle);
                // A zero handle means no list was produced. Unlike the scalar getters, this passes
                // false to ThrowLastError.
                if (handle == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }

                // Each read calls the native side again and wraps the returned handle in a new
                // managed object.
                return SignatureFieldList.CreateDynamicObject(handle);
            }
        }

        /// <summary>
        /// Gets the XFA type.
        /// </summary>
        public XfaType Xfa
        {
            get
            {
                var type = TalvoDorPdf_Document_GetXfa(Handle);
                // Undefined doubles as the failure value, so a document reported as Undefined is
                // routed through ThrowLastError.
                if (type == XfaType.Undefined)
                {
                    NativeBase.ThrowLastError(true);
                }

                return type;
            }
        }


        /// <summary>
        /// Gets the metadata.
        /// </summary>
        public Metadata Metadata
        {
            get
            {
                var handle = TalvoDorPdf_Document_GetMetadata(Handle);
                if (handle == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }

                // Like SignatureFields, every read produces a new Metadata wrapper around the
                // handle just returned.
                return TalvoDor.Pdf.Metadata.CreateDynamicObject(handle);
            }
        }

        /// <summary>
        /// Opens the PDF document stored in the provided stream. An optional password can be provided to decrypt the content.
        /// </summary>
        /// <param name="stream">The stream containing the PDF document.</param>
        /// <param name="password">An optional password to decrypt the PDF content.</param>
        /// <returns>The opened PDF document.</returns>
        /// <exception cref="ArgumentNullException">stream</exception>
        public static Document Open(Stream stream, string password = null)
        {
            // Checked before any native work, so a null stream never reaches Init or the SDK.
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            // Document has no static constructor that calls Init, so this static entry point calls
            // it before its first native call.
            NativeBase.Init();

            // The descriptor carries the managed stream to the native open call.
            var nativeStreamDescriptor = new NativeStreamDescriptor(stream);
            var handle = TalvoDorPdf_Document_OpenW(nativeStreamDescriptor, password);
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }

            // Can be null if the native type code is neither 0 nor 1.
            return CreateDynamicObject(handle);
        }

        /// <summary>
        /// Closes the PDF document and releases any underlying resources.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Closing may fail and reach ThrowLastError. The finally block still runs either
                // way.
                if (!TalvoDorPdf_Document_Close(Handle))
                {
                    NativeBase.ThrowLastError(true);
                }
            }
            finally
            {
                // Tells the runtime not to run a finalizer for this object, since Dispose has
                // already done the close.
                GC.SuppressFinalize(this);
                // Cleared whether or not the close succeeded, so this wrapper no longer refers to
                // the native document afterwards.
                Handle = IntPtr.Zero;
            }
        }
    }
}
