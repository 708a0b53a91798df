using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// This <see cref="TalvoDor.Pdf2Image.ImageSectionMapping" /> converts a page into an image with a
    /// given horizontal and vertical resolution.
    /// </summary>
    public class RenderPageAtResolution : ImageSectionMapping
    {
        /// <summary>
        /// Resolution is a struct copied in and out by reference. Failure is signalled only by the
        /// boolean result.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorPdf2Image_RenderPageAtResolution_GetResolution(IntPtr handle, ref Geometry.Units.Resolution resolution);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorPdf2Image_RenderPageAtResolution_SetResolution(IntPtr handle, in Geometry.Units.Resolution resolution);

        /// <summary>
        /// Gets or sets the resolution.
        /// </summary>
        /// <value>
        /// The resolution.
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public TalvoDor.Geometry.Units.Resolution Resolution
        {
            get
            {
                Geometry.Units.Resolution resolution;
                resolution = default;
                // A failed read always throws, unlike the enum getters, because there is no
                // ambiguous default value here.
                if (!TalvoDorPdf2Image_RenderPageAtResolution_GetResolution(Handle, ref resolution))
                    Internal.NativeBase.ThrowLastError(false);
                return resolution;
            }
            set
            {
                // The value is passed by readonly reference. Invalid resolutions are rejected
                // natively and raised as an exception.
                if (!TalvoDorPdf2Image_RenderPageAtResolution_SetResolution(Handle, in value))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorPdf2Image_RenderPageAtResolution_New(in Geometry.Units.Resolution resolution);

        /// <summary>
        /// Initializes a new instance of the TalvoDor.Pdf2Image.RenderPageAtResolution class
        /// </summary>
        /// <param name="resolution">
        /// A resolution to initialize the object with.
        /// </param>
        public RenderPageAtResolution(TalvoDor.Geometry.Units.Resolution resolution) : this(NewHelper(resolution))
        {
        }

        internal RenderPageAtResolution(IntPtr handle) : base(handle) { }

        /// <summary>
        /// This ensures NativeBase.Init runs before NewHelper calls into the native library.
        /// </summary>
        static RenderPageAtResolution()
        {
            Internal.NativeBase.Init();
        }

        /// <summary>
        /// The resolution is validated by the native constructor. A rejected value yields a zero
        /// handle and an exception.
        /// </summary>
        private static IntPtr NewHelper(Geometry.Units.Resolution resolution)
        {
            IntPtr h = TalvoDorPdf2Image_RenderPageAtResolution_New(in resolution);
            if (h == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError(false);
            }
            return h;
        }

        internal static new RenderPageAtResolution CreateDynamicObject(IntPtr handle)
        {
            return new RenderPageAtResolution(handle);
        }
    }
}
