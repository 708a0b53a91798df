using System;
using System.Runtime.InteropServices;

using TalvoDor.Geometry.Integer;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// Defines how a page is converted into one or more image sections.
    /// </summary>
    public class RenderPageToMaxImageSize : ImageSectionMapping
    {
        /// <summary>
        /// Size is given in pixels as a width and a height. It caps each image section, so a page
        /// that does not fit may be split into several sections.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorPdf2Image_RenderPageToMaxImageSize_GetSize(IntPtr handle, ref TalvoDor.Geometry.Integer.Size size);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorPdf2Image_RenderPageToMaxImageSize_SetSize(IntPtr handle, in TalvoDor.Geometry.Integer.Size size);

        /// <summary>
        /// Gets or sets the maximum image size of an image section. This is specified by a width
        /// and a height both expressed in pixels.
        /// </summary>
        /// <value>
        /// The maximum size
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        public TalvoDor.Geometry.Integer.Size Size
        {
            get
            {
                Geometry.Integer.Size size;
                size = default;
                // A failed read always throws. An all-default size is never returned silently on
                // error.
                if (!TalvoDorPdf2Image_RenderPageToMaxImageSize_GetSize(Handle, ref size))
                    Internal.NativeBase.ThrowLastError(false);
                return size;
            }
            set
            {
                // Rejected sizes, such as non-positive dimensions, are reported natively and
                // turned into an exception here.
                if (!TalvoDorPdf2Image_RenderPageToMaxImageSize_SetSize(Handle, in value))
                    Internal.NativeBase.ThrowLastError(false);
            }
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorPdf2Image_RenderPageToMaxImageSize_New(in TalvoDor.Geometry.Integer.Size size);

        /// <summary>
        /// Initializes a new instance of the TalvoDor.Pdf2Image.RenderPageToMaxImageSize class
        /// </summary>
        /// <param name="size">
        /// The size.
        /// </param>
        public RenderPageToMaxImageSize(TalvoDor.Geometry.Integer.Size size) : this(NewHelper(size))
        {
        }

        internal RenderPageToMaxImageSize(IntPtr handle) : base(handle) { }

        static RenderPageToMaxImageSize()
        {
            Internal.NativeBase.Init();
        }

        /// <summary>
        /// The initial size goes through the same native validation as the setter. A zero handle
        /// means it was rejected.
        /// </summary>
        private static IntPtr NewHelper(TalvoDor.Geometry.Integer.Size size)
        {
            IntPtr h = TalvoDorPdf2Image_RenderPageToMaxImageSize_New(in size);
            if (h == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError(false);
            }
            return h;
        }

        internal static new RenderPageToMaxImageSize CreateDynamicObject(IntPtr handle)
        {
            return new RenderPageToMaxImageSize(handle);
        }
    }
}
