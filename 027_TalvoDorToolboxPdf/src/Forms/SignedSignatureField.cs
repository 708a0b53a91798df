using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;
using DateNative = TalvoDor.Internal.DateNative;

namespace TalvoDor.Toolbox.Pdf.Forms
{
    /// <summary>
    /// Represents a signed signature field.
    /// A signed signature field is created by previously signing a document with a certificate for
    /// the specific field.
    /// </summary>
    public class SignedSignatureField : SignatureField
    {
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr PtxPdfForms_SignedSignatureField_GetNameW(
            IntPtr handle,
            StringBuilder nameBuffer,
            UIntPtr nameSize);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PtxPdfForms_SignedSignatureField_GetDate(
            IntPtr handle,
            DateNative date);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr PtxPdfForms_SignedSignatureField_GetSignatureContents(
            IntPtr handle,
            byte[] signatureContents,
            UIntPtr signatureContentsSize);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int PtxPdfForms_SignedSignatureField_GetType(
            IntPtr handle);

        /// <summary>
        /// Creates an object of this type wrapping the specified native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        internal SignedSignatureField(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This method creates objects such that the actual runtime type of the
        /// returned type is based on the native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        /// <returns>The wrapped object.</returns>
        internal static new SignedSignatureField CreateDynamicObject(IntPtr handle)
        {
            // Codes are relative to this class: 0 is a plain signed field, and higher codes map to
            // derived signature kinds.
            switch (PtxPdfForms_SignedSignatureField_GetType(handle))
            {
                case 0: return new SignedSignatureField(handle);
                case 1: return new Signature(handle);
                case 2: return new DocumentSignature(handle);
                case 3: return new DocMdpSignature(handle);
                case 4: return new DocumentTimeStamp(handle);
                default: return null;
            }
        }

        /// <summary>
        /// Gets the signature's name.
        /// </summary>
        public string Name
        {
            get
            {
                // Zero size means no name or an error; only a recorded error throws, otherwise
                // null is returned.
                UIntPtr size = PtxPdfForms_SignedSignatureField_GetNameW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                StringBuilder buffer = new StringBuilder(unchecked((int)size.ToUInt32()));
                PtxPdfForms_SignedSignatureField_GetNameW(Handle, buffer, size);
                return buffer.ToString();
            }
        }

        /// <summary>
        /// Gets the signature's date.
        /// </summary>
        public DateTimeOffset? Date
        {
            get
            {
                DateNative result = new DateNative();
                // The native call fills the passed object; false means no date or an error.
                bool haveDate = PtxPdfForms_SignedSignatureField_GetDate(Handle, result);
                if (!haveDate)
                {
                    NativeBase.ThrowLastError(true);
                }

                // Without a date the result is null, so callers must handle a missing signing
                // date.
                return (haveDate ? result : null)?.ToManaged();
            }
        }

        /// <summary>
        /// Gets the signature's raw bytes as contained in the PDF document.
        /// </summary>
        public byte[] SignatureContents
        {
            get
            {
                // Unlike the string getters, an empty result is valid here; only the maximum
                // pointer value signals an error.
                UIntPtr size = PtxPdfForms_SignedSignatureField_GetSignatureContents(
                    Handle, null, UIntPtr.Zero);
                if (size == new UIntPtr(Constants.MaxUIntPtrValue))
                {
                    NativeBase.ThrowLastError(false);
                }

                // The checked cast throws on sizes above int range instead of allocating a
                // wrong-sized array.
                byte[] result = new byte[checked((int)(uint)size)];
                PtxPdfForms_SignedSignatureField_GetSignatureContents(
                    Handle, result, size);
                return result;
            }
        }
    }
}
