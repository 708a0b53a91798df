/*
 * Shortens labels to a maximum length after trimming surrounding whitespace, either by a hard cut
 * or with three trailing dots.
 */
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun
{
    internal static class EditionTexteTronqueur
    {
        public static string Tronquer(string value, int maxLength)
        {
            string s = (value ?? string.Empty).Trim();

            if (maxLength <= 0)
                return string.Empty;

            if (s.Length <= maxLength)
                return s;

            return s.Substring(0, maxLength);
        }

        /// <summary>
        /// The dots are added after the cut, so the result can reach maxLength plus 3. For example,
        /// "Compte client" with 7 cuts to "Compte ", which TrimEnd turns into "Compte...".
        /// </summary>
        public static string TronquerAvecEllipsis(string value, int maxLength)
        {
            string s = (value ?? string.Empty).Trim();

            if (maxLength <= 0)
                return string.Empty;

            if (s.Length <= maxLength)
                return s;

            return s.Substring(0, maxLength).TrimEnd() + "...";
        }
    }
}
