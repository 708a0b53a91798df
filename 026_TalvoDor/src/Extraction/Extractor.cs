using System;
using System.IO;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Extraction
{
    /// <summary>
    /// Provides text extraction capabilities. Text extraction determines the content and layout of text on a page and represents
    /// that internally as continuous strings. Formatting of glyphs like bold or italic are not handled, i.e. the output is plain text.
    /// Line breaks are determined by evaluating the vertical coordinates of glyphs. Note that the algorithm uses heuristics and can
    /// give false results, in rare cases.
    /// 
    /// The generated text is written UTF-8 encoded in the stream output. Unicode mapping must be enabled, see <see cref="TextExtractionFormat"/>.
    /// Only text fonts are supported.
    /// 
    /// Note that text extraction output might not represent the real text reading order since glyphs are sorted purely by position
    /// and not by content. Words are separated by space characters and multiple space characters may be written in between to 
    /// properly format the text.
    /// 
    /// Please note that you still need to provide a stream implementation that can write data. Passing a stream that can only 
    /// read will result in an error, even if writing is not actually needed. This restriction may be removed in the future.
    /// 
    /// There are two sorting modes, glyph sequence mode and advance width mode. In glyph sequence mode, the glyphs are sorted primarily by
    /// their vertical position and secondarily by their horizontal position. When the glyphs are sorted the algorithm splits the glyphs
    /// into lines by analyzing the vertical position of the glyphs. The lines data structure is then sorted horizontally.
    /// 
    /// In advance width mode the glyphs are sorted using the advance width text option. The advance width specifies what vertical region
    /// will be covered by the glyph. All glyphs that fall into the same advance width region will be added to to the same text line.
    /// This mode is useful, for example, for text with a large line height where the glyphs would be sorted into separate lines in
    /// glyph sequence mode. 
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Would be confusing to call the type TalvoDor.Extraction.Extractor")]
    public class Extractor : NativeObject
    {
#region NativeMethods
        /// <summary>
        /// The native call returns false on failure, and the error details are then fetched through
        /// NativeBase.ThrowLastError. The page arguments are passed as arrays so that an empty
        /// array can stand for an omitted page index.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorExtraction_Extractor_ExtractText(
         System.IntPtr handle, 
         System.IntPtr inDoc, 
         in TalvoDor.Internal.NativeStreamDescriptor outStream, 
         System.IntPtr options, 
         [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=5), In] int[] firstPage, 
         [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=6), In] int[] lastPage
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr TalvoDorExtraction_Extractor_New();
#endregion

        /// <summary>
        /// This wraps an existing native handle without creating a new one. It is used by
        /// CreateDynamicObject when the native layer hands back an instance.
        /// </summary>
        internal Extractor(System.IntPtr handle) : base(handle) { }

        /// <summary>
        /// Every native entry point on this type must run after NativeBase.Init, and the static
        /// constructor guarantees that ordering.
        /// </summary>
        static Extractor()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        internal static Extractor CreateDynamicObject(System.IntPtr handle)
        {
            return new Extractor(handle);
        }

        /// <summary>
        /// The method generates raw text from a PDF document and writes it into UTF-8 encoded output stream. The text extraction process works
        /// in three steps: 1) The text is extracted as glyphs in a specific order. 2) The glyphs are separated into lines to support formatting.
        /// 3) The glyphs are concatenated with space and tabulator characters to mimick the original layout.
        ///         
        /// Note that text extraction output might not represent the real reading order since glyphs are sorted purely by position
        /// and not by content. Words are separated by space characters and multiple space characters may be written in between to 
        /// properly format the text. You may specify parameters to influence the output, see <see cref="TextOptions"/>.
        /// 
        /// The layout has the following limitations because it is implicitly computed from absolute glyph positions rather than
        /// high level text object commands:
        /// 
        /// 1. Tabbing, newline, space and carriage return might not exactly match the original layout, depending on the given parameters in <see cref="TextOptions"/>.
        /// 2. The algorithm uses heuristics and can give false results, in rare cases.
        /// </summary>
        /// <param name="inDoc">Document pointer to PDF document from which the text is generated.</param>
        /// <param name="outStream">UTF-8 encoded output stream where the extracted text will be written.</param>
        /// <param name="options">Part of the extractor configuration, from which the text is generated.</param>
        /// <param name="firstPage">The index of the first page to extract. Index must be greater or equal to 0.
        /// Use -1 to start at the first page.</param>
        /// <param name="lastPage">The index of the last page to extract. Index must be less than the document page count.
        /// Use -1 to end at the last page.</param>
        public void ExtractText(TalvoDor.Pdf.Document inDoc, Stream outStream, TextOptions options = null, int? firstPage = null, int? lastPage = null)
        {
            // Both the document and the output stream are checked before anything reaches the
            // native code, so a null produces ArgumentNullException instead of a native error.
            if (inDoc == null)
            {
                throw new ArgumentNullException(nameof(inDoc));
            }
            if (outStream == null)
            {
                throw new ArgumentNullException(nameof(outStream));
            }
            // Null options are passed as a zero handle, which leaves the native layer to use its
            // own defaults. A null firstPage or lastPage is converted by NullableToArray for the
            // native call.
            if (!TalvoDorExtraction_Extractor_ExtractText(Handle, inDoc.Handle, new TalvoDor.Internal.NativeStreamDescriptor(outStream), options != null ? options.Handle : System.IntPtr.Zero, NullableToArray(firstPage), NullableToArray(lastPage)))
            {
                NativeBase.ThrowLastError();
            }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        public Extractor() : this(NewHelper())
        {
        }

        /// <summary>
        /// A zero handle means construction failed, and the error is raised before base(handle) can
        /// wrap an invalid pointer.
        /// </summary>
        private static System.IntPtr NewHelper()
        {
            System.IntPtr result = TalvoDorExtraction_Extractor_New();
            if (result == System.IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return result;
        }

    }
}
