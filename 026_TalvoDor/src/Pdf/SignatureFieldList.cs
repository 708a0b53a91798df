using System;
using TalvoDor.Internal;

namespace TalvoDor.Pdf
{
    /// <summary>
    /// The signature fields of a document (Document.SignatureFields).
    /// </summary>
    public class SignatureFieldList : NativeObject
    {
        internal SignatureFieldList(IntPtr handle) : base(handle)
        {
        }

        internal static SignatureFieldList CreateDynamicObject(IntPtr handle)
        {
            return new SignatureFieldList(handle);
        }
    }
}
