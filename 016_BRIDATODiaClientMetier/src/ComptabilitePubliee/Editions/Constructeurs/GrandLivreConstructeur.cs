/*
 * Builds the ledger edition. It checks and normalises the request parameters, then resolves the
 * account range and the start of the reference fiscal year. It gathers entry lines from the
 * repository in a fixed order: carried-forward balances first, then detail lines, then, for a
 * general ledger, monthly 40/41 centralisations. The ledger rules process these lines, the
 * fabrique turns them into a print model and the HTML table builder renders its rows. The result
 * then receives the title, template name, file name, header fields and table content.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.GrandLivre;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.GrandLivre;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.GrandLivre;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs
{
    internal sealed class GrandLivreConstructeur : IEditionConstructeur
    {
        /// <summary>
        /// Identifies the edition this builder produces.
        /// </summary>
        public EditionDocument Document
        {
            get { return EditionDocument.GrandLivre; }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null request, and ArgumentException when the context,
        /// the folder connection or the typed parameters are missing. Parameters are normalised
        /// before they are validated.
        /// </summary>
        public async Task<EditionBuildResult> ConstruireAsync(EditionRequestBase request, CancellationToken ct)
        {
            if (request == null) throw new ArgumentNullException("request");
            if (request.Contexte == null || request.Contexte.ConnexionDossier == null) throw new ArgumentException("Contexte/ConnexionDossier manquants dans la requête d'édition.");

            var req = request as EditionRequest<GrandLivreParams>;
            if (req == null || req.Params == null) throw new ArgumentException("Requête invalide : GrandLivreConstructeur attend EditionRequest<GrandLivreParams>.");

            var p = req.Params;
            p.Normaliser();
            p.Valider();

            // French culture used for the period dates in the header.
            var culture = System.Globalization.CultureInfo.GetCultureInfo("fr-FR");

            EditionComptesType typeGrandLivre = p.TypeComptes;

            // Lower and upper account codes for the selected ledger type; they are also used later
            // to test whether the range covers 40 and 41.
            var (cptDeb, cptFin) = EditionBornesComptesResolver.Resoudre(p, p.TypeComptes);
            // Every lettering mode other than NonLettreSeulement is folded into LettreEtNonLettre,
            // so the repository and the ledger rules only ever see these two modes.
            BRIDATOEnumEditionModeLettrage modeLettrage = (p.Lettrage == BRIDATOEnumEditionModeLettrage.NonLettreSeulement)
                ? BRIDATOEnumEditionModeLettrage.NonLettreSeulement
                : BRIDATOEnumEditionModeLettrage.LettreEtNonLettre;

            var depot = new DepotGrandLivreSql();

            /* Mode report:
                - "à cheval" : on reporte le solde depuis début du 1er exo
                - "par exercice" : on reporte le solde depuis début de l'exo de la période
             */
            var exos01 = SqlUtils.LireBornesExercices01(req.Contexte, ct);

            // When framing on the fiscal year (à cheval) is on and the first year's start is
            // known, that start is used. Otherwise the start is determined from DateFin, then from
            // DateDebut when the first attempt yields DateTime.MinValue.
            DateTime debutExerciceRef;
            if (SqlUtils.LireParCadrerSurExo(req.Contexte.ConnexionDossier, false) && exos01.deb1 != DateTime.MinValue) // à cheval
                debutExerciceRef = exos01.deb1.Date;
            else
            {
                debutExerciceRef = EditionExercicesResolver.DeterminerDebutExerciceReference(p.DateFin, exos01);
                if (debutExerciceRef == DateTime.MinValue)
                    debutExerciceRef = EditionExercicesResolver.DeterminerDebutExerciceReference(p.DateDebut, exos01);
            }
            // Lines accumulate here in the order they are added, so reports come before detail
            // lines.
            var lignes = new List<LigneEcritureDto>();
            var lignesDetail = await depot.LireLignesAsync(req.Contexte, typeGrandLivre, cptDeb, cptFin, p.DateDebut, p.DateFin, debutExerciceRef, modeLettrage, ct).ConfigureAwait(false);

            // Report exo précédent via lignes 01 (N-1) :
            // - DAT antérieur à la date de début de période
            if (exos01.deb1 != DateTime.MinValue && exos01.fin1 != DateTime.MinValue &&
                p.DateDebut.Date > exos01.fin1.Date &&
                lignesDetail != null && lignesDetail.Count > 0)
            {
                // The window runs from fin1 to the day before the period start. For example, fin1
                // on 31/12 and a period starting on 01/03 give 31/12 to the last day of February.
                var debutExoN1 = exos01.fin1.Date;
                var finReportN1 = p.DateDebut.Date.AddDays(-1);

                if (finReportN1 >= debutExoN1)
                {
                    // Only accounts that appear in the detail lines get carried-forward lines;
                    // blank codes are skipped and codes are compared ignoring case.
                    var comptesConcernes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    foreach (var ld in lignesDetail)
                    {
                        if (ld == null || string.IsNullOrWhiteSpace(ld.CodeCompte)) continue;
                        var cpt = ld.CodeCompte.Trim();
                        // 40/41 sont gérés par centralisation mensuelle dédiée.
                        if (string.Equals(cpt, "40", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(cpt, "41", StringComparison.OrdinalIgnoreCase))
                            continue;
                        comptesConcernes.Add(cpt);
                    }

                    // No query is made when every code was blank, 40 or 41.
                    if (comptesConcernes.Count > 0)
                    {
                        var reportsN1 = await depot.LireReportsAsync(req.Contexte, comptesConcernes, debutExoN1, finReportN1, exos01.deb1.Date, ct).ConfigureAwait(false);
                        if (reportsN1 != null && reportsN1.Count > 0)
                            lignes.AddRange(reportsN1);
                    }
                }
            }

            // Detail lines follow the reports.
            if (lignesDetail != null && lignesDetail.Count > 0)
                lignes.AddRange(lignesDetail);

            // Only a general ledger adds the 40/41 centralisations, and only for the prefixes its
            // account range covers.
            if (typeGrandLivre == EditionComptesType.General)
            {
                bool s40 = FourchetteInclutPrefixe(cptDeb, cptFin, "40");
                bool s41 = FourchetteInclutPrefixe(cptDeb, cptFin, "41");
                if (s40 || s41)
                {
                    // Début réel de période centralisé pour les comptes 40/41.
                    // Si ligne d'ouverture exo courant en 01, elle doit être prise en compte
                    // dans ce cumul de cadrage mensuel.
                    DateTime debPeriode4041 = p.DateDebut;
                    // When the period starts after the reference year start, the centralisation is
                    // read from that year start. A year starting 01/01 and a period from 01/04
                    // read from 01/01.
                    if (debutExerciceRef != DateTime.MinValue && p.DateDebut > debutExerciceRef)
                        debPeriode4041 = debutExerciceRef;

                    var ecritures4041 = await depot.LireCentralisations4041MensuellesAsync(req.Contexte, debPeriode4041, p.DateFin, debutExerciceRef, s40, s41, ct).ConfigureAwait(false);
                    if (ecritures4041 != null && ecritures4041.Count > 0)
                        lignes.AddRange(ecritures4041);
                }
            }

            var metier = new BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.GrandLivre.GrandLivre();
            // The ledger rules receive all lines together, with the folded lettering mode and the
            // options for opening entries and settled accounts.
            List<LigneEcritureDto> lignesReglees = metier.Appliquer(lignes, p.InclureANouveau, modeLettrage, p.ExclureComptesSoldes);

            // Stays null unless accounts without movement are wanted; the fabrique then treats it
            // as an empty list and sorts the accounts built from lines itself.
            List<CompteDto> pourImpression = null;

            if (p.InclureComptesSansMouvement)
            {
                pourImpression = await depot.LireComptesAsync(req.Contexte, typeGrandLivre, cptDeb, cptFin, ct).ConfigureAwait(false);
            }

            var fabrique = new GrandLivreImpressionFabrique();
            var modele = fabrique.Construire(pourImpression, lignesReglees, p.InclureComptesSansMouvement);

            var tableConstructeur = new GrandLivreHtmlTableConstructeur();
            var tableHtml = tableConstructeur.ConstruireLignesHtml(modele, p.InclureComptesSansMouvement, typeGrandLivre);

            var titre = p.Titre();

            // The template defaults to "grandlivre" when the request names none.
            var result = new EditionBuildResult { Title = titre };
            result.TemplateName = string.IsNullOrWhiteSpace(request.TemplateName) ? "grandlivre" : request.TemplateName.Trim();
            result.FileBaseName = p.SuffixFichier();

            // The header falls back to the folder code for the company, "Edition provisoire" for
            // the status text and "Euros" for the currency. The period reads "Du dd/MM/yyyy au
            // dd/MM/yyyy".
            EditionBuildResultPlaceholders.RemplirEnteteStandard(
                result,
                p.Societe ?? request.Contexte.CodeDossier,
                titre,
                string.IsNullOrWhiteSpace(p.EditionProvisoireTexte) ? "Edition provisoire" : p.EditionProvisoireTexte,
                "Du " + p.DateDebut.ToString("dd/MM/yyyy", culture) + " au " + p.DateFin.ToString("dd/MM/yyyy", culture),
                string.IsNullOrWhiteSpace(p.Devise) ? "Euros" : p.Devise);

            // Eight columns, matching the colspan used by the table rows.
            EditionBuildResultPlaceholders.RemplirContenuTableOuEtatVide(
                result,
                tableHtml,
                8);

            return result;
        }

        /// <summary>
        /// True when the range from deb to fin can hold a code starting with prefixe, comparing
        /// ordinally and ignoring case: deb must not sort after prefixe followed by 32 "Z", and fin
        /// must not sort before prefixe. For example, "401000"–"512000" covers both "40" and "41",
        /// while "411"–"419" does not cover "40" because "411" sorts after "40ZZ…". A blank bound
        /// gives false.
        /// </summary>
        private static bool FourchetteInclutPrefixe(string deb, string fin, string prefixe)
        {
            if (string.IsNullOrWhiteSpace(deb) || string.IsNullOrWhiteSpace(fin)) return false;

            string remb = prefixe + new string('Z', 32);
            int c1 = string.Compare(deb, remb, StringComparison.OrdinalIgnoreCase);
            int c2 = string.Compare(fin, prefixe, StringComparison.OrdinalIgnoreCase);
            return c1 <= 0 && c2 >= 0;
        }
    }
}
