/*
 * Adds page access and its own type dispatch to destinations that point straight at a page. The
 * factory maps a native type code to one of five concrete destination classes, and Page resolves
 * the referenced page through the Page factory.
 */
using TalvoDor.Toolbox.Internal;
using TalvoDor.Toolbox.Pdf.Navigation;
using System;

namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>
    /// Abstract class for direct destinations in a PDF document.
    /// </summary>
    public abstract class DirectDestination : Destination
    {
        internal DirectDestination(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Hides Destination.CreateDynamicObject so that the result is typed as DirectDestination.
        /// </summary>
        internal static new DirectDestination CreateDynamicObject(IntPtr handle)
        {
            // This query uses its own numbering, shifted from Destination's:
            // LocationZoomDestination is 1 here but 3 there. A code outside 1 to 5 returns null.
            switch (PtxPdfNav_DirectDestination_GetType(handle))
            {
                case 1: return new LocationZoomDestination(handle);
                case 2: return new FitPageDestination(handle);
                case 3: return new FitWidthDestination(handle);
                case 4: return new FitHeightDestination(handle);
                case 5: return new FitRectangleDestination(handle);
            }
            return null;
        }

        #region Native methods
        /// <summary>The page that the direct destination refers to.</summary>
        public Page Page
        {
            get
            {
                var retHandle = PtxPdfNav_DirectDestination_GetPage(this.Handle);
                // A zero handle is treated as failure and is passed to ThrowLastError(false)
                // before any Page object is built.
                if (retHandle == IntPtr.Zero)
                    Toolbox.Internal.NativeBase.ThrowLastError(false);

                return TalvoDor.Toolbox.Pdf.Page.CreateDynamicObject(retHandle);
            }
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_DirectDestination_GetPage(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int PtxPdfNav_DirectDestination_GetType(System.IntPtr handle);
        #endregion
    }
}
