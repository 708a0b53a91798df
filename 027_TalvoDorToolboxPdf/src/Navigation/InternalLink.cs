using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;
using System;

namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>
    /// Class for internal links in a PDF document.
    /// </summary>
    public class InternalLink : Link
    {
        internal InternalLink(IntPtr handle) : base(handle)
        {
        }

        internal static new InternalLink CreateDynamicObject(IntPtr handle)
        {
            return new InternalLink(handle);
        }

        #region Native methods
        /// <summary>
        /// The destination referred to by the internal link.
        /// </summary>
        public Destination Destination
        {
            get
            {
                // Whatever the subclass of the returned destination, it is resolved by
                // Destination's factory, so a null result is possible for unmapped type codes.
                var retHandle = PtxPdfNav_InternalLink_GetDestination(this.Handle);
                if (retHandle == IntPtr.Zero)
                    Toolbox.Internal.NativeBase.ThrowLastError(false);

                return TalvoDor.Toolbox.Pdf.Navigation.Destination.CreateDynamicObject(retHandle);
            }
        }

        /// <summary>
        /// Create a new internal link in a document.
        /// </summary>
        /// <param name="targetDocument">Document to contain the link.</param>
        /// <param name="boundingBox">The bounding box of the link rectangle.</param>
        /// <param name="target">The target of the internal link.</param>
        /// <returns>A new internal link for the document.</returns>
        public static InternalLink Create(Document targetDocument, Rectangle boundingBox, Destination target)
        {
            if (targetDocument == null) throw new ArgumentNullException("targetDocument");
            // The destination must be non-null; boundingBox is a struct and is always passed.
            if (target == null) throw new ArgumentNullException("target");

            NativeBase.Init();

            // The rectangle is passed by reference only to avoid a copy; the In attribute on the
            // declaration keeps it unchanged.
            var retHandle = PtxPdfNav_InternalLink_Create(targetDocument.Handle, ref boundingBox, target.Handle);
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(false);

            return CreateDynamicObject(retHandle);
        }

        /// <summary>
        /// Create a new link in a document.
        /// </summary>
        /// <param name="targetDocument">Document to contain the link.</param>
        /// <param name="activeArea">The active area of the link.</param>
        /// <param name="target">The target of the link.</param>
        /// <returns>A new link for the document.</returns>
        public static InternalLink CreateFromQuadrilaterals(Document targetDocument, QuadrilateralList activeArea, Destination target)
        {
            if (targetDocument == null) throw new ArgumentNullException("targetDocument");
            if (activeArea == null) throw new ArgumentNullException("activeArea");
            if (target == null) throw new ArgumentNullException("target");

            NativeBase.Init();

            // All three handles are passed directly, so each argument is null-checked above first.
            var retHandle = PtxPdfNav_InternalLink_CreateFromQuadrilaterals(targetDocument.Handle, activeArea.Handle, target.Handle);
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(false);

            return CreateDynamicObject(retHandle);
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_InternalLink_GetDestination(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_InternalLink_Create(System.IntPtr targetDocument, [System.Runtime.InteropServices.In]ref Rectangle boundingBox, System.IntPtr target);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_InternalLink_CreateFromQuadrilaterals(System.IntPtr targetDocument, System.IntPtr activeArea, System.IntPtr target);
        #endregion
    }
}
