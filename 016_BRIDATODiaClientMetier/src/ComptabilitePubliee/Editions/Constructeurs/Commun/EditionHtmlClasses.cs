/*
 * Holds the CSS class names shared by the HTML table builders, and joins several classes into one
 * class attribute value.
 */
using System.Text;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun
{
    #region EditionHtmlClasses

    /// <summary>
    /// Ensemble de classes CSS génériques pour les pages tabulaires HTML d'édition.
    /// </summary>
    internal static class EditionHtmlClasses
    {
        public const string RowGap = "row-gap";
        public const string RowEmpty = "row-empty";
        public const string RowDetail = "row-detail";
        public const string RowTotal = "row-total";
        public const string RowClass = "row-class";
        public const string RowClassGap = "row-class-gap";
        public const string RowAccount = "row-account";

        /// <summary>
        /// Some builders write these same values as literals, such as "row-compte", so renaming a
        /// constant does not change those rows.
        /// </summary>
        public const string RowRegroup = "row-regroup";
        public const string RowCateg = "row-categ";
        public const string RowCompte = "row-compte";
        public const string RowCompteSum = "row-compte-sum";
        public const string RowSynthese = "row-synthese";
        public const string RowProgressif = "row-progressif";
        public const string RowBlockStart = "row-block-start";
        public const string RowBlockEnd = "row-block-end";

        public const string RowTotalCompte = "row-total-compte";
        public const string RowTotalRegroup = "row-total-regroup";
        public const string RowTotalGeneral = "row-total-general";

        /// <summary>
        /// Cell-level classes; Num is joined with "col-age" for the Echeancier amount cells.
        /// </summary>
        public const string Num = "num";
        public const string CenterTxt = "centerTxt";
        public const string EmptyCell = "col-empty";

        /// <summary>
        /// Keeps each non-blank entry, trims it and joins with single spaces: ("row-total", "
        /// row-total-compte ", null) gives "row-total row-total-compte".
        /// </summary>
        public static string Combiner(params string[] classesCss)
        {
            // A null or empty array gives an empty string.
            if (classesCss == null || classesCss.Length == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < classesCss.Length; i++)
            {
                string css = classesCss[i];
                if (string.IsNullOrWhiteSpace(css))
                    continue;

                // The space goes only between kept entries, so skipped blanks leave no double,
                // leading or trailing spaces.
                if (sb.Length > 0)
                    sb.Append(' ');

                sb.Append(css.Trim());
            }

            return sb.ToString();
        }
    }

    #endregion
}
