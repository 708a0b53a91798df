/*
 * Renders an aged balance as HTML table rows in one of two layouts: centralised with 8 columns, or
 * detailed with 9 columns. ConstruireLignesHtml walks the model's lines in order and skips null
 * entries. Gap lines become a spanning gap row; every other line is dispatched on RowType to a row
 * builder for the chosen layout. Every builder appends to one shared EditionTableHtmlBuilder
 * through chained calls, and each non-gap row opens with BeginRow and closes with EndRow. Label
 * resolvers supply fallback text when Libelle is blank, and each row kind picks the
 * BRIDATOEnumEditionStyleMontant style passed with its amounts.
 */
using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.BalanceAgee
{
    internal sealed class BalanceAgeeHtmlTableConstructeur
    {
        /// <summary>
        /// Centralised column count: account code, label, balance, then five period amounts (1 + 1
        /// + 1 + 5 = 8).
        /// </summary>
        private const int ColspanCentralisee = 8;
        /// <summary>
        /// Detailed column count: date or code, label, piece, four period amounts, delay, fifth
        /// period (3 + 4 + 1 + 1 = 9).
        /// </summary>
        private const int ColspanDetaillee = 9;
        /// <summary>
        /// Maximum number of characters of a piece reference kept before it is truncated for
        /// display.
        /// </summary>
        private const int LongueurPieceVisible = 11;

        /// <summary>
        /// Returns an empty string when the model, its list or the list's contents are absent or
        /// empty. Otherwise it returns the rows of every non-null line in list order, and
        /// centralisee selects both the layout and the gap width.
        /// </summary>
        public string ConstruireLignesHtml(BalanceAgeeModeleImpression modele, bool centralisee)
        {
            if (modele == null || modele.Lignes == null || modele.Lignes.Count == 0)
            {
                return string.Empty;
            }

            EditionTableHtmlBuilder html = new EditionTableHtmlBuilder(4096);
            // Only gap rows use this width. Header rows hard-code 8 or 9 in their own AddCell
            // calls, so a layout change must update both the constant and those literals.
            int colspan = centralisee ? ColspanCentralisee : ColspanDetaillee;

            for (int i = 0; i < modele.Lignes.Count; i++)
            {
                BalanceAgeeLigneDto ligne = modele.Lignes[i];
                // A null entry adds no row and does not stop the loop.
                if (ligne == null)
                {
                    continue;
                }

                // Gap is tested before the layout branch, so both layouts share one gap row whose
                // width depends only on colspan.
                if (ligne.RowType == BRIDATOEnumEditionBalanceAgeeRowType.Gap)
                {
                    AjouterGap(html, colspan);
                }
                else if (centralisee)
                {
                    AjouterLigneCentralisee(html, ligne);
                }
                else
                {
                    AjouterLigneDetaillee(html, ligne);
                }
            }

            return html.ToString();
        }

        private static void AjouterGap(EditionTableHtmlBuilder html, int colspan)
        {
            html.AddGapRow(colspan, "row-gap");
        }

        /// <summary>
        /// This switch has no Detail case and no default, so a Detail line, or any other RowType
        /// not listed, adds nothing to a centralised table.
        /// </summary>
        private static void AjouterLigneCentralisee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            switch (ligne.RowType)
            {
                case BRIDATOEnumEditionBalanceAgeeRowType.CategorieHeader:
                    AjouterEnteteCategorieCentralisee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.RegroupHeader:
                    AjouterEnteteRegroupementCentralisee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.CompteHeader:
                    AjouterEnteteCompteCentralisee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.CompteSynthese:
                    AjouterSyntheseCompteCentralisee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.SoldeProgressif:
                    AjouterSoldeProgressifCentralisee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.TotalRegroup:
                    AjouterTotalRegroupementCentralisee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.TotalCategorie:
                    AjouterTotalCategorieCentralisee(html, ligne);
                    break;
            }
        }

        /// <summary>
        /// Detail and any RowType not matched above share the default branch, so unknown kinds
        /// render as dated detail rows.
        /// </summary>
        private static void AjouterLigneDetaillee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            switch (ligne.RowType)
            {
                case BRIDATOEnumEditionBalanceAgeeRowType.CategorieHeader:
                    AjouterEnteteCategorieDetaillee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.RegroupHeader:
                    AjouterEnteteRegroupementDetaillee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.CompteHeader:
                    AjouterEnteteCompteDetaillee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.CompteSynthese:
                    AjouterSyntheseCompteDetaillee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.SoldeProgressif:
                    AjouterSoldeProgressifDetaillee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.TotalRegroup:
                    AjouterTotalRegroupementDetaillee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.TotalCategorie:
                    AjouterTotalCategorieDetaillee(html, ligne);
                    break;

                case BRIDATOEnumEditionBalanceAgeeRowType.Detail:
                default:
                    AjouterDetailDetaille(html, ligne);
                    break;
            }
        }

        /// <summary>
        /// The category title is one cell spanning all 8 centralised columns.
        /// </summary>
        private static void AjouterEnteteCategorieCentralisee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            html.BeginRow("row-categ")
                .AddCell(ResoudreLibelleCategorie(ligne), "col-lib", 8, 1, true)
                .EndRow();
        }

        private static void AjouterEnteteRegroupementCentralisee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            html.BeginRow("row-regroup")
                .AddCell(ResoudreLibelleRegroupement(ligne), "col-lib", 8, 1, true)
                .EndRow();
        }

        /// <summary>
        /// Code and label fill the first two columns, then five empty period cells and one empty
        /// total cell complete the 8 columns.
        /// </summary>
        private static void AjouterEnteteCompteCentralisee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            html.BeginRow("row-compte")
                .AddCell(ligne.CodeCompte, "col-compte compte-code", 1, 1, true)
                .AddCell(ligne.LibelleCompte, "col-lib compte-libelle", 1, 1, true)
                .AddEmptyCells(5, "col-age")
                .AddEmptyCell("col-total")
                .EndRow();
        }

        /// <summary>
        /// Code and label are written raw here, without ResoudreLibelleSyntheseCompte. The total
        /// and the periods both use MouvementAvecSigne, whereas the detailed synthesis formats its
        /// total with TotalAvecSigne.
        /// </summary>
        private static void AjouterSyntheseCompteCentralisee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            html.BeginRow(EditionHtmlClasses.Combiner("row-synthese", "row-compte-sum"))
                .AddCell(ligne.CodeCompte, "col-compte", 1, 1, true)
                .AddCell(ligne.LibelleCompte, "col-lib", 1, 1, true)
                .AddAmountCell(ligne.Total, BRIDATOEnumEditionStyleMontant.MouvementAvecSigne, "col-solde num");
            AjouterPeriodesCentralisees(html, ligne, BRIDATOEnumEditionStyleMontant.MouvementAvecSigne)
                .EndRow();
        }

        /// <summary>
        /// The running balance formats its total with TotalAvecSigne and its period amounts with
        /// MouvementAvecSigne.
        /// </summary>
        private static void AjouterSoldeProgressifCentralisee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            AjouterLigneLibelleeCentralisee(
                html,
                "row-progressif",
                ResoudreLibelleSoldeProgressif(ligne),
                ligne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne,
                BRIDATOEnumEditionStyleMontant.MouvementAvecSigne);
        }

        /// <summary>
        /// Group totals use TotalAvecSigne for both the total and the periods; the category total
        /// below does the same.
        /// </summary>
        private static void AjouterTotalRegroupementCentralisee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            AjouterLigneLibelleeCentralisee(
                html,
                EditionHtmlClasses.Combiner("row-total", "row-total-regroup"),
                ResoudreLibelleTotalRegroupement(ligne),
                ligne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne);
        }

        private static void AjouterTotalCategorieCentralisee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            AjouterLigneLibelleeCentralisee(
                html,
                EditionHtmlClasses.Combiner("row-total", "row-total-general"),
                ResoudreLibelleTotalCategorie(ligne),
                ligne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne);
        }

        /// <summary>
        /// Same as the centralised header, but spanning all 9 detailed columns.
        /// </summary>
        private static void AjouterEnteteCategorieDetaillee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            html.BeginRow("row-categ")
                .AddCell(ResoudreLibelleCategorie(ligne), "col-lib", 9, 1, true)
                .EndRow();
        }

        private static void AjouterEnteteRegroupementDetaillee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            html.BeginRow("row-regroup")
                .AddCell(ResoudreLibelleRegroupement(ligne), "col-lib", 9, 1, true)
                .EndRow();
        }

        /// <summary>
        /// The code sits in a col-date cell because detail rows put their date in that first
        /// column. The seven empty cells keep the remaining columns aligned: piece, four periods,
        /// delay, fifth period.
        /// </summary>
        private static void AjouterEnteteCompteDetaillee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            html.BeginRow("row-compte")
                .AddCell(ligne.CodeCompte, "col-date compte-code", 1, 1, true)
                .AddCell(ligne.LibelleCompte, "col-lib compte-libelle", 1, 1, true)
                .AddEmptyCell("col-piece")
                .AddEmptyCells(4, "col-age")
                .AddEmptyCell("col-delai")
                .AddEmptyCell("col-age")
                .EndRow();
        }

        /// <summary>
        /// Only detail rows show the month delay: they pass true for afficherDelai, while labelled
        /// rows pass false.
        /// </summary>
        private static void AjouterDetailDetaille(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            html.BeginRow("row-detail")
                .AddCell(FormatDate(ligne.DateLigne), "col-date", 1, 1, true)
                .AddCell(ligne.LibelleLigne, "col-lib", 1, 1, true)
                .AddCell(FormatPiece(ligne.Piece), "col-piece", 1, 1, false);
            AjouterPeriodesDetaillees(html, ligne, BRIDATOEnumEditionStyleMontant.MouvementAvecSigne, true)
                .EndRow();
        }

        /// <summary>
        /// Null, zero and negative delays all give an empty cell; for example 3 gives "3" and 0
        /// gives "".
        /// </summary>
        private static string FormaterDelai(int? delaiMois)
        {
            if (!delaiMois.HasValue || delaiMois.Value <= 0)
            {
                return string.Empty;
            }

            return delaiMois.Value.ToString();
        }

        private static void AjouterSyntheseCompteDetaillee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            AjouterLigneLibelleeDetaillee(
                html,
                EditionHtmlClasses.Combiner("row-synthese", "row-compte-sum"),
                ResoudreLibelleSyntheseCompte(ligne),
                ligne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne,
                BRIDATOEnumEditionStyleMontant.MouvementAvecSigne);
        }

        private static void AjouterSoldeProgressifDetaillee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            AjouterLigneLibelleeDetaillee(
                html,
                "row-progressif",
                ResoudreLibelleSoldeProgressif(ligne),
                ligne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne,
                BRIDATOEnumEditionStyleMontant.MouvementAvecSigne);
        }

        private static void AjouterTotalRegroupementDetaillee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            AjouterLigneLibelleeDetaillee(
                html,
                EditionHtmlClasses.Combiner("row-total", "row-total-regroup"),
                ResoudreLibelleTotalRegroupement(ligne),
                ligne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne);
        }

        private static void AjouterTotalCategorieDetaillee(EditionTableHtmlBuilder html, BalanceAgeeLigneDto ligne)
        {
            AjouterLigneLibelleeDetaillee(
                html,
                EditionHtmlClasses.Combiner("row-total", "row-total-general"),
                ResoudreLibelleTotalCategorie(ligne),
                ligne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne,
                BRIDATOEnumEditionStyleMontant.TotalAvecSigne);
        }

        /// <summary>
        /// Precedence is a non-blank Libelle, then the category code compared case-insensitively,
        /// then a generic word. For example, Libelle " " with Categorie "f" gives "Fournisseurs".
        /// </summary>
        private static string ResoudreLibelleCategorie(BalanceAgeeLigneDto ligne)
        {
            if (!string.IsNullOrWhiteSpace(ligne.Libelle))
            {
                return ligne.Libelle;
            }

            if (string.Equals(ligne.Categorie, "C", StringComparison.OrdinalIgnoreCase))
            {
                return "Clients";
            }

            if (string.Equals(ligne.Categorie, "F", StringComparison.OrdinalIgnoreCase))
            {
                return "Fournisseurs";
            }

            return "Catégorie";
        }

        /// <summary>
        /// A non-blank Libelle wins, then the raw Regroupement value, then the generic word.
        /// </summary>
        private static string ResoudreLibelleRegroupement(BalanceAgeeLigneDto ligne)
        {
            if (!string.IsNullOrWhiteSpace(ligne.Libelle))
            {
                return ligne.Libelle;
            }

            if (!string.IsNullOrWhiteSpace(ligne.Regroupement))
            {
                return ligne.Regroupement;
            }

            return "Regroupement";
        }

        /// <summary>
        /// Falls back to the account code appended to a fixed prefix, or the bare prefix when the
        /// code is blank.
        /// </summary>
        private static string ResoudreLibelleSyntheseCompte(BalanceAgeeLigneDto ligne)
        {
            if (!string.IsNullOrWhiteSpace(ligne.Libelle))
            {
                return ligne.Libelle;
            }

            if (!string.IsNullOrWhiteSpace(ligne.CodeCompte))
            {
                return "Synthèse compte " + ligne.CodeCompte;
            }

            return "Synthèse compte";
        }

        /// <summary>
        /// Without a Libelle, the text depends on Progressive: false gives "Progressif" and true
        /// gives "Solde progressif".
        /// </summary>
        private static string ResoudreLibelleSoldeProgressif(BalanceAgeeLigneDto ligne)
        {
            if (!string.IsNullOrWhiteSpace(ligne.Libelle))
            {
                return ligne.Libelle;
            }

            if (!ligne.Progressive)
            {
                return "Progressif";
            }

            return "Solde progressif";
        }

        /// <summary>
        /// Like ResoudreLibelleRegroupement, except the Regroupement value is prefixed with "Total
        /// regroupement ".
        /// </summary>
        private static string ResoudreLibelleTotalRegroupement(BalanceAgeeLigneDto ligne)
        {
            if (!string.IsNullOrWhiteSpace(ligne.Libelle))
            {
                return ligne.Libelle;
            }

            if (!string.IsNullOrWhiteSpace(ligne.Regroupement))
            {
                return "Total regroupement " + ligne.Regroupement;
            }

            return "Total regroupement";
        }

        /// <summary>
        /// Mirrors ResoudreLibelleCategorie, returning the total wording for C and F.
        /// </summary>
        private static string ResoudreLibelleTotalCategorie(BalanceAgeeLigneDto ligne)
        {
            if (!string.IsNullOrWhiteSpace(ligne.Libelle))
            {
                return ligne.Libelle;
            }

            if (string.Equals(ligne.Categorie, "C", StringComparison.OrdinalIgnoreCase))
            {
                return "Total Clients";
            }

            if (string.Equals(ligne.Categorie, "F", StringComparison.OrdinalIgnoreCase))
            {
                return "Total Fournisseurs";
            }

            return "Total catégorie";
        }

        /// <summary>
        /// Adds Periode1 to Periode5 in that order as five col-age cells in one style. It returns
        /// the builder so the caller can chain EndRow.
        /// </summary>
        private static EditionTableHtmlBuilder AjouterPeriodesCentralisees(
            EditionTableHtmlBuilder html,
            BalanceAgeeLigneDto ligne,
            BRIDATOEnumEditionStyleMontant style)
        {
            return html.AddAmountCells(
                style,
                "col-age num",
                ligne.Periode1,
                ligne.Periode2,
                ligne.Periode3,
                ligne.Periode4,
                ligne.Periode5);
        }

        /// <summary>
        /// In the detailed layout the delay column sits between Periode4 and Periode5, so Periode5
        /// is always the last column. When afficherDelai is false an empty delay cell still fills
        /// the slot, keeping the row at 9 columns.
        /// </summary>
        private static EditionTableHtmlBuilder AjouterPeriodesDetaillees(
            EditionTableHtmlBuilder html,
            BalanceAgeeLigneDto ligne,
            BRIDATOEnumEditionStyleMontant style,
            bool afficherDelai)
        {
            html.AddAmountCells(
                style,
                "col-age num",
                ligne.Periode1,
                ligne.Periode2,
                ligne.Periode3,
                ligne.Periode4);

            if (afficherDelai)
            {
                html.AddCell(FormaterDelai(ligne.DelaiMois), "col-delai num", 1, 1, true);
            }
            else
            {
                html.AddEmptyCell("col-delai");
            }

            return html.AddAmountCell(ligne.Periode5, style, "col-age num");
        }

        /// <summary>
        /// The label spans 2 columns, covering code and label. Adding the balance cell and five
        /// periods gives 2 + 1 + 5 = 8 columns, which matches the centralised headers.
        /// </summary>
        private static void AjouterLigneLibelleeCentralisee(
            EditionTableHtmlBuilder html,
            string rowClass,
            string libelle,
            BalanceAgeeLigneDto ligne,
            BRIDATOEnumEditionStyleMontant styleTotal,
            BRIDATOEnumEditionStyleMontant stylePeriodes)
        {
            html.BeginRow(rowClass)
                .AddCell(libelle, "label-total", 2, 1, true)
                .AddAmountCell(ligne.Total, styleTotal, "col-solde num");
            AjouterPeriodesCentralisees(html, ligne, stylePeriodes)
                .EndRow();
        }

        /// <summary>
        /// The label spans the date and label columns, so the total lands in the piece column
        /// (col-piece num). Adding four periods, the empty delay cell and Periode5 gives 2 + 1 + 4
        /// + 1 + 1 = 9 columns.
        /// </summary>
        private static void AjouterLigneLibelleeDetaillee(
            EditionTableHtmlBuilder html,
            string rowClass,
            string libelle,
            BalanceAgeeLigneDto ligne,
            BRIDATOEnumEditionStyleMontant styleTotal,
            BRIDATOEnumEditionStyleMontant stylePeriodes)
        {
            html.BeginRow(rowClass)
                .AddCell(libelle, "label-total", 2, 1, true)
                .AddAmountCell(ligne.Total, styleTotal, "col-piece num");
            AjouterPeriodesDetaillees(html, ligne, stylePeriodes, false)
                .EndRow();
        }

        /// <summary>
        /// Null and DateTime.MinValue both count as no date and render empty. The "/" in the custom
        /// format is replaced by the current culture's date separator.
        /// </summary>
        private static string FormatDate(System.DateTime? date)
        {
            if (!date.HasValue || date.Value == System.DateTime.MinValue)
            {
                return string.Empty;
            }

            return date.Value.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Truncation runs before HTML encoding, so the 11-character limit counts raw characters
        /// and never splits an encoded entity.
        /// </summary>
        private static string FormatPiece(string piece)
        {
            return EditionHtmlEncodeur.Html(
                EditionTexteTronqueur.Tronquer(piece, LongueurPieceVisible));
        }
    }
}
