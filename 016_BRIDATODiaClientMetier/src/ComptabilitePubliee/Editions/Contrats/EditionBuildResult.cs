/*
 * Holds what an edition build produces before rendering: title, template name, body and footer
 * placeholder values, optional CSV bytes and a base file name. The constructor gives every text
 * field a non-null default, so consumers can read them without null checks, and SetCsv fills the
 * three CSV fields in one call.
 */
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats
{
    public sealed class EditionBuildResult
    {
        public string Title { get; set; }
        public string TemplateName { get; set; }

        public Dictionary<string, string> BodyPlaceholders { get; set; }
        public Dictionary<string, string> FooterPlaceholders { get; set; }

        // CSV binaire
        public byte[] CsvBytes { get; set; }
        public string CsvFileName { get; set; }
        public string CsvMimeType { get; set; }

        // Nom de base des fichiers générés
        public string FileBaseName { get; set; }

        public EditionBuildResult()
        {
            Title = string.Empty;
            TemplateName = string.Empty;
            CsvBytes = null;
            CsvFileName = string.Empty;
            CsvMimeType = "text/csv";
            FileBaseName = "edition";

            // Keys are matched case-insensitively, so "Titre" and "TITRE" refer to the same entry.
            BodyPlaceholders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            FooterPlaceholders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        public void SetCsv(byte[] csvBytes, string csvFileName, string csvMimeType = "text/csv")
        {
            CsvBytes = csvBytes;
            CsvFileName = csvFileName ?? string.Empty;
            CsvMimeType = string.IsNullOrWhiteSpace(csvMimeType) ? "text/csv" : csvMimeType;
        }
    }
}
