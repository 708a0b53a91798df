/*
 * Wraps a native image-options handle in the managed subclass that matches its kind. The native
 * library reports an integer kind for the handle, and the static factory maps that kind to one of
 * six option classes.
 */
using System;
using System.Runtime.InteropServices;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// Specifies the options for an image set via
    /// <see cref="TalvoDor.Pdf2Image.Profiles.StreamProfile.ImageOptions" />.
    /// </summary>
    public abstract class ImageOptions : Internal.NativeObject
    {
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorPdf2Image_ImageOptions_GetType(IntPtr handle);

        internal static new ImageOptions CreateDynamicObject(IntPtr handle)
        {
            // For example, a handle that reports 5 is wrapped as PngImageOptions, which receives
            // that same handle.
            switch (TalvoDorPdf2Image_ImageOptions_GetType(handle))
            {
                case 1: return FaxImageOptions.CreateDynamicObject(handle);
                case 2: return TiffJpegImageOptions.CreateDynamicObject(handle);
                case 3: return TiffLzwImageOptions.CreateDynamicObject(handle);
                case 4: return TiffFlateImageOptions.CreateDynamicObject(handle);
                case 5: return PngImageOptions.CreateDynamicObject(handle);
                case 6: return JpegImageOptions.CreateDynamicObject(handle);
                // An unrecognized kind code returns null rather than throwing.
                default: return null;
            }
        }

        internal ImageOptions(IntPtr handle) : base(handle) { }
    }
}
