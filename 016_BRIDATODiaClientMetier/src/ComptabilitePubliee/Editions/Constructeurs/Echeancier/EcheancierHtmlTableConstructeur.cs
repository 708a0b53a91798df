using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Echeancier
{
    #region EcheancierHtmlTableConstructeur

    /// <summary>
    /// HTML tabulaire du modèle d'impression échéancier.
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
    internal sealed class EcheancierHtmlTableConstructeur
    {
        #region Constants

        /// <summary>
        /// Four text columns plus five ageing columns; the group header and gap rows span all of
        /// them.
        /// </summary>
        private const int ColspanEditionColonne = 9;
        /// <summary>
        /// Piece is cut to 8 characters with no ellipsis.
        /// </summary>
        private const int LongueurPieceVisible = 8;
        private const int LongueurMaxLibelleVisible = 28;

        #endregion

        #region Public methods

        /// <summary>
        /// Construit le corps HTML des lignes tabulaires du modèle d'impression.
        /// </summary>
        public string ConstruireLignesHtml(EcheancierModeleImpression modele)
        {
            if (modele == null || modele.Lignes == null || modele.Lignes.Count == 0)
                return string.Empty;

            EditionTableHtmlBuilder html = new EditionTableHtmlBuilder(4096);
            int colspan = ColspanEditionColonne;

            for (int i = 0; i < modele.Lignes.Count; i++)
            {
                EcheancierLigneDto ligne = modele.Lignes[i];
                if (ligne == null)
                    continue;

                // A gap row only adds spacing and carries no data.
                if (ligne.RowType == BRIDATOEnumEditionEcheancierRowType.Gap)
                {
                    AjouterGap(html, colspan);
                    continue;
                }

                AjouterLigneVarianteColonne(html, ligne);
            }

            return html.ToString();
        }

        #endregion

        #region Static helpers

        /// <summary>
        /// Ajoute une ligne de gap visuelle.
        /// </summary>
        private static void AjouterGap(EditionTableHtmlBuilder html, int colspan)
        {
            html.AddGapRow(colspan, EditionHtmlClasses.RowGap);
        }

        /// <summary>
        /// Ajoute une ligne Échéancier selon la variante "en colonnes" Delphi.
        /// </summary>
        private static void AjouterLigneVarianteColonne(
            EditionTableHtmlBuilder html,
            EcheancierLigneDto ligne)
        {
            switch (ligne.RowType)
            {
                case BRIDATOEnumEditionEcheancierRowType.RegroupHeader:
                    AjouterEnteteRegroupementColonne(html, ligne);
                    break;

                case BRIDATOEnumEditionEcheancierRowType.CompteHeader:
                    AjouterEnteteCompteColonne(html, ligne);
                    break;

                case BRIDATOEnumEditionEcheancierRowType.TotalCompte:
                    AjouterTotalCompteColonne(html, ligne);
                    break;

                case BRIDATOEnumEditionEcheancierRowType.TotalRegroupement:
                    AjouterTotalRegroupementColonne(html, ligne);
                    break;

                case BRIDATOEnumEditionEcheancierRowType.TotalGeneral:
                    AjouterTotalGeneralColonne(html, ligne);
                    break;

                case BRIDATOEnumEditionEcheancierRowType.Detail:
                // Any row type not listed is drawn as a detail line.
                default:
                    AjouterDetailColonne(html, ligne);
                    break;
            }
        }

        #region Variante en colonnes privates

        /// <summary>
        /// En-tête de regroupement en mode Colonne.
        /// </summary>
        /// <remarks>
        /// Equivalent Delphi dans BRIDATOEditionEcheancier.pas :
        /// - UneListe = True
        /// - If Not TABLECOMPTE.EOF Then
        ///
        ///L’en-tête de groupe est séparé des lignes génériques pour permettre un rendu plus riche côté PDF :
        /// header dessiné en blanc dans une box bleu gris clair ;
        /// pas de cellule Retard/Col1..5 ;
        /// contenu encastré dans la box.
        /// </remarks>
        private static void AjouterEnteteRegroupementColonne(EditionTableHtmlBuilder html, EcheancierLigneDto ligne)
        {
            html.BeginRow("row-regroup")
                .AddCell(ligne.Libelle, "col-lib", colspan: ColspanEditionColonne, nowrap: true)
                .EndRow();
        }

        /// <summary>
        /// En-tête de compte en mode Colonne.
        /// </summary>
        /// <remarks>
        /// Equivalent Delphi dans BRIDATOEditionEcheancier.pas :
        /// - If (TypeListing = 0) And (UneListe = True) Then ...
        ///
        ///L’en-tête de compte est une ligne stylée, légèrement décalée à gauche,
        ///même taille et même couleur de texte que les totaux.
        /// </remarks>
        private static void AjouterEnteteCompteColonne(EditionTableHtmlBuilder html, EcheancierLigneDto ligne)
        {
            html.BeginRow("row-compte")
                .AddCell(ligne.CodeCompte, "col-date compte-code", nowrap: true)
                .AddEmptyCell("col-date")
                .AddEmptyCell("col-piece")
                .AddCell(FormatLibelle(ligne.LibelleCompte), "col-lib compte-libelle", nowrap: true)
                .AddEmptyCells(5, "col-age")
                .EndRow();
        }

        /// <summary>
        /// Total du compte en mode Colonne.
        /// </summary>
        private static void AjouterTotalCompteColonne(EditionTableHtmlBuilder html, EcheancierLigneDto ligne)
        {
            // The label spans 3 columns and the account code takes the fourth, which keeps the
            // five amount columns aligned.
            AjouterLigneTotalColonne(html, "row-total-compte", "Total du compte", 3, ligne.CodeCompte, ligne);
        }

        /// <summary>
        /// Total du regroupement en mode Colonne.
        /// </summary>
        private static void AjouterTotalRegroupementColonne(EditionTableHtmlBuilder html, EcheancierLigneDto ligne)
        {
            AjouterLigneTotalColonne(html, "row-total-regroup", "Total regroupement", 3, ligne.Regroupement, ligne);
        }

        /// <summary>
        /// Total général en mode Colonne.
        /// </summary>
        private static void AjouterTotalGeneralColonne(EditionTableHtmlBuilder html, EcheancierLigneDto ligne)
        {
            // With no code cell, the label spans 4 columns to keep the same alignment.
            AjouterLigneTotalColonne(html, "row-total-general", "Total général", 4, null, ligne);
        }

        /// <summary>
        /// Ajoute une ligne détail du variante Colonne.
        /// </summary>
        private static void AjouterDetailColonne(EditionTableHtmlBuilder html, EcheancierLigneDto ligne)
        {
            html.BeginRow(EditionHtmlClasses.RowDetail)
                .AddCell(FormatDate(ligne.DateEcheance), "col-date", nowrap: true)
                .AddCell(FormatDate(ligne.DateEcriture), "col-date", nowrap: true)
                .AddCell(FormatPiece(ligne.Piece), "col-piece", nowrap: false)
                .AddCell(FormatLibelle(ligne.LibelleLigne), "col-lib", nowrap: true);

            AjouterColonnesAnciennete(html, ligne, BRIDATOEnumEditionStyleMontant.MouvementAvecSigne)
                .EndRow();
        }

        /// <summary>
        /// Ajoute les cinq colonnes de montants/anciennetés.
        /// </summary>
        private static EditionTableHtmlBuilder AjouterColonnesAnciennete(
            EditionTableHtmlBuilder html,
            EcheancierLigneDto ligne,
            BRIDATOEnumEditionStyleMontant style)
        {
            return html.AddAmountCells(
                style,
                EditionHtmlClasses.Num + " col-age",
                ligne.Col1,
                ligne.Col2,
                ligne.Col3,
                ligne.Col4,
                ligne.Col5);
        }

        /// <summary>
        /// Ajoute une ligne de totaux compte/regroupement/général en mode Colonne.
        /// </summary>
        private static void AjouterLigneTotalColonne(
            EditionTableHtmlBuilder html,
            string classeSpecifique,
            string libelle,
            int colspanLibelle,
            string valeurComplementaire,
            EcheancierLigneDto ligne)
        {
            html.BeginRow(EditionHtmlClasses.Combiner(EditionHtmlClasses.RowTotal, classeSpecifique))
                .AddCell(libelle, "label-total", colspanLibelle, nowrap: true);

            if (!string.IsNullOrWhiteSpace(valeurComplementaire))
                html.AddCell(valeurComplementaire, "code-total", nowrap: true);

            AjouterColonnesAnciennete(html, ligne, BRIDATOEnumEditionStyleMontant.MouvementAvecSigne)
                .EndRow();
        }

        #endregion

        /// <summary>
        /// Formate une date courte.
        /// </summary>
        private static string FormatDate(DateTime? date)
        {
            // Null and MinValue both print as an empty cell.
            if (!date.HasValue || date.Value == DateTime.MinValue)
                return string.Empty;
            // No culture is passed, so the date separator follows the current thread culture.
            return date.Value.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Formate un libellé tronqué.
        /// </summary>
        private static string FormatLibelle(string libelle)
        {
            return EditionTexteTronqueur.TronquerAvecEllipsis(libelle, LongueurMaxLibelleVisible);
        }

        /// <summary>
        /// Formate une pièce sans ellipsis ; troncature simple à 8 caractères.
        /// </summary>
        private static string FormatPiece(string piece)
        {
            return EditionHtmlEncodeur.Html(EditionTexteTronqueur.Tronquer(piece, LongueurPieceVisible));
        }
        #endregion
    }
    #endregion

}
