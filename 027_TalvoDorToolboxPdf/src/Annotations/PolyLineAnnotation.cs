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
    /// A PolyLine annotation, consisting of a sequence of connected line segments.
    /// </summary>
    public class PolyLineAnnotation : DrawingAnnotation
    {
        /// <summary>
        /// Each import binds to a function exported by the TalvoDor_Toolbox native library and
        /// receives the raw handle of this annotation. Names and signatures must match the export
        /// exactly.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern LineEnding PtxPdfAnnots_PolyLineAnnotation_GetStartStyle(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern LineEnding PtxPdfAnnots_PolyLineAnnotation_GetEndStyle(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_PolyLineAnnotation_GetLineEndingFill(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_PolyLineAnnotation_Create(IntPtr targetDocument, IntPtr path, IntPtr stroke);

        internal PolyLineAnnotation(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This hides the base factory, so a handle already known to be a polyline is wrapped as
        /// this type and not as a more general annotation.
        /// </summary>
        internal static new PolyLineAnnotation CreateDynamicObject(IntPtr handle)
        {
            return new PolyLineAnnotation(handle);
        }

        /// <summary>
        /// Gets the line ending style of the starting point of the polyline annotation.
        /// </summary>
        public LineEnding StartStyle
        {
            get
            {
                var v = PtxPdfAnnots_PolyLineAnnotation_GetStartStyle(this.Handle);

                // Zero is the native failure value here. If ThrowLastError(true) returns instead
                // of throwing, the zero value is passed on to the caller.
                if (v == 0)
                    NativeBase.ThrowLastError(true);

                return v;
            }
        }

        /// <summary>
        /// Gets the line ending style of the ending point of the polyline annotation.
        /// </summary>
        public LineEnding EndStyle
        {
            get
            {
                var v = PtxPdfAnnots_PolyLineAnnotation_GetEndStyle(this.Handle);

                // Same failure convention as StartStyle: zero signals an error.
                if (v == 0)
                    NativeBase.ThrowLastError(true);

                return v;
            }
        }

        /// <summary>
        /// Gets the <see cref="Paint"/> object for the line ending's interior, if <see cref="StartStyle"/> or <see cref="EndStyle"/> is not None.
        /// </summary>
        public Paint LineEndingFill
        {
            get
            {
                var v = PtxPdfAnnots_PolyLineAnnotation_GetLineEndingFill(this.Handle);

                // A zero handle is reported as an error if one is set; otherwise it is mapped to null.
                if (v == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                return Paint.CreateDynamicObject(v);
            }
        }

        /// <summary>
        /// Creates a new polyline annotation. The coordinates are transformed to conform to the document's annotation coordiante system.
        /// </summary>
        /// <param name="targetDocument">The document to add the polyline annotation to.</param>
        /// <param name="path">The path object describing the annotation's line segments.</param>
        /// <param name="stroke">The <see cref="Stroke"/> object to use for the annotation.</param>
        /// <returns>A new polyline annotation object.</returns>
        public static PolyLineAnnotation Create(Document targetDocument, TalvoDor.Toolbox.Pdf.Content.Path path, Stroke stroke)
        {
            // All three arguments are required. They are checked before any native call, so a null
            // argument never reaches the engine.
            if (targetDocument == null)
                throw new ArgumentNullException("targetDocument");
            if (path == null)
                throw new ArgumentNullException("path");
            if (stroke == null)
                throw new ArgumentNullException("stroke");

            // Create is static and can be the first native call a program makes, so the library is
            // initialised before it.
            TalvoDor.Toolbox.Internal.NativeBase.Init();

            // The native side transforms the path coordinates into the document's annotation
            // coordinate system. The handle it returns is wrapped as the new annotation.
            var v = PtxPdfAnnots_PolyLineAnnotation_Create(targetDocument.Handle, path.Handle, stroke.Handle);

            if (v == IntPtr.Zero)
                NativeBase.ThrowLastError(false);

            return CreateDynamicObject(v);
        }
    }
}
