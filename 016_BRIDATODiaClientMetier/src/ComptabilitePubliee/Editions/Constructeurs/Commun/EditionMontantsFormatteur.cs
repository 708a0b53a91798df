/*
 * Formats decimal amounts for balance editions, always rounding to two decimals away from zero
 * first so that display, zero checks and export agree. Formater maps each
 * BRIDATOEnumEditionStyleMontant to a rule for blank zeros and bracketed negatives, using N2 in
 * EditionCulture.Fr. FormaterExport and FormaterCsvBrut produce ungrouped 0.00 text for files.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun
{
    internal static class EditionMontantsFormatteur
    {
        /// <summary>
        /// Null gives an empty string; any other value is formatted by the decimal overload.
        /// </summary>
        public static string Formater(decimal? v, BRIDATOEnumEditionStyleMontant style)
        {
            if (v == null)
                return string.Empty;

            return Formater(v.Value, style);
        }

        public static string Formater(decimal v, BRIDATOEnumEditionStyleMontant style)
        {
            decimal x = NormaliserPourAffichage(v);

            // For -12.345, Arr2 gives -12.35. Mouvement and Total print it as (12.35) in that
            // culture's notation, while Valeur2Dec and the AvecSigne styles keep the minus sign.
            // Styles not listed use plain N2.
            switch (style)
            {
                case BRIDATOEnumEditionStyleMontant.Valeur2Dec:
                    return x.ToString("N2", EditionCulture.Fr);

                case BRIDATOEnumEditionStyleMontant.Valeur2DecMasquerZero:
                    if (x == 0m)
                        return string.Empty;
                    return x.ToString("N2", EditionCulture.Fr);

                case BRIDATOEnumEditionStyleMontant.Mouvement:
                    if (x == 0m)
                        return string.Empty;
                    if (x < 0m)
                        return "(" + Math.Abs(x).ToString("N2", EditionCulture.Fr) + ")";
                    return x.ToString("N2", EditionCulture.Fr);

                case BRIDATOEnumEditionStyleMontant.Total:
                    if (x < 0m)
                        return "(" + Math.Abs(x).ToString("N2", EditionCulture.Fr) + ")";
                    return x.ToString("N2", EditionCulture.Fr);

                case BRIDATOEnumEditionStyleMontant.MouvementAvecSigne:
                    if (x == 0m)
                        return string.Empty;
                    return x.ToString("N2", EditionCulture.Fr);

                case BRIDATOEnumEditionStyleMontant.TotalAvecSigne:
                    return x.ToString("N2", EditionCulture.Fr);

                default:
                    return x.ToString("N2", EditionCulture.Fr);
            }
        }

        public static decimal Arr2(decimal v)
        {
            // Midpoints round away from zero: 2.345 becomes 2.35 and -2.345 becomes -2.35, whereas
            // the default banker's rounding would give 2.34.
            return Math.Round(v, 2, MidpointRounding.AwayFromZero);
        }

        public static bool EstNonZeroAffichage(decimal v)
        {
            return NormaliserPourAffichage(v) != 0m;
        }

        /// <summary>
        /// A width of 0 or less returns the text unpadded; PadLeft never cuts a text longer than
        /// the width.
        /// </summary>
        public static string FormaterExport(decimal v, int largeur)
        {
            string s = FormaterCsvBrut(v);

            if (largeur <= 0)
                return s;

            return s.PadLeft(largeur, ' ');
        }

        /// <summary>
        /// Any value that rounds to zero is returned as the literal 0m, so 0.004 and -0.004 end up
        /// as the same zero.
        /// </summary>
        private static decimal NormaliserPourAffichage(decimal v)
        {
            decimal x = Arr2(v);
            if (x == 0m)
                return 0m;
            return x;
        }

        public static string FormaterCsvBrut(decimal v)
        {
            return NormaliserPourAffichage(v).ToString("0.00", EditionCulture.Fr);
        }

        public static string FormaterCsvBrut(decimal? v)
        {
            if (v == null)
                return string.Empty;

            return FormaterCsvBrut(v.Value);
        }
    }
}
