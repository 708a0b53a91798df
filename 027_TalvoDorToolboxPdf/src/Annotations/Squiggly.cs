namespace TalvoDor.Toolbox.Pdf.Annotations
{
    using System;
    using System.Runtime.InteropServices;
    using TalvoDor.Toolbox.Geometry.Real;
    using TalvoDor.Toolbox.Internal;
    using TalvoDor.Toolbox.Pdf.Annotations;
    using TalvoDor.Toolbox.Pdf.Content;

    /// <summary>
    /// Annotation to mark text with a squiggly underline.
    /// </summary>
    public class Squiggly : TextMarkup
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_Squiggly_CreateFromQuadrilaterals(IntPtr targetDocument, IntPtr markupArea, IntPtr paint);

        internal Squiggly(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This factory is used when the handle is already known to be a squiggly.
        /// TextMarkup.CreateDynamicObject selects this type for native type code 4.
        /// </summary>
        internal static new Squiggly CreateDynamicObject(IntPtr handle)
        {
            return new Squiggly(handle);
        }


        /// <summary>
        /// Creates a new squiggly annotation.
        /// </summary>
        /// <param name="targetDocument">The document to add the squiggly annotation to.</param>
        /// <param name="markupArea">A <see cref="QuadrilateralList"/> object representing the text area covered by the highlight, underline, strikethrough, or squiggly annotation.</param>
        /// <param name="paint">A <see cref="Paint"/> object to highlight, underline, strikethrough, or squiggly the annotation.</param>
        /// <returns>A new squiggly annotation object.</returns>
        /// <exception cref="Exception">If the input parameter is invalid.</exception>
        public static Squiggly CreateFromQuadrilaterals(Document targetDocument, QuadrilateralList markupArea, Paint paint)
        {
            // All three arguments are required. They are checked before NativeBase.Init, so a null
            // argument fails without touching native code.
            if (targetDocument == null)
                throw new ArgumentNullException("targetDocument");
            if (markupArea == null)
                throw new ArgumentNullException("markupArea");
            if (paint == null)
                throw new ArgumentNullException("paint");

            // Creation is static and may be the first native call, so the library is initialised
            // first.
            TalvoDor.Toolbox.Internal.NativeBase.Init();

            var v = PtxPdfAnnots_Squiggly_CreateFromQuadrilaterals(targetDocument.Handle, markupArea.Handle, paint.Handle);

            // A zero handle from the create call means the annotation could not be made.
            if (v == IntPtr.Zero)
                NativeBase.ThrowLastError(false);

            return CreateDynamicObject(v);
        }
    }
}
