/*
 * Builds the account extract edition as a PDF body, a CSV file, or both, from a generic edition
 * request. After the request is checked, normalised and validated, the GenerateCsv and GeneratePdf
 * flags choose the path. The CSV-only path is taken just when CSV is requested without PDF; every
 * other combination, including neither flag, goes through the PDF path. The PDF path reads lines
 * using the parameters' lettering mode and the exercise N start, applies the extract rules and
 * fills HTML placeholders. The CSV data is loaded by its own query with its own working parameters
 * and lettering rule. Both paths work on copies of the parameters, so the caller's object is
 * changed only by Normaliser.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.ExtraitCompte;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.ExtraitCompte;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs
{
	/// <summary>
	/// Constructeur de l'édition ExtraitCompte.
	///
	/// - accepte EditionRequestBase en entrée
	/// - cast interne vers EditionRequest&lt;ExtraitCompteParams&gt;
	/// </summary>
	internal sealed class ExtraitCompteConstructeur : IEditionConstructeur
	{
	    /// <summary>
	    /// Used whenever the request's TemplateName is null or whitespace; otherwise the trimmed
	    /// name is used.
	    /// </summary>
	    private const string TemplateParDefaut = "extrait_compte";

	    public EditionDocument Document => EditionDocument.ExtraitCompte;

		public async Task<EditionBuildResult> ConstruireAsync(
		    EditionRequestBase request,
		    CancellationToken ct)
		{
		    // The checks match the échéancier builder, but no default period is applied here:
		    // Valider runs directly on the normalised dates.
		    if (request == null)
		        throw new ArgumentNullException(nameof(request));

		    if (request.Contexte == null || request.Contexte.ConnexionDossier == null)
		        throw new ArgumentException("Contexte/ConnexionDossier manquants dans la requête d'édition.");

		    var action = request as EditionRequest<ExtraitCompteParams>;
		    if (action == null || action.Params == null)
		        throw new ArgumentException("Requête invalide : ExtraitCompteConstructeur attend EditionRequest<ExtraitCompteParams>.");

		    var p = action.Params;
		    p.Normaliser();
		    p.Valider();

		    bool generatePdf = request.GeneratePdf;
		    bool generateCsv = request.GenerateCsv;

		    var depot = new DepotExtraitCompteSql();

		    // If both flags are set, the PDF path is taken and CSV is added to the same result. If
		    // neither is set, a PDF-only result is produced.
		    if (generateCsv && !generatePdf)
		        return await ConstruireCsvAsync(action, p, depot, ct).ConfigureAwait(false);

		    return await ConstruirePdfAsync(action, p, depot, generateCsv, ct).ConfigureAwait(false);
		}

		private static async Task<EditionBuildResult> ConstruireCsvAsync(
		    EditionRequest<ExtraitCompteParams> request,
		    ExtraitCompteParams p,
		    DepotExtraitCompteSql depot,
		    CancellationToken ct)
		{
		    // A CSV-only result still gets a title, template and file name, but no header or table
		    // placeholders.
		    var (titre, lignes) = await ChargerDonneesCsvAsync(request, p, depot, ct).ConfigureAwait(false);

		    var res = new EditionBuildResult
		    {
		        Title = titre,
		        TemplateName = string.IsNullOrWhiteSpace(request.TemplateName) ? TemplateParDefaut : request.TemplateName.Trim(),
		        FileBaseName = p.SuffixFichier()
		    };

		    RemplirCsv(res, lignes, p);

		    return res;
		}

		private static async Task<EditionBuildResult> ConstruirePdfAsync(
		    EditionRequest<ExtraitCompteParams> request,
		    ExtraitCompteParams p,
		    DepotExtraitCompteSql depot,
		    bool alsoCsv,
		    CancellationToken ct)
		{
		    // Titre, lines and display period all come from the working copy of the parameters,
		    // not from p.
		    var (titre, lignes, periode) = await ChargerDonneesAsync(request, p, depot, ct).ConfigureAwait(false);

		    var htmlCons = new ExtraitCompteHtmlTableConstructeur();
		    string lignesHtml = htmlCons.ConstruireLignesHtml(lignes);

		    var res = new EditionBuildResult
		    {
		        Title = titre,
		        TemplateName = string.IsNullOrWhiteSpace(request.TemplateName) ? TemplateParDefaut : request.TemplateName.Trim(),
		        FileBaseName = p.SuffixFichier()
		    };

		    // Unlike the échéancier, a blank provisional text becomes "Edition provisoire" and a
		    // blank currency becomes "Euros". Societe falls back to the dossier code only when it
		    // is null.
		    EditionBuildResultPlaceholders.RemplirEnteteStandard(
		        res,
		        p.Societe ?? request.Contexte.CodeDossier,
		        titre,
		        string.IsNullOrWhiteSpace(p.EditionProvisoireTexte) ? "Edition provisoire" : p.EditionProvisoireTexte,
		        periode,
		        string.IsNullOrWhiteSpace(p.Devise) ? "Euros" : p.Devise
		    );

		    EditionBuildResultPlaceholders.RemplirContenuTableOuEtatVide(
		        res,
		        lignesHtml,
		        colspan: 7
		    );

		    // The lettering subtitle is HTML-encoded before being placed in the CHOIX_LETTRAGE
		    // body slot.
		    res.BodyPlaceholders["CHOIX_LETTRAGE"] =
		        EditionHtmlEncodeur.Html(p.SousTitreLettrage());

		    if (alsoCsv)
		    {
		        // This runs a second, separate query, so the CSV rows can differ from the PDF
		        // rows. For example, mode MouvementsN takes exercise N bounds instead of the
		        // selected dates. The CSV title is discarded and the PDF title is kept.
		        var (_, lignesCsv) = await ChargerDonneesCsvAsync(request, p, depot, ct).ConfigureAwait(false);
		        RemplirCsv(res, lignesCsv, p);
		    }

		    return res;
		}

		private static async Task<(string Titre, List<LigneEcritureDto> Lignes, string Periode)> ChargerDonneesAsync(
		    EditionRequest<ExtraitCompteParams> request,
		    ExtraitCompteParams p,
		    DepotExtraitCompteSql depot,
		    CancellationToken ct)
		{
		    // The PDF read uses the lettering mode from the parameters, whereas the CSV read
		    // derives its mode only from the Lettrage flag.
		    BRIDATOEnumEditionModeLettrage mode = p.ModeLettrage();

			(DateTime DebutN, DateTime FinN, DateTime DebutN1, DateTime FinN1) =
				SqlUtils.LireBornesExercices01(request.Contexte, ct);


			// The time part is dropped so the bounds are whole days.
			DateTime dateDebutTravail = p.DateDebut.Date;
			DateTime dateFinTravail = p.DateFin.Date;

		    var pTravail = CreerParamsTravail(p, dateDebutTravail, dateFinTravail);

			// The repository receives the start of exercise N as its pre-period date. If that
			// bound is default(DateTime), the selection start is used instead.
			DateTime dateDebutAvantPeriode = DebutN != default(DateTime)
			    ? DebutN.Date
			    : dateDebutTravail.Date;

		    List<LigneEcritureDto> lignesBrutes = await depot
		        .LireLignesEditionAsync(
		            request.Contexte,
		            pTravail,
		            dateDebutAvantPeriode,
		            mode,
		            ct
		        ).ConfigureAwait(false);

		    var metier = new BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.ExtraitCompte.ExtraitCompte();
		    List<LigneEcritureDto> lignesReglees = metier.Appliquer(lignesBrutes);

		    // The label is taken from the processed lines first. The repository is queried by
		    // account code only if no line carries a non-blank label.
		    string libelleCompte = ExtrairePremierLibelleCompteEdite(lignesReglees);

		    if (string.IsNullOrWhiteSpace(libelleCompte))
		    {
		        libelleCompte = await depot
		            .LirePremierLibelleCompteAsync(request.Contexte, pTravail.CodeCompte, ct)
		            .ConfigureAwait(false);
		    }

		    string titre = pTravail.Titre(libelleCompte);
		    // A throwaway parameters object holding just the two dates is used to reuse
		    // FormatPeriodeFr for the display text.
		    string periode = ConstruirePeriodeAffichage(dateDebutTravail, dateFinTravail);

		    return (titre, lignesReglees, periode);
		}

		private static string ExtrairePremierLibelleCompteEdite(List<LigneEcritureDto> lignes)
		{
		    // Returns an empty string for a null or empty list, or when no line has a label. Null
		    // entries are skipped, and the first label found is trimmed.
		    if (lignes == null || lignes.Count == 0)
		        return string.Empty;

		    for (int i = 0; i < lignes.Count; i++)
		    {
		        LigneEcritureDto ligne = lignes[i];
		        if (ligne == null)
		            continue;

		        if (!string.IsNullOrWhiteSpace(ligne.LibelleCompte))
		            return ligne.LibelleCompte.Trim();
		    }

		    return string.Empty;
		}

		private static void RemplirCsv(
		    EditionBuildResult res,
		    List<LigneEcritureDto> lignes,
		    ExtraitCompteParams p)
		{
		    // A null result is ignored without error.
		    if (res == null) return;

		    // The file name is the parameters' suffix plus ".csv", sent with content type
		    // text/csv.
		    byte[] bytes = ExtraitCompteCsvWriter.BuildCsvBytes(lignes, p);

		    res.SetCsv(
		        bytes,
		        p.SuffixFichier() + ".csv",
		        "text/csv"
		    );
		}

        /// <summary>
        /// Charge/calcule uniquement le contenu CSV, sans dépendre des placeholders HTML.
        /// </summary>
        private static async Task<(string Titre, List<LigneEcritureDto> Lignes)> ChargerDonneesCsvAsync(
		    EditionRequest<ExtraitCompteParams> request,
		    ExtraitCompteParams p,
		    DepotExtraitCompteSql depot,
		    CancellationToken ct)
		{
		    // The tuple holds (DebutN, FinN, DebutN1, FinN1), as named in the parameter of
		    // CreerParamsTravailDepuisModeCsvMetier.
		    var ex = SqlUtils.LireBornesExercices01(request.Contexte, ct);
		    ExtraitCompteParams pTravail;

		    // DateLibre and Encours keep the selected dates. Any other mode builds its dates from
		    // the exercise bounds and throws if the needed bounds are missing.
		    if (p.ModeCsvMetier != BRIDATOEnumExtraitCompteModeCsvMetier.DateLibre
		        && p.ModeCsvMetier != BRIDATOEnumExtraitCompteModeCsvMetier.Encours)
		    {
		        pTravail = CreerParamsTravailDepuisModeCsvMetier(p, ex);
		    }
			else
			{
				DateTime dateDebutTravail = p.DateDebut.Date;
				DateTime dateFinTravail = p.DateFin.Date;
				pTravail = CreerParamsTravail(p, dateDebutTravail, dateFinTravail);
			}

			// The reference exercise start is looked up from the end date first, then from the
			// start date. DateTime.MinValue means no match.
			DateTime dateFinReference = pTravail.DateFin.Date;
			DateTime debutExerciceN = EditionExercicesResolver.DeterminerDebutExerciceReference(dateFinReference, ex);

			if (debutExerciceN == DateTime.MinValue)
			{
				debutExerciceN = EditionExercicesResolver.DeterminerDebutExerciceReference(
				    pTravail.DateDebut.Date,
				    ex);
			}

			if (debutExerciceN == DateTime.MinValue)
			{
				// Si aucune borne d'exercice ne contient la période demandée,
				// on repart du début de l'exercice N, à défaut du début de la sélection.
				DateTime debutFallback =
				    ex.Item1 != default(DateTime)
				        ? ex.Item1.Date
				        : pTravail.DateDebut.Date;

				debutExerciceN = debutFallback;
			}

		    // Here the label comes from the repository first. The first line's label is only a
		    // fallback, taken untrimmed from lignes[0].
		    string libelleCompte = await depot
		        .LirePremierLibelleCompteAsync(request.Contexte, pTravail.CodeCompte, ct)
		        .ConfigureAwait(false);

		    // This is computed from the working parameters, which copy Lettrage from the request.
		    BRIDATOEnumEditionModeLettrage modeLettrageCsv = DeterminerModeLettrageCsv(pTravail);

		    List<LigneEcritureDto> lignes = await depot
		        .LireLignesCsvParDateAsync(
		            request.Contexte,
		            pTravail,
		            debutExerciceN,
		            modeLettrageCsv,
		            ct
		        ).ConfigureAwait(false);

		    // A null read becomes an empty list so that the Count check below and the CSV writer
		    // receive a list.
		    lignes = lignes ?? new List<LigneEcritureDto>();

			if (string.IsNullOrWhiteSpace(libelleCompte) && lignes.Count > 0)
		    {
		        libelleCompte = lignes[0].LibelleCompte;
		    }

		    string titre = pTravail.Titre(libelleCompte);

		    return (titre, lignes);
		}

		private static BRIDATOEnumEditionModeLettrage DeterminerModeLettrageCsv(ExtraitCompteParams p)
		{
		    // A null parameters object and Lettrage true both give lettered plus non-lettered
		    // lines. Lettrage false keeps only non-lettered lines.
		    if (p == null)
		        return BRIDATOEnumEditionModeLettrage.LettreEtNonLettre;

			if (!p.Lettrage)
				return BRIDATOEnumEditionModeLettrage.NonLettreSeulement;

			return BRIDATOEnumEditionModeLettrage.LettreEtNonLettre;
		}

		private static ExtraitCompteParams CreerParamsTravailDepuisModeCsvMetier(
		    ExtraitCompteParams source,
		    (DateTime DebutN, DateTime FinN, DateTime DebutN1, DateTime FinN1) ex
		)
		{
		    if (source == null)
		        throw new ArgumentNullException(nameof(source));

		    // A fresh object is built with ExerciceCourantComplet forced to false; only the listed
		    // fields are copied from the source.
		    var p = new ExtraitCompteParams
		    {
		        CodeCompte = source.CodeCompte,
		        Lettrage = source.Lettrage,
		        Report = source.Report,
		        ExerciceCourantComplet = false,
		        Societe = source.Societe,
			    Devise = source.Devise,
			    EditionProvisoireTexte = source.EditionProvisoireTexte,
			    ModeCsvMetier = source.ModeCsvMetier
		    };

		    switch (source.ModeCsvMetier)
		    {
		        case BRIDATOEnumExtraitCompteModeCsvMetier.MouvementsNM1:
		        {
		            // A bound left at default(DateTime) makes the CSV build throw
		            // InvalidOperationException, which propagates out of ConstruireAsync.
		            if (ex.DebutN1 == default(DateTime) || ex.FinN1 == default(DateTime))
		                throw new InvalidOperationException("Bornes N-1 indisponibles pour ExtraitCompte CSV mode MouvementsNM1.");

		            p.DateDebut = ex.DebutN1.Date;
		            p.DateFin = ex.FinN1.Date;
		            break;
		        }

		        case BRIDATOEnumExtraitCompteModeCsvMetier.MouvementsN:
		        {
		            if (ex.DebutN == default(DateTime) || ex.FinN == default(DateTime))
		                throw new InvalidOperationException("Bornes N indisponibles pour ExtraitCompte CSV mode MouvementsN.");

		            p.DateDebut = ex.DebutN.Date;
		            p.DateFin = ex.FinN.Date;
		            break;
		        }

		        // This mode must be handled before this method is reached; it throws if it reaches
		        // here. The caller only comes here for modes other than DateLibre and Encours.
		        case BRIDATOEnumExtraitCompteModeCsvMetier.Encours:
		            throw new NotImplementedException(
		                "Le mode Encours ne passe pas par cette fonction pour coller au code historique.");

		        // The caller sends DateLibre elsewhere, so in practice this branch only receives
		        // enum values not listed above, and they keep the selected dates.
		        case BRIDATOEnumExtraitCompteModeCsvMetier.DateLibre:
		        default:
		            p.DateDebut = source.DateDebut.Date;
		            p.DateFin = source.DateFin.Date;
		            break;
		    }

		    return p;
		}

		private static ExtraitCompteParams CreerParamsTravail(
		    ExtraitCompteParams source,
		    DateTime dateDebut,
		    DateTime dateFin)
		{
		    // Unlike the mode-based builder, this copies ExerciceCourantComplet from the source
		    // and takes the dates passed in, truncated to the day.
		    return new ExtraitCompteParams
		    {
		        CodeCompte = source.CodeCompte,
		        Lettrage = source.Lettrage,
		        Report = source.Report,
		        ExerciceCourantComplet = source.ExerciceCourantComplet,
			    ModeCsvMetier = source.ModeCsvMetier,
			    DateDebut = dateDebut.Date,
		        DateFin = dateFin.Date,
		        Societe = source.Societe,
		        Devise = source.Devise,
		        EditionProvisoireTexte = source.EditionProvisoireTexte
		    };
		}

		private static string ConstruirePeriodeAffichage(DateTime dateDebut, DateTime dateFin)
		{
		    var pTmp = new ExtraitCompteParams
		    {
		        DateDebut = dateDebut.Date,
		        DateFin = dateFin.Date
		    };

		    return pTmp.FormatPeriodeFr();
		}
	}
}
