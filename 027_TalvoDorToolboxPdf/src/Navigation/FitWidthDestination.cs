using TalvoDor.Toolbox.Internal;
using System;

namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>
    /// Class for fit width destinations.
    /// </summary>
    public class FitWidthDestination : DirectDestination
    {
        internal FitWidthDestination(IntPtr handle) : base(handle)
        {
        }

        internal static new FitWidthDestination CreateDynamicObject(IntPtr handle)
        {
            return new FitWidthDestination(handle);
        }

        #region Native methods
        /// <summary>
        /// True if the viewer should fit the requested vertical coordinate as closely as possible.
        /// </summary>
        public bool FitActualContent
        {
            get
            {
                // A false return may be a real value or a failure; only a recorded error makes
                // ThrowLastError(true) throw.
                var retHandle = PtxPdfNav_FitWidthDestination_GetFitActualContent(this.Handle);
                if (retHandle == false)
                    NativeBase.ThrowLastError(true);

                return retHandle;
            }
        }

        /// <summary>
        /// Creates a new fit width destination.
        /// </summary>
        /// <param name="targetDocument">Document in which the destination is created.</param>
        /// <param name="page">Page on which the destination is created.</param>
        /// <param name="fitActualContent">True if the viewer should fit the requested vertical coordinate as closely as possible.</param>
        /// <returns>A new fit width destination.</returns>
		public static FitWidthDestination Create(Document targetDocument, Page page, bool fitActualContent)
        {
            if (targetDocument == null) throw new ArgumentNullException("targetDocument");
            if (page == null) throw new ArgumentNullException("page");

            NativeBase.Init();

            // The page handle is passed without a check that the page belongs to targetDocument;
            // any such rule is left to native code.
            var retHandle = PtxPdfNav_FitWidthDestination_Create(targetDocument.Handle, page.Handle, fitActualContent);
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(false);

            return CreateDynamicObject(retHandle);
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_FitWidthDestination_GetFitActualContent(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_FitWidthDestination_Create(System.IntPtr targetDocument, System.IntPtr page, bool fitActualContent);
        #endregion
    }
}
