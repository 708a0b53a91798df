using TalvoDor.Toolbox.Internal;
using System;

namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>
    /// Class for fit page destinations.
    /// </summary>
    public class FitPageDestination : DirectDestination
    {
        internal FitPageDestination(IntPtr handle) : base(handle)
        {
        }

        internal static new FitPageDestination CreateDynamicObject(IntPtr handle)
        {
            return new FitPageDestination(handle);
        }

        #region Native methods
        /// <summary>
        /// True if the viewer should fit the entire contents of the page in the window as tightly as possible.
        /// </summary>
        public bool FitActualContent
        {
            get
            {
                // False is both a legal value and the failure signal; ThrowLastError(true) tells
                // the two apart through the recorded error.
                var retHandle = PtxPdfNav_FitPageDestination_GetFitActualContent(this.Handle);
                if (retHandle == false)
                    NativeBase.ThrowLastError(true);

                return retHandle;
            }
        }

        /// <summary>
        /// Creates a new fit page destination.
        /// </summary>
        /// <param name="targetDocument">Document in which the destination is created.</param>
        /// <param name="page">Page on which the destination is created.</param>
        /// <param name="fitActualContent">True if the viewer should fit the entire contents of the page in the window as tightly as possible.</param>
        /// <returns>A new fit page destination.</returns>
		public static FitPageDestination Create(Document targetDocument, Page page, bool fitActualContent)
        {
            if (targetDocument == null) throw new ArgumentNullException("targetDocument");
            if (page == null) throw new ArgumentNullException("page");

            // The native library must be initialised before the first P/Invoke, even if no toolbox
            // object exists yet.
            NativeBase.Init();

            var retHandle = PtxPdfNav_FitPageDestination_Create(targetDocument.Handle, page.Handle, fitActualContent);
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(false);

            return CreateDynamicObject(retHandle);
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_FitPageDestination_GetFitActualContent(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_FitPageDestination_Create(System.IntPtr targetDocument, System.IntPtr page, bool fitActualContent);
        #endregion
    }
}
