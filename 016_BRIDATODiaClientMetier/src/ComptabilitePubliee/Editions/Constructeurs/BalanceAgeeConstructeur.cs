/*
 * Builds the aged balance edition in a fixed pipeline. The request is checked and its parameters
 * normalized, and the SQL depot then reads the movements. The business class turns the movements
 * into lines, which are rendered as an HTML table, and an EditionBuildResult is filled with title,
 * template name, file base name and placeholders. The same params object, already defaulted and
 * validated, is shared by the depot read, the line building and the placeholders. Each stage logs
 * the exception text and rethrows, and the centralised/detailed choice drives the rendering, the
 * default template and the column span.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.BalanceAgee;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.BalanceAgee;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs
{
    internal sealed class BalanceAgeeConstructeur : IEditionConstructeur
    {
        private const string DebugPrefix = "BALAGEE";

        public EditionDocument Document => EditionDocument.BalanceAgee;

        /// <summary>
        /// The document is produced only after every stage succeeds; any failure surfaces to the
        /// caller as the original exception.
        /// </summary>
        public async Task<EditionBuildResult> ConstruireAsync(EditionRequestBase request, CancellationToken ct)
        {
            // This step mutates the params before any database access (normalization, account
            // bounds, default period, validation), so the depot and business code below see
            // completed dates and bounds.
            var requete = ExigerRequeteBalanceAgee(request, ct);
            var p = requete.Params;

            var depot = new DepotBalanceAgeeSql();
            List<BalanceAgeeMouvementDto> mouvs;

            try
            {
                // ConfigureAwait(false) means the rest of the method does not resume on the
                // captured synchronization context.
                mouvs = await depot.LireMouvementsAsync(requete.Contexte, p, ct).ConfigureAwait(false);
            }
            catch(Exception exx)
            {
                BRIDATO.Log.BRIDATOLog.Log(exx.ToString());
                // The bare throw keeps the original exception and stack trace; logging only
                // records its text.
                throw;
            }

            List<BalanceAgeeLigneDto> lignes;
            try
            {
               var metier = new Metiers.BalanceAgee.BalanceAgee();
               lignes = metier.ConstruireLignes(mouvs, p);
            }
            catch (Exception exx)
            {
                BRIDATO.Log.BRIDATOLog.Log(exx.ToString());
                throw;
            }


            var modele = new BalanceAgeeModeleImpression
            {
                Lignes = lignes
            };

            // Only the Centralisee type takes the centralised rendering; every other TypeEdition
            // value is treated as detailed.
            bool centralisee = (p.TypeEdition == BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeEdition.Centralisee);
            string htmlTable;
            try
            {
                var tableBuilder = new BalanceAgeeHtmlTableConstructeur();
                htmlTable = tableBuilder.ConstruireLignesHtml(modele, centralisee);


            }
            catch (Exception exx)
            {
                BRIDATO.Log.BRIDATOLog.Log(exx.ToString());
                throw;
            }
            try
            {
                string titre = p.Titre();
                // Contexte was already checked non-null during request validation, so the empty
                // fallback only covers a null CodeDossier.
                string codeDossier = requete.Contexte?.CodeDossier ?? string.Empty;

                string templateNameDefaut = centralisee ? "balanceagee_centralisee" : "balanceagee_detaillee";
                // A non-blank requested template overrides the default and is trimmed, so "
                // maBalance " becomes "maBalance", while "" or "   " falls back to
                // balanceagee_centralisee or balanceagee_detaillee.
                string templateName = string.IsNullOrWhiteSpace(requete.TemplateName)
                    ? templateNameDefaut
                    : requete.TemplateName.Trim();

                string fileBase = p.SuffixFichier();

                var res = new EditionBuildResult
                {
                    Title = titre,
                    TemplateName = templateName,
                    FileBaseName = fileBase
                };

                RemplirPlaceholders(res, p, codeDossier, titre, htmlTable, centralisee);

                return res;
            }
            catch (Exception exx)
            {
                BRIDATO.Log.BRIDATOLog.Log(exx.ToString());
                throw;
            }
        }
        /// <summary>
        /// Checks run first (null request, missing context or connection, wrong params type), then
        /// Normaliser, account bounds and the default period. Valider comes last so it sees the
        /// defaulted dates.
        /// </summary>
        private static EditionRequest<BalanceAgeeParams> ExigerRequeteBalanceAgee(EditionRequestBase request, CancellationToken ct)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            if (request.Contexte == null || request.Contexte.ConnexionDossier == null)
            {
                throw new ArgumentException("Contexte/ConnexionDossier manquants dans la requête d'édition.");
            }
            // A request of another generic type yields a null cast here and is rejected with an
            // ArgumentException rather than an InvalidCastException.
            var req = request as EditionRequest<BalanceAgeeParams>;
            if (req == null || req.Params == null)
            {
                throw new ArgumentException("Requête invalide : BalanceAgeeConstructeur attend EditionRequest<BalanceAgeeParams>.");
            }

            var p = req.Params;
            p.Normaliser();
            Constructeurs.Commun.EditionBornesComptesResolver.Appliquer(p);
            AppliquerPeriodeParDefautSiVide(req.Contexte, p, ct);
            p.Valider();
            return req;
        }

        /// <summary>
        /// Fills DateDebut and/or DateFin only when left at default(DateTime); a null params object
        /// is ignored.
        /// </summary>
        private static void AppliquerPeriodeParDefautSiVide(ContexteEditionICompte contexte, BalanceAgeeParams p, CancellationToken ct)
        {
            if (p == null)
            {
                return;
            }
            bool debutVide = p.DateDebut == default(DateTime);
            bool finVide = p.DateFin == default(DateTime);
            // When both dates are supplied, no SQL read is made.
            if (!debutVide && !finVide)
            {
                return;
            }

            var today = DateTime.Now;
            var todayD = today.Date;

            // Bornes des exercices
            DateTime bornesMin;
            // Both SQL reads run even when only one of the two dates is missing.
            var bornes = SqlUtils.LireBornesExercices01(contexte, ct);
            bornesMin = bornes.Item1;

            var infosIComp = SqlUtils.LireInfosPublicationICompte(contexte, ct);
            var exerciceCourant = infosIComp.Item1;
            var dateFinExerciceCourant = infosIComp.Item2;

            // Début par défaut : début des exercices, sinon 01/01 de l'année courante
            DateTime defaultDebut = bornesMin != DateTime.MinValue ? bornesMin.Date : new DateTime(todayD.Year, 1, 1);

            // Fin par défaut : fin de l'exercice courant publié, sinon aujourd'hui
            DateTime defaultFin;
            // The published exercise end is used only when the exercise number is positive and its
            // end date is known. Otherwise the end is DateTime.Now, including its time of day, not
            // the truncated date.
            if (exerciceCourant > 0 && dateFinExerciceCourant != DateTime.MinValue)
            {
                defaultFin = dateFinExerciceCourant;
            }
            else
            {
                defaultFin = today;
            }

            if (debutVide) p.DateDebut = defaultDebut;
            if (finVide) p.DateFin = defaultFin;

            // Sécurité : jamais de période inversée
            if (p.DateFin < p.DateDebut) p.DateFin = p.DateDebut;
        }

        /// <summary>
        /// Fills the standard header and then the body placeholders. The company name falls back to
        /// the dossier code when Societe is null.
        /// </summary>
        private static void RemplirPlaceholders(
            EditionBuildResult res,
            BalanceAgeeParams p,
            string codeDossier,
            string titre,
            string htmlTable,
            bool centralisee)
        {
            Constructeurs.Commun.EditionBuildResultPlaceholders.RemplirEnteteStandard(
                res,
                societe: (p.Societe ?? codeDossier),
                titre: titre,
                editionProvisoire: p.EditionProvisoireTexte,
                periode: p.FormatPeriodeFr(),
                devise: p.Devise
            );

            // Only the exact category "Fournisseur" gives the debts heading; any other value gives
            // the receivables heading.
            res.BodyPlaceholders["AGE_GROUP_TITLE"] = Constructeurs.Commun.EditionHtmlEncodeur.Html(p.CategorieFiltre() == "Fournisseur" ? "Ancienneté des dettes" : "Ancienneté des créances");
            // With delays 30, 60, 90 and 120, the labels read "moins de 30 jours", "à 60 jours",
            // "à 90 jours", "à 120 jours" and "Plus de 120 jours". The fifth bucket reuses
            // DelaiC4, and every label is HTML-encoded.
            res.BodyPlaceholders["AGE_LABEL_1"] = Constructeurs.Commun.EditionHtmlEncodeur.Html("moins de " + p.DelaiC1.ToString() + " jours");
            res.BodyPlaceholders["AGE_LABEL_2"] = Constructeurs.Commun.EditionHtmlEncodeur.Html("à " + p.DelaiC2.ToString() + " jours");
            res.BodyPlaceholders["AGE_LABEL_3"] = Constructeurs.Commun.EditionHtmlEncodeur.Html("à " + p.DelaiC3.ToString() + " jours");
            res.BodyPlaceholders["AGE_LABEL_4"] = Constructeurs.Commun.EditionHtmlEncodeur.Html("à " + p.DelaiC4.ToString() + " jours");
            res.BodyPlaceholders["AGE_LABEL_5"] = Constructeurs.Commun.EditionHtmlEncodeur.Html("Plus de " + p.DelaiC4.ToString() + " jours");

            // The column span passed for the table or empty-state content is 8 in centralised mode
            // and 9 in detailed mode.
            Constructeurs.Commun.EditionBuildResultPlaceholders.RemplirContenuTableOuEtatVide(
                res,
                htmlTable,
                colspan: centralisee ? 8 : 9);
        }
    }
}
