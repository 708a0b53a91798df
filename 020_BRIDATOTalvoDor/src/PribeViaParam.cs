/*
 * Bundles conversion settings: a PDF/A conversion flag, a quality profile, and nested
 * image-resolution, colour and optimisation options.
 */
using BRIDATO.TalvoDor.Enum;

namespace BRIDATO.TalvoDor
{
    public class PribeViaParam
    {
        public bool convertirEnPdfA { get; set; }

        public BRIDATOEnumProfileOptimize profile { get; set; }

        /// <summary>
        /// No initializer, so this stays null until a caller assigns it.
        /// </summary>
        public PribeViaParamOptimize paramOptimiseDocument { get; set; }

        public class PribeViaParamOptimize
        {
            public int resolutionDpiMaxImage { get; set; }

            public BRIDATOEnumConversionCouleur conversionCouleur { get; set; }

            public bool optimisePdf { get; set; }
        }
    }
}
