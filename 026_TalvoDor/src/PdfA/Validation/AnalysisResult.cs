/*
 * Exposes the read-only outcome of a PDF/A analysis held in a native object: the detected and
 * recommended conformance, several yes/no findings and a font count. There is no public
 * constructor, so instances arise only from the internal constructor or CreateDynamicObject with a
 * handle that native code produced. Each getter reads one value through its own native export and
 * treats a sentinel result (0, false or -1) as a possible failure, handing it to
 * NativeBase.ThrowLastError(true).
 */
using TalvoDor.Pdf;
using System;
using TalvoDor.Internal;
using System.Runtime.InteropServices;

namespace TalvoDor.PdfA.Validation
{
    /////////////////////////////////////////////////////////////////////////
    /// <summary>Analysis Result Class.</summary>
    public class AnalysisResult : Internal.NativeObject
    {
        /// <summary>
        /// Every export takes only the result handle; the two conformance getters return raw int
        /// codes, and the boolean findings come back as plain bool returns.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int TalvoDorPdfAValidation_AnalysisResult_GetConformance(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int TalvoDorPdfAValidation_AnalysisResult_GetRecommendedConformance(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorPdfAValidation_AnalysisResult_IsConversionRecommended(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorPdfAValidation_AnalysisResult_IsConforming(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorPdfAValidation_AnalysisResult_IsSigned(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorPdfAValidation_AnalysisResult_GetHasEmbeddedFiles(IntPtr handle);

        /// <summary>
        /// Returns the font count as an int, with -1 rather than 0 as its failure value.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int TalvoDorPdfAValidation_AnalysisResult_GetFontCount(IntPtr handle);

        internal AnalysisResult(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Wraps a result handle that native code returned; no native allocation happens here.
        /// </summary>
        internal static AnalysisResult CreateDynamicObject(IntPtr handle)
        {
            return new AnalysisResult(handle);
        }

        /// <summary>Detected conformance level.</summary>
        public Conformance Conformance
        {
            get
            {
                var value = TalvoDorPdfAValidation_AnalysisResult_GetConformance(Handle);
                // A zero code may signal failure; if ThrowLastError(true) does not throw, a
                // Conformance built from 0 is returned.
                if (value == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return new Conformance(value);
            }
        }

        /// <summary>Conformance level if recommended/necessary to use.</summary>
        public Conformance RecommendedConformance
        {
            get
            {
                var value = TalvoDorPdfAValidation_AnalysisResult_GetRecommendedConformance(Handle);
                // This follows the same zero check as Conformance, but it reads a separate native
                // value that holds the level the analysis recommends.
                if (value == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return new Conformance(value);
            }
        }

        /// <summary>True if a conversion is likely to be helpful when archiving.</summary>
        public bool IsConversionRecommended
        {
            get
            {
                var value = TalvoDorPdfAValidation_AnalysisResult_IsConversionRecommended(Handle);
                // False is both a normal answer and the failure return, so the error state is
                // checked each time; when nothing is thrown, false is passed on.
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
        }

        /// <summary>True if file is conforming.</summary>
        public bool IsConforming
        {
            get
            {
                var value = TalvoDorPdfAValidation_AnalysisResult_IsConforming(Handle);
                // As with the other boolean findings, a false result first goes through
                // ThrowLastError(true) and is returned only if no exception follows.
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
        }

        /// <summary>True if file is signed.</summary>
        public bool IsSigned
        {
            get
            {
                var value = TalvoDorPdfAValidation_AnalysisResult_IsSigned(Handle);
                // The same false-means-check pattern applies: a file that is not signed still goes
                // through ThrowLastError(true) before false is returned.
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
        }

        /// <summary>True if the file has embedded files.</summary>
        public bool HasEmbeddedFiles
        {
            get
            {
                var value = TalvoDorPdfAValidation_AnalysisResult_GetHasEmbeddedFiles(Handle);
                // A false result is checked for a native error before it is returned as the
                // embedded-files answer.
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
        }

        /// <summary>Number of fonts.</summary>
        public int FontCount
        {
            get
            {
                var value = TalvoDorPdfAValidation_AnalysisResult_GetFontCount(Handle);
                // Zero is a normal count here and skips the check; only -1 triggers
                // ThrowLastError(true). For example, a file with no fonts returns 0 directly.
                if (value == -1)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
        }
    }
}
