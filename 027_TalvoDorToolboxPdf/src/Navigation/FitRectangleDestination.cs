/*
 * Represents a destination that shows a given rectangle of a page, read from and created through
 * the native library. The Rectangle getter copies the stored rectangle into a struct. Create
 * checks its arguments, initialises the native layer and wraps the new handle.
 */
using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;
using System;

namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>
    /// Class for fit rectangle destinations.
    /// </summary>
    public class FitRectangleDestination : DirectDestination
    {
        internal FitRectangleDestination(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// No type code is checked here, so any handle passed in is wrapped as this class.
        /// </summary>
        internal static new FitRectangleDestination CreateDynamicObject(IntPtr handle)
        {
            return new FitRectangleDestination(handle);
        }

        #region Native methods
        /// <summary>
        /// The target rectangle.
        /// </summary>
        public Rectangle Rectangle
        {
            get
            {
                Rectangle ret;
                // The struct must be definitely assigned before it can be passed by ref for the
                // native call to write into it.
                ret = default(Rectangle);

                if (!PtxPdfNav_FitRectangleDestination_GetRectangle(this.Handle, ref ret))
                    NativeBase.ThrowLastError(false);

                return ret;
            }
        }

        /// <summary>
        /// Creates a destination.
        /// </summary>
        /// <param name="targetDocument">Document in which the destination is created.</param>
        /// <param name="page">Page on which the destination is created.</param>
        /// <param name="rectangle">The target rectangle.</param>
        /// <returns>A new fit rectangle destination.</returns>
		public static FitRectangleDestination Create(Document targetDocument, Page page, Rectangle rectangle)
        {
            if (targetDocument == null) throw new ArgumentNullException("targetDocument");
            if (page == null) throw new ArgumentNullException("page");

            // Init runs before the native create call because this static method does not go
            // through an existing native object.
            NativeBase.Init();

            var retHandle = PtxPdfNav_FitRectangleDestination_Create(targetDocument.Handle, page.Handle, ref rectangle);
            // Unlike the other factories, this one calls ThrowLastError with true. If control
            // returns with a zero handle, the next check returns null instead of wrapping it.
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(true);

            if (retHandle == IntPtr.Zero)
                return null;

            return CreateDynamicObject(retHandle);
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfNav_FitRectangleDestination_GetRectangle(System.IntPtr handle, ref Rectangle rectangle);

        /// <summary>
        /// The rectangle is marshalled as an In ref, so the native side reads the caller's copy and
        /// nothing is written back to it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfNav_FitRectangleDestination_Create(System.IntPtr targetDocument, System.IntPtr page, [System.Runtime.InteropServices.In]ref Rectangle rectangle);
        #endregion
    }
}
