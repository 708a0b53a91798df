/*
 * Wraps a native text markup annotation handle and reads its paint, popup and covered
 * quadrilaterals from the TalvoDor_Toolbox library. CreateDynamicObject asks the native side for a
 * type code and builds the matching managed class, so a handle that is a highlight, underline,
 * strikethrough or squiggly gets that subclass instead of the base type. Each getter treats a zero
 * handle as failure and calls ThrowLastError before it wraps the result.
 */
namespace TalvoDor.Toolbox.Pdf.Annotations
{
    using System;
    using System.Runtime.InteropServices;
    using TalvoDor.Toolbox.Geometry.Real;
    using TalvoDor.Toolbox.Internal;
    using TalvoDor.Toolbox.Pdf.Annotations;
    using TalvoDor.Toolbox.Pdf.Content;

    /// <summary>
    /// An annotation to mark text.
    /// </summary>
    public class TextMarkup : MarkupAnnotation
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_TextMarkup_GetPaint(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_TextMarkup_GetPopup(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_TextMarkup_GetMarkupArea(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int PtxPdfAnnots_TextMarkup_GetType(IntPtr handle);

        internal TextMarkup(IntPtr handle) : base(handle)
        {
        }

        internal static new TextMarkup CreateDynamicObject(IntPtr handle)
        {
            // Codes 0 to 4 map to the base class and its four subclasses; any other code returns
            // null instead of throwing, so such a handle yields no object.
            switch(PtxPdfAnnots_TextMarkup_GetType(handle))
            {
                case 0:
                    return new TextMarkup(handle);
                case 1:
                    return new Highlight(handle);
                case 2:
                    return new Underline(handle);
                case 3:
                    return new StrikeThrough(handle);
                case 4:
                    return new Squiggly(handle);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the <see cref="Paint"/> to paint the marked text.
        /// </summary>
        public Paint Paint
        {
            get
            {
                var v = PtxPdfAnnots_TextMarkup_GetPaint(this.Handle);

                if (v == IntPtr.Zero)
                    NativeBase.ThrowLastError(false);

                return Paint.CreateDynamicObject(v);
            }
        }

        /// <summary>
        /// Gets the popup, for displaying notes associated to the text markup. Throws TalvoDor.Toolbox.InvalidException if the InReplyTo entry exists.
        /// </summary>
        public Popup Popup
        {
            get
            {
                var v = PtxPdfAnnots_TextMarkup_GetPopup(this.Handle);

                // Unlike Paint and MarkupArea, a zero popup handle goes to ThrowLastError(true),
                // and if that returns the property gives null rather than wrapping a zero handle.
                if (v == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);

                return v != IntPtr.Zero ? Popup.CreateDynamicObject(v) : null;
            }
        }

        /// <summary>
        /// Gets the markup area <see cref="QuadrilateralList"/> of the marked text.
        /// </summary>
        public QuadrilateralList MarkupArea
        {
            get
            {
                var v = PtxPdfAnnots_TextMarkup_GetMarkupArea(this.Handle);

                if (v == IntPtr.Zero)
                    NativeBase.ThrowLastError(false);

                // The handle is wrapped as a QuadrilateralList, the same list type that the
                // subclasses' CreateFromQuadrilaterals methods take as their markup area.
                return QuadrilateralList.CreateDynamicObject(v);
            }
        }
    }
}
