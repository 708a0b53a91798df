/*
 * Static helpers that use no database: they map an enum value to its norm code, format the invoice
 * id, turn RTF or raw text into plain text, parse a leading integer leniently, drop trailing
 * decimal zeros and reformat a compact date for display.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.CreationFactureX
{
    /// <summary>
    /// Helpers purs sans dependance base.
    /// </summary>
    internal static class BRIDATOOutilsFactureX
    {
        public static string CodeNorme(Enum valeur)
        {
            // Reads the Description attribute on the enum field named by the value, and falls back
            // to the value's name when there is none.
            DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(valeur.GetType().GetField(valeur.ToString()), typeof(DescriptionAttribute));
            if (description != null) return description.Description;
            return valeur.ToString();
        }

        public static string Identifiant(BRIDATOEnrFacture facture)
        {
            return facture.idId.ToString(CultureInfo.InvariantCulture);
        }

        public static string ConvertirRtfEnTexte(string texte)
        {
            if (string.IsNullOrEmpty(texte)) return string.Empty;
            string valeur = texte;
            // Only text beginning with {\rtf goes through the RTF reader; plain text passes
            // through unchanged.
            if (valeur.StartsWith("{\\rtf", StringComparison.Ordinal)) valeur = BRIDATOLecteurRtfFactureX.ConvertirEnTexte(valeur);
            // Removes control characters except tab, line feed and carriage return, then trims.
            return Regex.Replace(valeur, @"[\x00-\x08\x0B\x0C\x0E-\x1F]", string.Empty).Trim();
        }

        public static long Entier(string valeur)
        {
            if (string.IsNullOrWhiteSpace(valeur)) return 0;
            // Keeps only the leading signed digits, so " 42abc" gives 42. "abc" gives an empty
            // match, which fails to parse and returns 0, as does a value that overflows long.
            Match match = Regex.Match(valeur.Trim(), @"^[-+]?\d+");
            long resultat;
            if (!long.TryParse(match.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out resultat)) return 0;
            return resultat;
        }

        /// <summary>
        /// For example, 12.500m becomes 12.5m and 3.00m becomes 3m.
        /// </summary>
        public static decimal Normaliser(decimal valeur)
        {
            // Retire les zeros de fraction non significatifs
            return valeur / 1.0000000000000000000000000000m;
        }

        public static string DateVersChaine(string date)
        {
            DateTime valeur;
            // An eight-digit year-month-day string becomes day/month/year with slashes. Any other
            // input, including null, is returned as it was given.
            if (!DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out valeur)) return date;
            return valeur.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
