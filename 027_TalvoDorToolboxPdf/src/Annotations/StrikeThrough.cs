namespace TalvoDor.Toolbox.Pdf.Annotations
{
    using System;
    using System.Runtime.InteropServices;
    using TalvoDor.Toolbox.Geometry.Real;
    using TalvoDor.Toolbox.Internal;
    using TalvoDor.Toolbox.Pdf.Annotations;
    using TalvoDor.Toolbox.Pdf.Content;

    /// <summary>
    /// Annotation to crossing out marked text.
    /// </summary>
    public class StrikeThrough : TextMarkup
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_StrikeThrough_CreateFromQuadrilaterals(IntPtr targetDocument, IntPtr markupArea, IntPtr paint);

        internal StrikeThrough(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This wraps a handle that is already known to be a strikethrough. The TextMarkup factory
        /// maps native type code 3 to this type.
        /// </summary>
        internal static new StrikeThrough CreateDynamicObject(IntPtr handle)
        {
            return new StrikeThrough(handle);
        }

        /// <summary>
        /// Creates a new strikethrough annotation.
        /// </summary>
        /// <param name="targetDocument">The document to add the strikethrough annotation to.</param>
        /// <param name="markupArea">A <see cref="QuadrilateralList"/> object representing the text area covered by the highlight, underline, strikethrough, or squiggly annotation.</param>
        /// <param name="paint">A <see cref="Paint"/> object to highlight, underline, strikethrough, or squiggly the annotation.</param>
        /// <returns>A new strikethrough annotation object.</returns>
        /// <exception cref="Exception">If the input parameter is invalid.</exception>
        public static StrikeThrough CreateFromQuadrilaterals(Document targetDocument, QuadrilateralList markupArea, Paint paint)
        {
            // The document, markup area and paint are all required. They are checked before
            // NativeBase.Init runs.
            if (targetDocument == null)
                throw new ArgumentNullException("targetDocument");
            if (markupArea == null)
                throw new ArgumentNullException("markupArea");
            if (paint == null)
                throw new ArgumentNullException("paint");

            // Initialise the library, because this static method may make the program's first
            // native call.
            TalvoDor.Toolbox.Internal.NativeBase.Init();

            var v = PtxPdfAnnots_StrikeThrough_CreateFromQuadrilaterals(targetDocument.Handle, markupArea.Handle, paint.Handle);

            // A zero handle from the native create call is raised as an error.
            if (v == IntPtr.Zero)
                NativeBase.ThrowLastError(false);

            return CreateDynamicObject(v);
        }
    }
}
