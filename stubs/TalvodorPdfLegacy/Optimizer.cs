// Stand-in for the legacy vendor assembly Talvodor.PdfOptimize (class Optimizer), which has no
// source here. The optimisation is done by ghostscript's pdfwrite (Debian package `ghostscript`):
// image downsampling above the thresholds, grey conversion, Flate recompression. Only the members
// PribeVia sets; those ghostscript has no switch for are kept and left without effect.
// SetLicenseKey refuses every key (no licence is made).
using System;
using System.Collections.Generic;
using System.Linq;
using Talvodor.Pdf;

namespace Talvodor.PdfOptimize
{
    public class Optimizer : IDisposable
    {
        private string fichier;

        public PDFErrorCode ErrorCode { get; private set; }

        public bool ReduceColorComplexity { get; set; }
        public bool ClipImages { get; set; }
        public bool RemoveRedundantObjects { get; set; }
        public PDFOptimizationProfile Profile { get; set; }
        public PDFStripType Strip { get; set; }
        public PDFComprAttempt ContinuousCompressions { get; set; }
        public PDFComprAttempt BitonalCompressions { get; set; }
        public PDFComprAttempt IndexedCompressions { get; set; }
        public bool ForceCompressionTypes { get; set; }
        public bool ForceRecompression { get; set; }
        public bool OptimizeResources { get; set; }
        public PDFColorConversion ColorConversion { get; set; }
        public float ColorThresholdDPI { get; set; }
        public float MonochromeThresholdDPI { get; set; }
        public float BitonalThresholdDPI { get; set; }

        public static bool SetLicenseKey(string licenseKey)
        {
            return false;
        }

        public bool Open(string fileName, string password)
        {
            var r = OutilExterne.Lance("qpdf", OutilExterne.MotDePasse(password).Concat(new[] { "--show-npages", fileName }).ToArray());
            if (r.CodeSortie == 2)
            {
                ErrorCode = PDFErrorCode.FU_FileOpenError;
                return false;
            }
            fichier = fileName;
            ErrorCode = PDFErrorCode.PDF_S_SUCCESS;
            return true;
        }

        public bool SaveAs(string fileName, string password)
        {
            var args = new List<string> { "-q", "-dNOPAUSE", "-dBATCH", "-dSAFER", "-sDEVICE=pdfwrite", "-dCompatibilityLevel=1.7" };
            if (!string.IsNullOrEmpty(password))
                args.Add("-sPDFPassword=" + password);
            Seuil(args, "Color", ColorThresholdDPI);
            Seuil(args, "Gray", MonochromeThresholdDPI);
            Seuil(args, "Mono", BitonalThresholdDPI);
            if (ColorConversion == PDFColorConversion.Monochrome)
                args.AddRange(new[] { "-sColorConversionStrategy=Gray", "-dProcessColorModel=/DeviceGray" });
            if (ForceCompressionTypes && ContinuousCompressions == PDFComprAttempt.Flate)
                args.AddRange(new[] { "-dAutoFilterColorImages=false", "-dAutoFilterGrayImages=false", "-dColorImageFilter=/FlateEncode", "-dGrayImageFilter=/FlateEncode" });
            args.Add("-sOutputFile=" + fileName);
            args.Add(fichier);
            var r = OutilExterne.Lance("gs", args.ToArray());
            if (r.CodeSortie != 0)
            {
                ErrorCode = PDFErrorCode.FU_FileCreateError;
                return false;
            }
            return true;
        }

        public bool Close()
        {
            fichier = null;
            return true;
        }

        public void Dispose()
        {
            Close();
        }

        private static void Seuil(List<string> args, string type, float dpi)
        {
            if (dpi <= 0)
                return;
            args.Add("-dDownsample" + type + "Images=true");
            args.Add("-d" + type + "ImageResolution=" + (int)dpi);
            args.Add("-d" + type + "ImageDownsampleThreshold=1.0");
        }
    }
}
