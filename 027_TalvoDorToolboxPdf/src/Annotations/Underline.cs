namespace TalvoDor.Toolbox.Pdf.Annotations
{
    using System;
    using System.Runtime.InteropServices;
    using TalvoDor.Toolbox.Geometry.Real;
    using TalvoDor.Toolbox.Internal;
    using TalvoDor.Toolbox.Pdf.Annotations;
    using TalvoDor.Toolbox.Pdf.Content;

    /// <summary>
    /// Annotation to underline text.
    /// </summary>
    public class Underline : TextMarkup
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_Underline_CreateFromQuadrilaterals(IntPtr targetDocument, IntPtr markupArea, IntPtr paint);

        internal Underline(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This wraps a handle already known to be an underline. The TextMarkup factory maps native
        /// type code 2 to this type.
        /// </summary>
        internal static new Underline CreateDynamicObject(IntPtr handle)
        {
            return new Underline(handle);
        }


        /// <summary>
        /// Creates a new underline annotation.
        /// </summary>
        /// <param name="targetDocument">The document to add the underline annotation to.</param>
        /// <param name="markupArea">A <see cref="QuadrilateralList"/> object representing the text area covered by the highlight, underline, strikethrough, or squiggly annotation.</param>
        /// <param name="paint">A <see cref="Paint"/> object to highlight, underline, strikethrough, or squiggly the annotation.</param>
        /// <returns>A new underline annotation object.</returns>
        /// <exception cref="Exception">If the input parameter is invalid.</exception>
        public static Underline CreateFromQuadrilaterals(Document targetDocument, QuadrilateralList markupArea, Paint paint)
        {
            // All three arguments are required. They are validated before NativeBase.Init, so
            // nothing native runs on bad input.
            if (targetDocument == null)
                throw new ArgumentNullException("targetDocument");
            if (markupArea == null)
                throw new ArgumentNullException("markupArea");
            if (paint == null)
                throw new ArgumentNullException("paint");

            // Initialise the library, because this static method may be the first native call.
            TalvoDor.Toolbox.Internal.NativeBase.Init();

            var v = PtxPdfAnnots_Underline_CreateFromQuadrilaterals(targetDocument.Handle, markupArea.Handle, paint.Handle);

            // A zero handle from the create call is raised as an error.
            if (v == IntPtr.Zero)
                NativeBase.ThrowLastError(false);

            return CreateDynamicObject(v);
        }
    }
}
