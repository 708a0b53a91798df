using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Forms
{
    /// <summary>
    /// Represents an approval signature.
    /// </summary>
    public class Signature : SignedSignatureField
    {
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr PtxPdfForms_Signature_GetLocationW(
            IntPtr handle,
            StringBuilder locationBuffer,
            UIntPtr locationSize);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr PtxPdfForms_Signature_GetReasonW(
            IntPtr handle,
            StringBuilder reasonBuffer,
            UIntPtr reasonSize);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr PtxPdfForms_Signature_GetContactInfoW(
            IntPtr handle,
            StringBuilder contactInfoBuffer,
            UIntPtr contactInfoSize);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int PtxPdfForms_Signature_GetType(
            IntPtr handle);

        /// <summary>
        ///  Creates an object of this type wrapping the specified native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        internal Signature(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This method creates objects such that the actual runtime type of the
        /// returned type is based on the native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        /// <returns>The wrapped object.</returns>
        internal static new Signature CreateDynamicObject(IntPtr handle)
        {
            // The native type code selects the most derived wrapper; an unknown code yields null
            // rather than an exception.
            switch (PtxPdfForms_Signature_GetType(handle))
            {
                case 0: return new Signature(handle);
                case 1: return new DocumentSignature(handle);
                case 2: return new DocMdpSignature(handle);
                default: return null;
            }
        }

        /// <summary>
        /// Gets the signature's location as stated by the signee.
        /// </summary>
        public string Location
        {
            get
            {
                // Zero size means either no location was stated or an error; only an actual error
                // throws, otherwise null is returned.
                UIntPtr size = PtxPdfForms_Signature_GetLocationW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                // The measured size becomes the buffer capacity for the second call, which fills
                // the text.
                StringBuilder buffer = new StringBuilder(unchecked((int)size.ToUInt32()));
                PtxPdfForms_Signature_GetLocationW(Handle, buffer, size);
                return buffer.ToString();
            }
        }

        /// <summary>
        /// Gets the signature's reason as stated by the signee.
        /// </summary>
        public string Reason
        {
            get
            {
                // Same two-step read as Location: measure, then fill a buffer of that size.
                UIntPtr size = PtxPdfForms_Signature_GetReasonW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                StringBuilder buffer = new StringBuilder(unchecked((int)size.ToUInt32()));
                PtxPdfForms_Signature_GetReasonW(Handle, buffer, size);
                return buffer.ToString();
            }
        }

        /// <summary>
        /// Gets the signature's contact info as stated by the signee.
        /// </summary>
        public string ContactInfo
        {
            get
            {
                // Same two-step read; a missing contact info gives null.
                UIntPtr size = PtxPdfForms_Signature_GetContactInfoW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                StringBuilder buffer = new StringBuilder(unchecked((int)size.ToUInt32()));
                PtxPdfForms_Signature_GetContactInfoW(Handle, buffer, size);
                return buffer.ToString();
            }
        }
    }
}
