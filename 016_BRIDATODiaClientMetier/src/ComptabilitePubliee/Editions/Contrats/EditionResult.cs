/*
 * Carries the final output of an edition: title, template name, CSV bytes with their file name and
 * MIME type, and PDF bytes.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats
{
    public sealed class EditionResult
    {
        public string TemplateName { get; set; }
        public string Title { get; set; }

        // --- Données CSV ---
        public byte[] CsvBytes { get; set; }
        public string CsvFileName { get; set; }
        public string CsvMimeType { get; set; }

        // --- Données PDF ---
        public byte[] PdfBytes { get; set; }

        /// <summary>
        /// Both a null array and a zero-length array count as absent output.
        /// </summary>
        public bool HasCsv => CsvBytes != null && CsvBytes.Length > 0;
        public bool HasPdf => PdfBytes != null && PdfBytes.Length > 0;

        public EditionResult()
        {
            TemplateName = string.Empty;
            Title = string.Empty;

            CsvBytes = null;
            CsvFileName = string.Empty;
            CsvMimeType = "text/csv";

            PdfBytes = null;
        }
    }
}
