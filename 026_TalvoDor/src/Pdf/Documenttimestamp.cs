using System;

namespace TalvoDor.Pdf
{
    /// <summary>
    /// A document timestamp field describes a timestamp placed directly in the PDF document.
    /// </summary>
    public class DocumentTimestamp : SignedSignatureField
    {
        internal DocumentTimestamp(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Always builds a DocumentTimestamp; no native type query is made for this handle.
        /// </summary>
        internal static DocumentTimestamp CreateDynamicObject(IntPtr handle)
        {
            return new DocumentTimestamp(handle);
        }
    }
}
