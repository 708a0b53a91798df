using System;
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.ExtraitCompte
{
    #region ExtraitCompteHtmlTableConstructeur

    /// <summary>
    /// Construit le contenu HTML tabulaire de l'édition Extrait de compte à partir DTO remontés de l'existant Delphi.
    /// </summary>
    /// <remarks>
    /// HtmlBuilder centralisé
    /// Le constructeur métier appelle EditionTableHtmlBuilder dans Constructeurs/Commun.Il n’a plus besoin de connaître :
    /// l’échappement HTML ;
    /// la gestion des guillemets dans les classes ;
    /// la construction technique des lignes;
    ///
    /// Chaque constructeur d’édition reste spécialisé métier :
    /// balance âgée ;
    /// extrait de compte ;
    /// grand livre ;
    /// répertoire ;
    /// résultat ;
    /// etc.
    /// </remarks>
    internal sealed class ExtraitCompteHtmlTableConstructeur
    {
        #region Constants

        /// <summary>
        /// Must equal the number of cells in a detail row (date, piece, label, debit, lettering,
        /// credit, balance).
        /// </summary>
        private const int ColspanEdition = 7;

        #endregion

        #region Public methods

        /// <summary>
        /// Construit le corps HTML des lignes tabulaires du modèle d'impression.
        /// </summary>
        public string ConstruireLignesHtml(List<LigneEcritureDto> lignes)
        {
            // Empty input returns an empty string so the caller can show the empty-state row
            // instead.
            if (lignes == null || lignes.Count == 0)
                return string.Empty;

            EditionTableHtmlBuilder html = new EditionTableHtmlBuilder(4096);

            AjouterGap(html);

            // Null means no account opened yet; a blank code is a real group, so the first line
            // always opens a group without writing a total.
            string compte = null;
            decimal totalDebit = 0m;
            decimal totalCredit = 0m;

            for (int i = 0; i < lignes.Count; i++)
            {
                LigneEcritureDto l = lignes[i];
                if (l == null)
                    continue;

                string compteLigne = l.CodeCompte ?? string.Empty;

                // Lines must already be sorted by account; a code that comes back later starts a
                // new group with its own total.
                if (!string.Equals(compte, compteLigne, StringComparison.OrdinalIgnoreCase))
                {
                    if (compte != null)
                        AjouterTotalCompte(html, totalDebit, totalCredit);

                    compte = compteLigne;
                    totalDebit = 0m;
                    totalCredit = 0m;
                }

                totalDebit += l.Debit;
                totalCredit += l.Credit;

                AjouterLigneDetail(html, l);
            }

            // Closes the last group, which the loop never flushes.
            if (compte != null)
                AjouterTotalCompte(html, totalDebit, totalCredit);

            return html.ToString();
        }

        #endregion

        #region Static helpers

        /// <summary>
        /// Ajoute une ligne de gap visuelle entre les blocs comptables.
        /// </summary>
        private static void AjouterGap(EditionTableHtmlBuilder html)
        {
            html.AddGapRow(ColspanEdition, "row-gap");
        }

        /// <summary>
        /// Ajoute une ligne détail Extrait de compte.
        /// </summary>
        private static void AjouterLigneDetail(EditionTableHtmlBuilder html, LigneEcritureDto l)
        {
            html.BeginRow("row-detail")
                .AddCell(FormatDate(l.DateValeur), "col-date", nowrap: true)
                .AddCell(l.Piece, "col-piece", nowrap: true)

                // Colonne clippée :
                // on ne passe pas par AddCell(...) directement,
                // car AddCell encode le texte.
                .AddRawCell(ConstruireCelluleClippee(l.LibelleLigne), "col-lib")

                .AddAmountCell(l.Debit, BRIDATOEnumEditionStyleMontant.Mouvement, EditionHtmlClasses.Combiner("col-deb", "num"))
                .AddCell(l.Lettrage, EditionHtmlClasses.Combiner("col-let", "centerTxt"), nowrap: true)
                .AddAmountCell(l.Credit, BRIDATOEnumEditionStyleMontant.Mouvement, EditionHtmlClasses.Combiner("col-cre", "num"))
                .AddAmountCell(l.SoldeProgressif, BRIDATOEnumEditionStyleMontant.Total, EditionHtmlClasses.Combiner("col-sld", "num"))
                .EndRow();
        }

        /// <summary>
        /// Ajoute le total de compte.
        /// </summary>
        private static void AjouterTotalCompte(EditionTableHtmlBuilder html, decimal deb, decimal cre)
        {
            // The total balance is debit minus credit with no income inversion, unlike the CSV
            // export.
            decimal solde = deb - cre;

            html.BeginRow("row-total")
                .AddEmptyCell("tot-pad", 2)
                .AddCell("Total", "tot-label", nowrap: true)
                .AddAmountCell(deb, BRIDATOEnumEditionStyleMontant.Total, "num")
                .AddEmptyCell("centerTxt")
                .AddAmountCell(cre, BRIDATOEnumEditionStyleMontant.Total, "num")
                .AddAmountCell(solde, BRIDATOEnumEditionStyleMontant.Total, "num")
                .EndRow();
        }

        /// <summary>
        /// Construit une cellule clippée brute.
        /// </summary>
        private static string ConstruireCelluleClippee(string texte)
        {
            return "<span class='cell-clip'>"
                   + EditionHtmlEncodeur.Html(texte ?? string.Empty)
                   + "</span>";
        }

        /// <summary>
        /// Formate une date courte.
        /// </summary>
        private static string FormatDate(DateTime d)
        {
            if (d == default(DateTime))
                return string.Empty;
            return d.ToString("dd/MM/yyyy", EditionCulture.Fr);
        }

        #endregion
    }

    #endregion
}
