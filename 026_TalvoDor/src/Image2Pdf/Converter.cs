using System;
using System.IO;
using System.Runtime.InteropServices;

using TalvoDor.Image2Pdf.Profiles;
using TalvoDor.Internal;

namespace TalvoDor.Image2Pdf
{
    /// <summary>
    /// Converts images to a PDF document following a profile.
    /// </summary>
    public class Converter : NativeObject
    {
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorImage2Pdf_Converter_Convert(IntPtr handle, IntPtr image, in NativeStreamDescriptor outStream, IntPtr profile);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorImage2Pdf_Converter_ConvertMultiple(IntPtr handle, IntPtr images, in NativeStreamDescriptor outStream, IntPtr profile);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorImage2Pdf_Converter_New();

        internal Converter(IntPtr handle) : base(handle) { }

        /// <summary>
        /// This runs before the first instance is built, so the library is loaded before
        /// TalvoDorImage2Pdf_Converter_New.
        /// </summary>
        static Converter()
        {
            NativeBase.Init();
        }

        public Converter() : this(NewHelper())
        {
        }

        private static IntPtr NewHelper()
        {
            IntPtr h = TalvoDorImage2Pdf_Converter_New();
            if (h == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return h;
        }

        /// <summary>
        /// Converts one image (every page of it) to a PDF written to <paramref name="outStream"/>.
        /// </summary>
        public Pdf.Document Convert(Image.Document image, Stream outStream, Profile profile)
        {
            // The arguments are checked before any native call, so a null never reaches the
            // library as a zero handle.
            if (image == null)
                throw new ArgumentNullException(nameof(image));
            if (outStream == null)
                throw new ArgumentNullException(nameof(outStream));
            if (profile == null)
                throw new ArgumentNullException(nameof(profile));
            // A fresh descriptor wraps the output stream for this call. Its GCHandle is freed
            // through pfRelease, while closing the stream stays the caller's task.
            IntPtr h = TalvoDorImage2Pdf_Converter_Convert(Handle, image.Handle, new NativeStreamDescriptor(outStream), profile.Handle);
            if (h == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            // A zero result always throws above, so the returned document always wraps a non-zero
            // handle.
            return Pdf.Document.CreateDynamicObject(h);
        }

        /// <summary>
        /// Converts several images, one after the other, to a single PDF.
        /// </summary>
        public Pdf.Document ConvertMultiple(Image.DocumentList images, Stream outStream, Profile profile)
        {
            if (images == null)
                throw new ArgumentNullException(nameof(images));
            if (outStream == null)
                throw new ArgumentNullException(nameof(outStream));
            if (profile == null)
                throw new ArgumentNullException(nameof(profile));
            // Only the list's native handle is passed. The managed wrappers it keeps are not sent.
            IntPtr h = TalvoDorImage2Pdf_Converter_ConvertMultiple(Handle, images.Handle, new NativeStreamDescriptor(outStream), profile.Handle);
            if (h == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return Pdf.Document.CreateDynamicObject(h);
        }
    }
}
