namespace TalvoDor.Toolbox.Pdf.Forms
{
    using System;

    /// <summary>
    /// A type of a signature that contains a timstamp signed over a hash of a document.
    /// </summary>
    public class DocumentTimeStamp : SignedSignatureField
    {
        /// <summary>
        /// This type adds no members beyond a distinct type for the factory to return.
        /// </summary>
        internal DocumentTimeStamp(IntPtr handle)
            : base(handle)
        {
        }

        internal static new DocumentTimeStamp CreateDynamicObject(IntPtr handle)
        {
            return new DocumentTimeStamp(handle);
        }
    }
}
