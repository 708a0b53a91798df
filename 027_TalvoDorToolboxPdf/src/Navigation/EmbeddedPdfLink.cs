using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;
using System;

namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>
    /// Class for embedded PDF links.
    /// </summary>
    public class EmbeddedPdfLink : Link
    {
        internal EmbeddedPdfLink(IntPtr handle) : base(handle)
        {
        }

        internal static new EmbeddedPdfLink CreateDynamicObject(IntPtr handle)
        {
            return new EmbeddedPdfLink(handle);
        }

        #region Native methods
        /// <summary>
        /// Determines whether to open the link target in a new window
        /// </summary>
        public bool? NewWindow
        {
            // Returns null when the value is not set. The native call reports false both for that
            // case and for real errors, so ThrowLastError(true) throws only for a real error and
            // otherwise returns.
            get
            {
                // Overwritten by the native call through the ref parameter; the default only
                // matters if the call fails.
                bool ret = default(bool);
                if (!PtxPdfNav_EmbeddedPdfLink_GetNewWindow(this.Handle, ref ret))
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                return ret;
            }
            set
            {
                // A null value is passed as a missing array, which presumably clears the setting;
                // a value is passed as a one-element array.
                if (!PtxPdfNav_EmbeddedPdfLink_SetNewWindow(this.Handle, NativeObject.NullableToArray(value)))
                    Toolbox.Internal.NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Create a new embedded PDF link in a document.
        /// </summary>
        /// <param name="targetDocument">Document to contain the link.</param>
        /// <param name="boundingBox">The bounding box of the link rectangle.</param>
        /// <param name="fileReference">File reference pointing to a PDF file.</param>
        /// <returns>A new embedded PDF link for the document.</returns>
        public static EmbeddedPdfLink Create(Document targetDocument, Rectangle boundingBox, FileReference fileReference)
        {
            // Rectangle is a struct and needs no null check; only the reference arguments are
            // checked.
            if (targetDocument == null) throw new ArgumentNullException("targetDocument");
            if (fileReference == null) throw new ArgumentNullException("fileReference");

            // Static factories can run before any instance exists, so the native library is
            // initialised explicitly here.
            NativeBase.Init();

            var retHandle = PtxPdfNav_EmbeddedPdfLink_Create(targetDocument.Handle, ref boundingBox, fileReference.Handle);
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(false);

            // Calls EmbeddedPdfLink's own factory, so the type code is not queried again.
            return CreateDynamicObject(retHandle);
        }

        /// <summary>
        /// Create a new embedded PDF link in a document.
        /// </summary>
        /// <param name="targetDocument">Document to contain the link.</param>
        /// <param name="activeArea">The active area of the link.</param>
        /// <param name="fileReference">File reference pointing to a PDF file.</param>
        /// <returns>A new embedded PDF link for the document.</returns>
        public static EmbeddedPdfLink CreateFromQuadrilaterals(Document targetDocument, QuadrilateralList activeArea, FileReference fileReference)
        {
            if (targetDocument == null) throw new ArgumentNullException("targetDocument");
            // The quadrilateral list must be non-null; its handle is passed directly to native
            // code.
            if (activeArea == null) throw new ArgumentNullException("activeArea");
            if (fileReference == null) throw new ArgumentNullException("fileReference");

            NativeBase.Init();

            var retHandle = PtxPdfNav_EmbeddedPdfLink_CreateFromQuadrilaterals(targetDocument.Handle, activeArea.Handle, fileReference.Handle);
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(false);

            return CreateDynamicObject(retHandle);
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_EmbeddedPdfLink_GetNewWindow(System.IntPtr handle, ref bool retNullable);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_EmbeddedPdfLink_SetNewWindow(System.IntPtr handle, [System.Runtime.InteropServices.In]bool[] newWindow);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_EmbeddedPdfLink_Create(System.IntPtr targetDocument, [System.Runtime.InteropServices.In]ref Rectangle boundingBox, System.IntPtr fileReference);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_EmbeddedPdfLink_CreateFromQuadrilaterals(System.IntPtr targetDocument, System.IntPtr activeArea, System.IntPtr fileReference);
        #endregion
    }
}
