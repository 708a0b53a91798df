/*
 * Wraps a native popup handle and reads its open state and bounding box through calls into the
 * TalvoDor_Toolbox library, checking each result for failure.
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
    /// Represents a popup window displaying text.
    /// </summary>
    public class Popup : NativeObject
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfAnnots_Popup_IsOpen(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfAnnots_Popup_GetBoundingBox(IntPtr handle, ref Rectangle boundingBox);

        internal Popup(IntPtr handle) : base(handle)
        {
        }

        internal static new Popup CreateDynamicObject(IntPtr handle)
        {
            return new Popup(handle);
        }

        /// <summary>
        /// Gets the flag if the popup is open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // False is also the native failure signal, so it is passed to
                // ThrowLastError(true); if that returns, the popup is reported as not open.
                bool b = PtxPdfAnnots_Popup_IsOpen(this.Handle);
                if (!b)
                    NativeBase.ThrowLastError(true);

                return b;
            }
        }

        /// <summary>
        /// Gets the bounding box of the Popup.
        /// </summary>
        public Rectangle BoundingBox
        {
            get
            {
                // The native call fills this rectangle through the ref parameter; a false return
                // means the call failed, and ThrowLastError(false) is called before the rectangle
                // is returned.
                Rectangle rect = new Rectangle();
                bool b = PtxPdfAnnots_Popup_GetBoundingBox(this.Handle, ref rect);
                if (!b)
                    NativeBase.ThrowLastError(false);

                return rect;
            }
        }
    }
}
