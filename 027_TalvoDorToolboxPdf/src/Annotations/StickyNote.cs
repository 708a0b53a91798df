namespace TalvoDor.Toolbox.Pdf.Annotations
{
    using System;
    using System.Runtime.InteropServices;
    using TalvoDor.Toolbox.Geometry.Real;
    using TalvoDor.Toolbox.Internal;
    using TalvoDor.Toolbox.Pdf;
    using TalvoDor.Toolbox.Pdf.Annotations;
    using TalvoDor.Toolbox.Pdf.Content;

    /// <summary>
    /// Represents a sticky note annotation.
    /// </summary>
    public class StickyNote : MarkupAnnotation
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_StickyNote_GetPaint(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_StickyNote_GetPopup(IntPtr handle);
        /// <summary>
        /// The top-left point is passed by read-only reference. The content is marshalled as a
        /// null-terminated UTF-16 string.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_StickyNote_CreateW(IntPtr targetDocument, in Point topLeft, [MarshalAs(UnmanagedType.LPWStr)]string content, IntPtr paint);

        internal StickyNote(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This wraps a handle that is already known to be a sticky note.
        /// </summary>
        internal static new StickyNote CreateDynamicObject(IntPtr handle)
        {
            return new StickyNote(handle);
        }

        /// <summary>
        /// Gets the paint object to display the icon of the sticky note annotation.
        /// </summary>
        public Paint Paint
        {
            get
            {
                var v = PtxPdfAnnots_StickyNote_GetPaint(this.Handle);

                // A zero handle always means failure; this getter does not return null.
                if (v == IntPtr.Zero)
                    NativeBase.ThrowLastError(false);

                return Paint.CreateDynamicObject(v);
            }
        }

        /// <summary>
        /// Gets the popup, for displaying notes associated to the sticky note annotation. Throws TalvoDor.Toolbox.InvalidException if the InReplyTo entry exists.
        /// </summary>
        public Popup Popup
        {
            get
            {
                var v = PtxPdfAnnots_StickyNote_GetPopup(this.Handle);

                // Zero means an error or no popup. Null is returned only if ThrowLastError(true)
                // comes back without throwing.
                if (v == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);

                return v != IntPtr.Zero ? Popup.CreateDynamicObject(v) : null;
            }
        }

        /// <summary>
        /// Creates a new sticky note annotation.
        /// </summary>
        /// <param name="targetDocument">The document to add the sticky note annotation to.</param>
        /// <param name="topLeft">A <see cref="Point"/> indicating the top left corner of the sticky note.</param>
        /// <param name="content">The text content of the sticky note annotation.</param>
        /// <param name="paint">A <see cref="Paint"/> object to paint the icon of the sticky note annotation.</param>
        /// <returns>A new sticky note annotation object.</returns>
        public static StickyNote Create(Document targetDocument, Point topLeft, string content, Paint paint)
        {
            // Content is not null-checked, and a null string is marshalled as a null pointer. The
            // document and paint are required and are checked before native code runs.
            if (targetDocument == null)
                throw new ArgumentNullException("targetDocument");
            if (paint == null)
                throw new ArgumentNullException("paint");

            // Static creation may be the first native call, so the library is initialised first.
            TalvoDor.Toolbox.Internal.NativeBase.Init();

            // The point is passed by reference without a copy back. Only the returned handle
            // reflects the new annotation.
            var v = PtxPdfAnnots_StickyNote_CreateW(targetDocument.Handle, in topLeft, content, paint.Handle);

            if (v == IntPtr.Zero)
                NativeBase.ThrowLastError(false);

            return CreateDynamicObject(v);
        }
    }
}
