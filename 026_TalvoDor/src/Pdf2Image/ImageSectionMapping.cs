using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// Defines how a page <see cref="TalvoDor.Pdf2Image.Profiles.StreamProfile" /> is converted into an image sections (<see cref="TalvoDor.Image.Section" />).
    /// An image section is defined by many properties, such as the resolutions of the x-axis and the y-axis,
    /// the number of bits per pixel, etc.
    /// </summary>
    public abstract class ImageSectionMapping : Internal.NativeObject
    {
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorPdf2Image_ImageSectionMapping_GetType(IntPtr handle);

        internal static new ImageSectionMapping CreateDynamicObject(IntPtr handle)
        {
            // The type codes here are mapped independently of the codes used by ImageOptions.
            switch (TalvoDorPdf2Image_ImageSectionMapping_GetType(handle))
            {
                case 1: return RenderPageAsFax.CreateDynamicObject(handle);
                case 2: return RenderPageAtResolution.CreateDynamicObject(handle);
                case 3: return RenderPageToMaxImageSize.CreateDynamicObject(handle);
                // An unrecognised mapping code returns null rather than throwing.
                default: return null;
            }
        }

        internal ImageSectionMapping(IntPtr handle) : base(handle) { }
    }
}
