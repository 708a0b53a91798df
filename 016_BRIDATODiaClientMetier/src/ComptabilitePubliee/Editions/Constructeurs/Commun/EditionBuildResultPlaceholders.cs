using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun
{
    #region EditionBuildResultPlaceholders

    /// <summary>
    /// Remplissage des placeholders de corps sur 
    /// <see cref="BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.EditionBuildResult"/>.
    /// </summary>
    internal static class EditionBuildResultPlaceholders
    {
        #region Constants

        /// <summary>
        /// Libellé d'état vide utilisé quand le constructeur ne fournit pas de message métier.
        /// </summary>
        public const string MessageEtatVideParDefaut = "Aucune donnée sur la période.";

        #endregion

        #region Public methods

        /// <summary>
        /// En-tête HTML standard (société, titre, provisoire, période, devise).
        /// </summary>
        public static void RemplirEnteteStandard(
            Contrats.EditionBuildResult res,
            string societe,
            string titre,
            string editionProvisoire,
            string periode,
            string devise)
        {
            if (res == null)
                throw new ArgumentNullException(nameof(res));

            // Each value is HTML-encoded and a null becomes an empty string; existing keys are
            // overwritten.
            res.BodyPlaceholders["SOCIETE"] = EditionHtmlEncodeur.Html(societe);
            res.BodyPlaceholders["TITRE"] = EditionHtmlEncodeur.Html(titre);
            res.BodyPlaceholders["EDITION_PROVISOIRE"] = EditionHtmlEncodeur.Html(editionProvisoire);
            res.BodyPlaceholders["PERIODE"] = EditionHtmlEncodeur.Html(periode);
            res.BodyPlaceholders["DEVISE"] = EditionHtmlEncodeur.Html(devise);
        }

        /// <summary>
        /// Contenu tabulaire ou ligne "Aucune donnée" selon que <paramref name="htmlRows"/> est renseigné.
        /// </summary>
        public static void RemplirContenuTableOuEtatVide(
            Contrats.EditionBuildResult res,
            string htmlRows,
            int colspan,
            string messageEtatVide = null)
        {
            if (res == null)
                throw new ArgumentNullException(nameof(res));

            string rows = htmlRows ?? string.Empty;
            // Rows made only of whitespace count as empty, so exactly one of the two placeholders
            // holds content.
            bool rempli = !string.IsNullOrWhiteSpace(rows);
            res.BodyPlaceholders["CONTENT_HTML"] = rempli ? rows : "";
            res.BodyPlaceholders["EMPTY_STATE_HTML"] = rempli
                ? ""
                : new EditionTableHtmlBuilder(4096)
                    .AddEmptyStateRow(colspan, messageEtatVide ?? MessageEtatVideParDefaut)
                    .ToString();
        }

        #endregion
    }

    #endregion
}
