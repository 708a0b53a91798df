namespace TalvoDor.Toolbox.Pdf.Forms
{
    using TalvoDor.Toolbox.Internal;

    using System;

    /// <summary>
    /// A signature that does not lock the document from editing.
    /// </summary>
    public class DocumentSignature : Signature
    {
        /// <summary>
        /// This type adds no native calls; it exists so the factories can return a distinct
        /// signature type.
        /// </summary>
        internal DocumentSignature(IntPtr handle)
            : base(handle)
        {
        }

        internal static new DocumentSignature CreateDynamicObject(IntPtr handle)
        {
            return new DocumentSignature(handle);
        }
    }
}
