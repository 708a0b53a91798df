/*
 * Wraps a native signature handle of the certification kind and exposes only its modification
 * detection permissions, which are read from the TalvoDor_Toolbox library.
 */
namespace TalvoDor.Toolbox.Pdf.Forms
{
    using TalvoDor.Toolbox.Internal;

    using System;
    using System.Runtime.InteropServices;
    using MdpPermissions = TalvoDor.Pdf.MdpPermissions;

    /// <summary>
    /// A signature with document modification detection with certification semantics.
    /// </summary>
    public class DocMdpSignature : Signature
    {
        #region Native methods

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern MdpPermissions PtxPdfForms_DocMdpSignature_GetPermissions(
            /* signatureHandle */ IntPtr handle);

        #endregion

        internal DocMdpSignature(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Hides the base factory so that the wrapper has the DocMdpSignature type; the handle
        /// itself is not checked.
        /// </summary>
        internal static new DocMdpSignature CreateDynamicObject(IntPtr handle)
        {
            return new DocMdpSignature(handle);
        }

        /// <summary>
        /// Gets the document modification detection permissions.
        /// </summary>
        /// <seealso cref="MdpPermissions"/>
        public MdpPermissions Permissions
        {
            get
            {
                MdpPermissions value = PtxPdfForms_DocMdpSignature_GetPermissions(Handle);
                // A permissions value of 0 is treated as a possible error and passed to
                // ThrowLastError(true). If that returns without throwing, 0 is returned unchanged.
                if (value == 0)
                {
                    NativeBase.ThrowLastError(true);
                }

                return value;
            }
        }
    }
}
