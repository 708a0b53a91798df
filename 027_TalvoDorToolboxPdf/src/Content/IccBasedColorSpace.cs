using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents an ICC-based color space for color conversion defined according ICC v4.3 (ISO 15076-1:2010).
    /// Version 4.4 of the ICC specification is currently not supported.
    /// </summary>
    public class IccBasedColorSpace : ColorSpace
    {
        /******************** Native functions ********************/

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_IccBasedColorSpace_Create", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_IccBasedColorSpace_Create(System.IntPtr targetDocument, in NativeStreamDescriptor profile);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_IccBasedColorSpace_Copy", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_IccBasedColorSpace_Copy(System.IntPtr targetDocument, System.IntPtr colorSpace);

        /******************** Constructor ********************/

        internal IccBasedColorSpace(System.IntPtr handle)
            : base(handle)
        {
        }

        internal static IccBasedColorSpace CreateDynamicObject(System.IntPtr handle)
        {
            return new IccBasedColorSpace(handle);
        }

        /******************** Functions ********************/

        /// <summary>
        /// Creates a new ICC-based color space using the specified ICC profile.
        /// </summary>
        /// <param name="targetDocument">The document that holds the color space.</param>
        /// <param name="profile">The ICC profile that contains color transformation information.</param>
        /// <returns>A new <see cref="IccBasedColorSpace"/> with the specified ICC profile.</returns>
        public static IccBasedColorSpace Create(Document targetDocument, System.IO.Stream profile)
        {
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));
            if (profile == null)
                throw new ArgumentNullException(nameof(profile));

            Init();
            // The managed stream is wrapped in a descriptor so the native side can read it through
            // callbacks; the profile stream must stay open for the duration of the call.
            NativeStreamDescriptor liprofile = new NativeStreamDescriptor(profile);
            var handle = PtxPdfContent_IccBasedColorSpace_Create(targetDocument.Handle, in liprofile);
            if (handle == System.IntPtr.Zero)
                ThrowLastError();
            return CreateDynamicObject(handle);
        }

        /// <summary>
        /// Performs a derived copy operation by copying all resources of the color space including the referred ICC profile to the document.
        /// </summary>
        /// <param name="targetDocument">The destination document to which the resources are copied.</param>
        /// <param name="colorSpace">The color space to copy.</param>
        public static IccBasedColorSpace Copy(Document targetDocument, IccBasedColorSpace colorSpace)
        {
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));
            if (colorSpace == null)
                throw new ArgumentNullException(nameof(colorSpace));

            Init();
            // The referred ICC profile is copied along with the color space into the target
            // document.
            var handle = PtxPdfContent_IccBasedColorSpace_Copy(targetDocument.Handle, colorSpace.Handle);
            if (handle == System.IntPtr.Zero)
                ThrowLastError();
            return CreateDynamicObject(handle);
        }
    }
}
