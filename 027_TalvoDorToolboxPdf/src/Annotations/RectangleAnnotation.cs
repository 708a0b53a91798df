namespace TalvoDor.Toolbox.Pdf.Annotations
{
    using System;
    using System.Runtime.InteropServices;
    using TalvoDor.Toolbox.Geometry.Real;
    using TalvoDor.Toolbox.Internal;
    using TalvoDor.Toolbox.Pdf.Content;

    /// <summary>
    /// A Rectangle annotation, drawing a line or fill a rectangular area.
    /// </summary>
    public class RectangleAnnotation : DrawingAnnotation
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_RectangleAnnotation_GetFill(IntPtr handle);
        /// <summary>
        /// The bounding box is passed by read-only reference, so the caller's rectangle is not
        /// written back. Stroke and fill arrive as handles that may be zero.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_RectangleAnnotation_Create(IntPtr targetDocument, in Rectangle boundingBox, IntPtr stroke, IntPtr fill);

        internal RectangleAnnotation(IntPtr handle) : base(handle)
        {
        }

        internal static new RectangleAnnotation CreateDynamicObject(IntPtr handle)
        {
            return new RectangleAnnotation(handle);
        }

        /// <summary>
        /// Gets the <see cref="Paint"/> for the interior of the rectangle annotation.
        /// </summary>
        public Paint Fill
        {
            get
            {
                var v = PtxPdfAnnots_RectangleAnnotation_GetFill(this.Handle);

                // A zero handle is reported as an error if one is set; otherwise the annotation has
                // no fill and it is returned as a null Paint.
                if (v == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                return Paint.CreateDynamicObject(v);
            }
        }

        /// <summary>
        /// Creates a new rectangle annotation with the given bounding box.
        /// </summary>
        /// <param name="targetDocument">The document to add the rectangle annotation to.</param>
        /// <param name="boundingBox">The bounding box in page coordinates.</param>
        /// <param name="stroke">A <see cref="Stroke"/> describing the appearance of the line or null.</param>
        /// <param name="fill">A <see cref="Paint"/> object describing the appearance of the area enclosed by the rectangle or null.</param>
        /// <returns>A new rectangle annotation object.</returns>
        /// <exception cref="Exception">If the input parameter is invalid.</exception>
        public static RectangleAnnotation Create(Document targetDocument, Rectangle boundingBox, Stroke stroke, Paint fill)
        {
            // Only the document is required here. Stroke and fill are optional, so they are not
            // null-checked.
            if (targetDocument == null)
                throw new ArgumentNullException("targetDocument");

            // Static creation can be the first native call, so the library is initialised
            // beforehand.
            TalvoDor.Toolbox.Internal.NativeBase.Init();

            // An omitted stroke or fill is sent to the native side as IntPtr.Zero. The bounding
            // box is given in page coordinates.
            var v = PtxPdfAnnots_RectangleAnnotation_Create(targetDocument.Handle, boundingBox, stroke != null ? stroke.Handle : IntPtr.Zero, fill != null ? fill.Handle : IntPtr.Zero);

            if (v == IntPtr.Zero)
                NativeBase.ThrowLastError(false);

            return CreateDynamicObject(v);
        }
    }
}
