/*
 * Renders balance rows as HTML table rows through EditionTableHtmlBuilder, using five columns:
 * account code, label, debit, credit and N-1 balance. ConstruireLignesHtml walks the rows in
 * order. A gap becomes one blank row spanning all five columns, an account becomes one detail row,
 * and each class or global total becomes two rows: a value row and a net-balance row, tagged as
 * the start and end of a block. The net logic matches BuildCsvBytes in BalanceCsvWriter, so a
 * change to one normally needs the same change in the other to keep screen and file in step.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Balance
{
    internal sealed class BalanceHtmlTableConstructeur
    {
        /// <summary>
        /// Returns an empty string for a null model or an empty row list; null rows are skipped.
        /// </summary>
        public string ConstruireLignesHtml(BalanceModeleImpression modele)
        {
            if (modele == null || modele.Lignes == null || modele.Lignes.Count == 0)
                return string.Empty;

            var html = new EditionTableHtmlBuilder(4096);

            for (int i = 0; i < modele.Lignes.Count; i++)
            {
                var l = modele.Lignes[i];
                if (l == null) continue;

                bool isTotClasse = (l.RowType == BRIDATOEnumEditionBalanceRowType.TotalClasse);
                bool isTotGlobal = (l.RowType == BRIDATOEnumEditionBalanceRowType.TotalGlobal);

                if (l.RowType == BRIDATOEnumEditionBalanceRowType.Gap)
                {
                    html.AddGapRow(colspan: 5);
                    continue;
                }

                // row-class marks class totals and row-total marks the global total; account rows
                // get no extra class.
                string trExtra = isTotClasse ? "row-class" : isTotGlobal ? "row-total" : string.Empty;

                if (isTotClasse || isTotGlobal)
                {
                    // Both rows of a total share the total's class, combined with row-block-start
                    // and row-block-end, so styling can treat the pair as one block.
                    AjouterLigneTotalValeurs(
                        html,
                        l,
                        EditionHtmlClasses.Combiner(trExtra, "row-block-start"));

                    AjouterLigneTotalSoldeNet(
                        html,
                        l,
                        EditionHtmlClasses.Combiner(trExtra, "row-block-end"));
                }
                else
                {
                    AjouterLigneCompte(html, l, trExtra);
                }
            }

            return html.ToString();
        }

        /// <summary>
        /// Detail row: debit and credit are hidden when they round to zero, and N-1 uses Mouvement
        /// style with negatives in parentheses.
        /// </summary>
        private static void AjouterLigneCompte(EditionTableHtmlBuilder html, BalanceLigneDto ligne, string trClass)
        {
            string rowCss = EditionHtmlClasses.Combiner("row-detail", trClass);

            html
                .BeginRow(rowCss)
                .AddCell(ligne.CodeCompte, "col-compte")
                .AddCell(ligne.LibelleCompte, "col-lib");

            AjouterColonnesMontantsBalance(
                html,
                ligne.SoldeNDebiteur,
                ligne.SoldeNCrediteur,
                ligne.SoldeN1,
                BRIDATOEnumEditionStyleMontant.Valeur2DecMasquerZero,
                BRIDATOEnumEditionStyleMontant.Mouvement);

            html.EndRow();
        }

        /// <summary>
        /// Value row of a total: overrides take precedence over computed balances, the label spans
        /// the code and label columns (colspan 2), and all amounts are shown, including zero.
        /// </summary>
        private static void AjouterLigneTotalValeurs(EditionTableHtmlBuilder html, BalanceLigneDto ligne, string trClass)
        {
            decimal deb = ligne.AffDebiteurOverride ?? ligne.SoldeNDebiteur;
            decimal cre = ligne.AffCrediteurOverride ?? ligne.SoldeNCrediteur;
            decimal n1 = ligne.AffSoldeN1Override ?? ligne.SoldeN1;

            html
                .BeginRow(trClass)
                .AddCell(ligne.LibelleCompte, "col-lib", colspan: 2);

            AjouterColonnesMontantsBalance(
                html,
                deb,
                cre,
                n1,
                BRIDATOEnumEditionStyleMontant.Valeur2Dec,
                BRIDATOEnumEditionStyleMontant.Total);

            html.EndRow();
        }

        /// <summary>
        /// Net row of a total: only one of the debit and credit cells gets the absolute net. For
        /// example, debit 800 and credit 300 give 500.00 in the debit cell. A zero net is blank
        /// except for Total Clients, Total Fournisseurs and Total Cumulé, which show 0.00 in debit.
        /// </summary>
        private static void AjouterLigneTotalSoldeNet(EditionTableHtmlBuilder html, BalanceLigneDto ligne, string trClass)
        {
            decimal d = ligne.AffDebiteurOverride ?? ligne.SoldeNDebiteur;
            decimal c = ligne.AffCrediteurOverride ?? ligne.SoldeNCrediteur;

            decimal net = d - c;
            decimal netAbs = Math.Abs(net);

            bool forceSolde =
                string.Equals(ligne.LibelleCompte, "Total Clients", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(ligne.LibelleCompte, "Total Fournisseurs", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(ligne.LibelleCompte, "Total Cumulé", StringComparison.OrdinalIgnoreCase);

            string netStr = (!forceSolde && netAbs == 0m)
                ? string.Empty
                : EditionMontantsFormatteur.Formater(netAbs, BRIDATOEnumEditionStyleMontant.Valeur2Dec);

            string netDeb = string.Empty;
            string netCre = string.Empty;

            if (net > 0m)
            {
                netDeb = netStr;
            }
            else if (net < 0m)
            {
                netCre = netStr;
            }
            else if (forceSolde)
            {
                netDeb = netStr;
            }

            html
                .BeginRow(trClass)
                .AddEmptyCell("col-compte")
                .AddEmptyCell("col-lib")
                .AddCell(netDeb, "col-deb num")
                .AddCell(netCre, "col-cre num")
                .AddEmptyCell("col-n1 num")
                .EndRow();
        }

        /// <summary>
        /// Appends the three amount cells in the fixed order debit, credit, N-1, each with the num
        /// class. Debit and credit share one style and N-1 has its own.
        /// </summary>
        private static EditionTableHtmlBuilder AjouterColonnesMontantsBalance(
    EditionTableHtmlBuilder html,
    decimal deb,
    decimal cre,
    decimal n1,
    BRIDATOEnumEditionStyleMontant styleDebCre,
    BRIDATOEnumEditionStyleMontant styleN1)
        {
            return html
                .AddAmountCell(deb, styleDebCre, "col-deb num")
                .AddAmountCell(cre, styleDebCre, "col-cre num")
                .AddAmountCell(n1, styleN1, "col-n1 num");
        }
    }
}
