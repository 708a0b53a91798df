using System;

namespace TalvoDor.Pdf
{
    /// <summary>
    /// A signature on a PDF document.
    /// </summary>
    public class DocumentSignature : Signature
    {
        internal DocumentSignature(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Always builds a DocumentSignature with no type dispatch, unlike
        /// Document.CreateDynamicObject.
        /// </summary>
        internal static DocumentSignature CreateDynamicObject(IntPtr handle)
        {
            return new DocumentSignature(handle);
        }
    }
}
