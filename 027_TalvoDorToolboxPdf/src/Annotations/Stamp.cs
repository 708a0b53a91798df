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
    /// An Annotation to show text or images.
    /// </summary>
    public class Stamp : MarkupAnnotation
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_Stamp_GetPopup(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_Stamp_GetPopupPaint(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int PtxPdfAnnots_Stamp_GetType(IntPtr handle);

        internal Stamp(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// The subclass is chosen from the native type code: 0 is a plain Stamp, 1 is TextStamp, 2
        /// is CustomStamp. Any other code yields null, so callers of this factory must handle a
        /// null result.
        /// </summary>
        internal static new Stamp CreateDynamicObject(IntPtr handle)
        {
            switch(PtxPdfAnnots_Stamp_GetType(handle))
            {
                case 0:
                    return new Stamp(handle);
                case 1:
                    return new TextStamp(handle);
                case 2:
                    return new CustomStamp(handle);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the popup, for displaying notes associated to the stamp annotation. Throws TalvoDor.Toolbox.InvalidException if the InReplyTo entry exists.
        /// </summary>
        public Popup Popup
        {
            get
            {
                var v = PtxPdfAnnots_Stamp_GetPopup(this.Handle);

                // Zero stands for an error or for a missing popup. If ThrowLastError(true)
                // returns, the caller gets null.
                if (v == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);

                return v != IntPtr.Zero ? Popup.CreateDynamicObject(v) : null;
            }
        }

        /// <summary>
        /// Gets the paint object used to show the popup open icon. Throws TalvoDor.Toolbox.InvalidException if the Open entry does not exist in the Popup dictionary.
        /// </summary>
        public Paint PopupPaint
        {
            get
            {
                var v = PtxPdfAnnots_Stamp_GetPopupPaint(this.Handle);

                // A zero handle is reported as an error and is never turned into a null Paint.
                if (v == IntPtr.Zero)
                    NativeBase.ThrowLastError(false);

                return Paint.CreateDynamicObject(v);
            }
        }
    }
}
