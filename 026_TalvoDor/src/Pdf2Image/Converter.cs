using System;
using System.IO;
using System.Runtime.InteropServices;

using TalvoDor.Image;
using TalvoDor.Pdf;
using TalvoDor.Pdf2Image.Profiles;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// A class used to convert PDF documents to images that can be stored in a stream.
    /// </summary>
    public class Converter : Internal.NativeObject
    {
        /// <summary>
        /// Each native entry point takes the native handle of this converter first. It returns a
        /// new native handle, or zero on failure, in which case the error is read back through
        /// NativeBase.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorPdf2Image_Converter_ConvertDocument(IntPtr handle, IntPtr inDoc, in Internal.NativeStreamDescriptor outStream, IntPtr profile);

        /// <summary>
        /// Converts a PDF document to a multi-page image.
        /// </summary>
        /// <param name="inDoc">
        /// The PDF document to convert.
        /// </param>
        /// <param name="outStream">
        /// The stream to write the image to. After the call, the stream must still be alive when the image is used.
        /// </param>
        /// <param name="profile">
        /// The profile to use for conversion.
        /// </param>
        /// <returns>
        /// The converted document.
        /// </returns>
        /// <exception cref="TalvoDor.Shared.PasswordException">
        /// The document is password protected.
        /// </exception>
        /// <exception cref="Exception">
        /// Invalid PDF file.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        /// <exception cref="Exception">
        /// The provided profile is invalid.
        /// </exception>
        public MultiPageDocument ConvertDocument(Pdf.Document inDoc, Stream outStream, Profile profile)
        {
            if (inDoc == null)
                throw new ArgumentNullException(nameof(inDoc));
            if (outStream == null)
                throw new ArgumentNullException(nameof(outStream));
            if (profile == null)
                throw new ArgumentNullException(nameof(profile));
            // The descriptor wraps the managed stream for the native side. The image returned
            // below keeps writing through it, so the caller must keep outStream open for as long
            // as that image is in use.
            var o_outStream = new Internal.NativeStreamDescriptor(outStream);
            // Handle comes from the base class. Per the documented exceptions, a disposed
            // converter surfaces as ObjectDisposedException rather than a null pointer.
            IntPtr h = TalvoDorPdf2Image_Converter_ConvertDocument(Handle, inDoc.Handle, o_outStream, profile.Handle);
            // A zero handle is the only failure signal. Password, invalid file and invalid profile
            // errors all arrive here and are turned into exceptions by ThrowLastError.
            if (h == IntPtr.Zero)
            {
                // The false argument asks ThrowLastError to throw in every case. The getters
                // elsewhere pass true when a zero result may be a legitimate value.
                Internal.NativeBase.ThrowLastError(false);
            }
            // The result is wrapped as a MultiPageDocument, so a whole-document conversion always
            // yields a multi-page image even for a one-page PDF.
            return MultiPageDocument.CreateDynamicObject(h);
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorPdf2Image_Converter_ConvertPage(IntPtr handle, IntPtr inDoc, in Internal.NativeStreamDescriptor outStream, IntPtr profile, int pageNumber);

        /// <summary>
        /// Converts a page from a PDF document to an image.
        /// </summary>
        /// <param name="inDoc">
        /// The PDF document to convert.
        /// </param>
        /// <param name="outStream">
        /// The stream to write the image to. After the call, the stream must still be alive when the image is used.
        /// </param>
        /// <param name="profile">
        /// The profile to use for conversion.
        /// </param>
        /// <param name="pageNumber">
        /// The page of the input document to convert.
        /// </param>
        /// <returns>
        /// The image that was created.
        /// </returns>
        /// <exception cref="TalvoDor.Shared.PasswordException">
        /// The document is password protected.
        /// </exception>
        /// <exception cref="Exception">
        /// Invalid PDF file.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// The TalvoDor instance has been disposed.
        /// </exception>
        /// <exception cref="Exception">
        /// The provided profile is invalid.
        /// </exception>
        public Image.Document ConvertPage(Pdf.Document inDoc, Stream outStream, Profile profile, int pageNumber)
        {
            if (inDoc == null)
                throw new ArgumentNullException(nameof(inDoc));
            if (outStream == null)
                throw new ArgumentNullException(nameof(outStream));
            if (profile == null)
                throw new ArgumentNullException(nameof(profile));
            var o_outStream = new Internal.NativeStreamDescriptor(outStream);
            // pageNumber is passed through unchecked. Range errors, including zero or negative
            // values, are reported by the native call as a zero handle.
            IntPtr h = TalvoDorPdf2Image_Converter_ConvertPage(Handle, inDoc.Handle, o_outStream, profile.Handle, pageNumber);
            if (h == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError(false);
            }
            // A single page is wrapped as a plain Image.Document rather than a MultiPageDocument.
            return Image.Document.CreateDynamicObject(h);
        }

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorPdf2Image_Converter_New();

        /// <summary>
        /// Initializes a new instance of the TalvoDor.Pdf2Image.Converter class
        /// </summary>
        public Converter() : this(NewHelper())
        {
        }

        internal Converter(IntPtr handle) : base(handle) { }

        /// <summary>
        /// The static constructor runs NativeBase.Init before any native entry point of this class
        /// can be reached, including the one in NewHelper.
        /// </summary>
        static Converter()
        {
            Internal.NativeBase.Init();
        }

        /// <summary>
        /// This helper lets the public constructor fail with an exception before the base class
        /// ever receives a zero handle.
        /// </summary>
        private static IntPtr NewHelper()
        {
            IntPtr h = TalvoDorPdf2Image_Converter_New();
            if (h == IntPtr.Zero)
            {
                Internal.NativeBase.ThrowLastError(false);
            }
            return h;
        }

        /// <summary>
        /// This factory is used when the native side hands back an existing converter handle.
        /// </summary>
        internal static Converter CreateDynamicObject(IntPtr handle)
        {
            return new Converter(handle);
        }
    }
}
