using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;
using TalvoDor.Toolbox.Pdf.Content;
using System;

namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>
    /// Abstract class for all links in a PDF document.
    /// </summary>
    public abstract class Link : NativeObject
    {
        internal Link(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Type 1 maps to InternalLink, 2 to WebLink and 3 to EmbeddedPdfLink. Any other code
        /// yields null, so Copy and similar callers can return null.
        /// </summary>
        internal static new Link CreateDynamicObject(IntPtr handle)
        {
            switch (PtxPdfNav_Link_GetType(handle))
            {
                case 1: return new InternalLink(handle);
                case 2: return new WebLink(handle);
                case 3: return new EmbeddedPdfLink(handle);
            }
            return null;
        }

        #region Native methods
        /// <summary>
        /// The list of quadrilaterals defining the active area of the link.
        /// </summary>
        /// <remarks>
        /// Changes to the contents of the returned <see cref="TalvoDor.Toolbox.Geometry.Real.QuadrilateralList"/> will be applied to the document immediately and doesn't require calling <see cref="Document.Save"/> to take immediate effect.
        /// </remarks>
        public QuadrilateralList ActiveArea
        {
            get
            {
                // The returned list reads and writes the live annotation, so edits through it
                // change the document at once.
                var retHandle = PtxPdfNav_Link_GetActiveArea(this.Handle);
                if (retHandle == IntPtr.Zero)
                    Toolbox.Internal.NativeBase.ThrowLastError(false);

                return TalvoDor.Toolbox.Geometry.Real.QuadrilateralList.CreateDynamicObject(retHandle);
            }
        }

        /// <summary>
        /// The bounding box of the active area of the link.
        /// </summary>
        public Rectangle BoundingBox
        {
            get
            {
                Rectangle ret;
                ret = default(Rectangle);

                // A false return always means an error, since the rectangle comes back through the
                // ref parameter.
                if (!PtxPdfNav_Link_GetBoundingBox(this.Handle, ref ret))
                    Toolbox.Internal.NativeBase.ThrowLastError(false);

                return ret;
            }
        }

        /// <summary>
        /// True if the annotation is to be hidden and not rendered
        /// </summary>
        public bool Hidden
        {
            get
            {
                // False may be a real value or an error; ThrowLastError(true) throws only if the
                // native side recorded an error.
                var retHandle = PtxPdfNav_Link_GetHidden(this.Handle);
                if (retHandle == false)
                    NativeBase.ThrowLastError(true);

                return retHandle;
            }
        }

        /// <summary>
        /// True if the annotation is not to be printed.
        /// </summary>
        public bool NoPrint
        {
            get
            {
                // As with Hidden, a false result is valid unless an error was recorded.
                var retHandle = PtxPdfNav_Link_GetNoPrint(this.Handle);
                if (retHandle == false)
                    NativeBase.ThrowLastError(true);

                return retHandle;
            }
        }

        /// <summary>
        /// Specifies the appearance of the link border. Set to null to have no border.
        /// </summary>
        public Stroke BorderStyle
        {
            // The property is write-only; null becomes a zero handle, which removes the border.
            set
            {
                if (!PtxPdfNav_Link_SetBorderStyle(this.Handle, value != null ? value.Handle : System.IntPtr.Zero))
                    Toolbox.Internal.NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Copy a link to the target document.
        /// </summary>
        /// <param name="targetDocument">Document to contain the copy.</param>
        /// <param name="link">The document link to copy.</param>
        /// <returns>A copy of the link in the target document.</returns>
        public static Link Copy(Document targetDocument, Link link)
        {
            // Both arguments must be non-null. The source link may belong to any document, and the
            // copy is created in targetDocument.
            if (targetDocument == null) throw new ArgumentNullException("targetDocument");
            if (link == null) throw new ArgumentNullException("link");

            NativeBase.Init();

            var retHandle = PtxPdfNav_Link_Copy(targetDocument.Handle, link.Handle);
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(false);

            // The copy's type is read back from native code, so the result may be any Link
            // subclass, or null for an unmapped code.
            return CreateDynamicObject(retHandle);
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_Link_GetActiveArea(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_Link_GetBoundingBox(System.IntPtr handle, ref Rectangle boundingBox);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_Link_GetHidden(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_Link_GetNoPrint(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_Link_SetBorderStyle(System.IntPtr handle, System.IntPtr borderStyle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_Link_Copy(System.IntPtr targetDocument, System.IntPtr link);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int PtxPdfNav_Link_GetType(System.IntPtr handle);
        #endregion
    }
}
