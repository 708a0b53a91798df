using System;
using System.Runtime.InteropServices;

using TalvoDor.Geometry.Units;
using TalvoDor.Internal;

namespace TalvoDor.Image2Pdf
{
    /// <summary>
    /// Places an image on a page of its own size, shrunk to fit within the page margin.
    /// </summary>
    public class ShrinkToPage : ImageMapping
    {
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2Pdf_ShrinkToPage_SetPageMargin(IntPtr handle, in Margin pageMargin);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorImage2Pdf_ShrinkToPage_New();

        internal ShrinkToPage(IntPtr handle) : base(handle)
        {
        }

        static ShrinkToPage()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Sets the margin left free around the image.
        /// </summary>
        public Margin PageMargin
        {
            set
            {
                if (!TalvoDorImage2Pdf_ShrinkToPage_SetPageMargin(Handle, value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        public ShrinkToPage() : this(NewHelper())
        {
        }

        static IntPtr NewHelper()
        {
            var result = TalvoDorImage2Pdf_ShrinkToPage_New();
            if (result == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return result;
        }
    }
}
