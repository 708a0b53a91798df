/*
 * Wraps native destination handles and turns them into typed .NET objects. CreateDynamicObject
 * asks the native library for the handle's type code and builds the matching subclass. Target
 * follows a destination to its direct destination and types the result through DirectDestination's
 * own factory.
 */
using TalvoDor.Toolbox.Internal;
using System;

namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>
    /// Abstract class for destinations in a PDF document.
    /// </summary>
    public abstract class Destination : NativeObject
    {
        internal Destination(IntPtr handle) : base(handle)
        {
        }

        internal static new Destination CreateDynamicObject(IntPtr handle)
        {
            // The type code comes from this native query. Code 2 and any code not listed fall
            // through to null rather than an exception, so callers of this factory may receive
            // null.
            switch (PtxPdfNav_Destination_GetType(handle))
            {
                case 1: return new NamedDestination(handle);
                case 3: return new LocationZoomDestination(handle);
                case 4: return new FitPageDestination(handle);
                case 5: return new FitWidthDestination(handle);
                case 6: return new FitHeightDestination(handle);
                case 7: return new FitRectangleDestination(handle);
            }
            return null;
        }

        #region Native methods
        /// <summary>The target that the destination refers to.</summary>
        public DirectDestination Target
        {
            get
            {
                var retHandle = PtxPdfNav_Destination_GetTarget(this.Handle);
                if (retHandle == IntPtr.Zero)
                    Toolbox.Internal.NativeBase.ThrowLastError(false);

                // The target is typed with DirectDestination's numbering, not this one. For
                // example, code 1 there gives a LocationZoomDestination, while code 1 here gives a
                // NamedDestination.
                return DirectDestination.CreateDynamicObject(retHandle);
            }
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_Destination_GetTarget(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int PtxPdfNav_Destination_GetType(System.IntPtr handle);
        #endregion
    }
}
