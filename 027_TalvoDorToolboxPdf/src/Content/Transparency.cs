/*
 * Wraps a native transparency setting that holds an alpha value and a blend mode, both read and
 * written through P/Invoke on the wrapped Handle. Getters treat BlendMode.UNKNOWN or an alpha of
 * -1.0 as a possible failure and pass it to NativeBase.ThrowLastError. Setters and the public
 * constructor report failure through a false return or a zero handle.
 */
using System;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
    public class Transparency : NativeObject
    {
        #region PINVOKE

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern BlendMode PtxPdfContent_Transparency_GetBlendMode(IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_Transparency_SetBlendMode(IntPtr handle, BlendMode blendMode);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern double PtxPdfContent_Transparency_GetAlpha(IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_Transparency_SetAlpha(IntPtr handle, double alpha);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_Transparency_New(double alpha);

        #endregion

        internal Transparency(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Ensures NativeBase.Init has run before the first native call made through this type,
        /// including the one in NewHelper.
        /// </summary>
        static Transparency()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Internal helper.
        /// </summary>
        internal static Transparency CreateDynamicObject(IntPtr handle)
        {
            return new Transparency(handle);
        }

        public BlendMode BlendMode
        {
            get
            {
                BlendMode mode = PtxPdfContent_Transparency_GetBlendMode(Handle);
                // UNKNOWN doubles as the error signal; if ThrowLastError(true) returns, UNKNOWN is
                // handed back to the caller.
                if (BlendMode.UNKNOWN == mode)
                    NativeBase.ThrowLastError(true);
                return mode;
            }
            set
            {
                if (!PtxPdfContent_Transparency_SetBlendMode(Handle, value))
                    NativeBase.ThrowLastError(false);
            }
        }

        public double Alpha
        {
            get
            {
                double value = PtxPdfContent_Transparency_GetAlpha(Handle);
                // -1.0 is the failure sentinel, so an alpha of 0.0 is returned as an ordinary
                // value.
                if (-1.0 == value)
                    NativeBase.ThrowLastError(true);
                return value;
            }
            set
            {
                // There is no range check here; any rejection of the value comes back from the
                // native setter as false.
                if (!PtxPdfContent_Transparency_SetAlpha(Handle, value))
                    NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Instantiates a new alpha opacity object.
        /// </summary>
        /// <param name="alpha">The alpha value to be used.</param>
        public Transparency(double alpha) : this(NewHelper(alpha)) { }

        /// <summary>
        /// Runs inside the constructor chain, before the wrapper is built, and a zero handle from
        /// native creation goes to ThrowLastError(false).
        /// </summary>
        private static IntPtr NewHelper(double alpha)
        {
            IntPtr handle = PtxPdfContent_Transparency_New(alpha);
            if (handle == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return handle;
        }
    }
}
