using TalvoDor.Toolbox.Internal;
using System;

namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>
    /// Class for fit height destinations.
    /// </summary>
    public class FitHeightDestination : DirectDestination
    {
        internal FitHeightDestination(IntPtr handle) : base(handle)
        {
        }

        internal static new FitHeightDestination CreateDynamicObject(IntPtr handle)
        {
            return new FitHeightDestination(handle);
        }

        #region Native methods
        /// <summary>
        /// True if the viewer should fit the requested vertical coordinate in the window as tightly as possible.
        /// </summary>
        public bool FitActualContent
        {
            get
            {
                // A false result is ambiguous, so ThrowLastError(true) throws only if an error is
                // recorded and otherwise returns false as a valid value.
                var retHandle = PtxPdfNav_FitHeightDestination_GetFitActualContent(this.Handle);
                if (retHandle == false)
                    NativeBase.ThrowLastError(true);

                return retHandle;
            }
        }

        /// <summary>
        /// Creates a new fit height destination.
        /// </summary>
        /// <param name="targetDocument">Document in which the destination is created.</param>
        /// <param name="page">Page on which the destination is created.</param>
        /// <param name="fitActualContent">True if the viewer should fit the requested vertical coordinate in the window as tightly as possible.</param>
        /// <returns>A new fit height destination.</returns>
		public static FitHeightDestination Create(Document targetDocument, Page page, bool fitActualContent)
        {
            if (targetDocument == null) throw new ArgumentNullException("targetDocument");
            if (page == null) throw new ArgumentNullException("page");

            NativeBase.Init();

            // Null arguments were rejected above, so a zero handle here always comes from a native
            // failure.
            var retHandle = PtxPdfNav_FitHeightDestination_Create(targetDocument.Handle, page.Handle, fitActualContent);
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(false);

            return CreateDynamicObject(retHandle);
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_FitHeightDestination_GetFitActualContent(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_FitHeightDestination_Create(System.IntPtr targetDocument, System.IntPtr page, bool fitActualContent);
        #endregion
    }
}
