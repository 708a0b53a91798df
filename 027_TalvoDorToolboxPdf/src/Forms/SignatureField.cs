using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Forms
{
    /// <summary>
    /// Represents a signature field inside a PDF document.
    /// </summary>
    public class SignatureField : NativeObject
    {
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PtxPdfForms_SignatureField_IsVisible(
            IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int PtxPdfForms_SignatureField_GetType(
            IntPtr handle);

        /// <summary>
        /// Creates an object of this type wrapping the specified native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        internal SignatureField(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This method creates objects such that the actual runtime type of the
        /// returned type is based on the native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        /// <returns>The wrapped object.</returns>
        internal static SignatureField CreateDynamicObject(IntPtr handle)
        {
            // Codes here differ from those in the subclasses' own factories, since each native
            // GetType counts from its own class.
            switch (PtxPdfForms_SignatureField_GetType(handle))
            {
                case 0: return new SignatureField(handle);
                case 1: return new SignedSignatureField(handle);
                case 2: return new Signature(handle);
                case 3: return new DocumentSignature(handle);
                case 4: return new DocMdpSignature(handle);
                case 5: return new DocumentTimeStamp(handle);
                default: return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the field is contained in the document's pages.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                // False can mean "not visible" or an error; ThrowLastError(true) throws only when
                // an error was recorded.
                bool result = PtxPdfForms_SignatureField_IsVisible(Handle);
                if (!result)
                {
                    NativeBase.ThrowLastError(true);
                }

                return result;
            }
        }
    }
}
