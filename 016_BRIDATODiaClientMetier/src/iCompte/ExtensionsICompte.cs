using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    /// <summary>
    /// Roundings of amounts read from invoices and OCR positions.
    /// </summary>
    public static class DoubleExtension
    {
        /// <summary>
        /// Rounds to the cent, halves away from zero (12.345 gives 12.35).
        /// </summary>
        public static double ArrondiMonnetaire(this double valeur)
        {
            return Math.Round(valeur, 2, MidpointRounding.AwayFromZero);
        }

        public static double ArrondiDecimal(this double valeur, int decimales)
        {
            return Math.Round(valeur, decimales, MidpointRounding.AwayFromZero);
        }
    }

    public static class StringExtension
    {
        /// <summary>
        /// Turns a label into an account code: accents dropped, upper case, letters and digits
        /// only ("CDupont & fils" gives "CDUPONTFILS").
        /// </summary>
        public static string ToChaineCode(this string valeur)
        {
            if (string.IsNullOrEmpty(valeur))
                return valeur;

            var sb = new StringBuilder(valeur.Length);
            foreach (char c in valeur.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                    continue;
                char m = char.ToUpperInvariant(c);
                if ((m >= 'A' && m <= 'Z') || (m >= '0' && m <= '9'))
                    sb.Append(m);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Compares a category root with an account code: they match when one starts with the other
    /// ("60" matches "601000"). Prefixes have no common hash, so every string hashes alike.
    /// </summary>
    public class StringPosteEqualityComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            if (string.IsNullOrEmpty(x) || string.IsNullOrEmpty(y))
                return string.Equals(x ?? string.Empty, y ?? string.Empty);
            x = x.Trim();
            y = y.Trim();
            return x.StartsWith(y, StringComparison.OrdinalIgnoreCase) || y.StartsWith(x, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(string obj)
        {
            return 0;
        }
    }
}
