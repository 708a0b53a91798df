namespace TalvoDor.Toolbox.Pdf.Annotations
{
    using System;
    using System.Runtime.InteropServices;
    using TalvoDor.Toolbox.Geometry.Real;
    using TalvoDor.Toolbox.Internal;
    using TalvoDor.Toolbox.Pdf.Annotations;
    using TalvoDor.Toolbox.Pdf.Content;

    /// <summary>
    /// An annotation marking where text should be inserted.
    /// </summary>
    public class TextInsert : MarkupAnnotation
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_TextInsert_GetPaint(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_TextInsert_GetPopup(IntPtr handle);

        internal TextInsert(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This wraps a handle already known to be a text insert. No type code is queried here.
        /// </summary>
        internal static new TextInsert CreateDynamicObject(IntPtr handle)
        {
            return new TextInsert(handle);
        }

        /// <summary>
        /// Gets the icon <see cref="Paint"/> object of the annotation.
        /// </summary>
        public Paint Paint
        {
            get
            {
                var v = PtxPdfAnnots_TextInsert_GetPaint(this.Handle);

                // Zero is always treated as failure, so the icon Paint is never null.
                if (v == IntPtr.Zero)
                    NativeBase.ThrowLastError(false);

                return Paint.CreateDynamicObject(v);
            }
        }

        /// <summary>
        /// Gets the popup, for displaying notes associated to the text insert. Throws TalvoDor.Toolbox.InvalidException if the InReplyTo entry exists.
        /// </summary>
        public Popup Popup
        {
            get
            {
                var v = PtxPdfAnnots_TextInsert_GetPopup(this.Handle);

                // Zero means an error or no popup. Null comes back only if ThrowLastError(true)
                // returns.
                if (v == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);

                return v != IntPtr.Zero ? Popup.CreateDynamicObject(v) : null;
            }
        }
    }
}
