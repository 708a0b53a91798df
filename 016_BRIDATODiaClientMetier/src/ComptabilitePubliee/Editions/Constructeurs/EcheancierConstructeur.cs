/*
 * Builds the échéancier edition result from a generic edition request. The request is first
 * checked and cast, then its parameters are normalised, given a default period and validated. The
 * resolved account range is written back onto that same parameters object, which then drives the
 * SQL movement read and the line rules. The lines are rendered as HTML table rows, and the result
 * gets a title, template, file name and header and table placeholders. The caller's Params
 * instance is changed in place: its dates and account bounds may differ after the call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Echeancier;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.Echeancier;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.Echeancier;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs
{
	/// <summary>
	/// Constructeur de l'édition Écheancier (générique).
	///
	/// Rôle :
	/// - Prépare les bornes de comptes via EditionBornesComptesResolver
	/// - Lit les mouvements via le dépôt
	/// - Délègue la construction des lignes aux Metiers
	/// - Construit les lignes HTML (EcheancierHtmlTableConstructeur) et renseigne les placeholders
	/// </summary>
	internal sealed class EcheancierConstructeur : IEditionConstructeur
	{
		public EditionDocument Document => EditionDocument.Echeancier;

		public async Task<EditionBuildResult> ConstruireAsync(
		    EditionRequestBase request,
		    CancellationToken ct)
		{
		    // This must run first: it throws on a null, context-less or wrongly typed request, and
		    // it leaves Params normalised, dated and validated before the bounds are resolved.
		    var requete = ExigerRequeteEcheancier(request, ct);

		    var p = requete.Params;

			(string Debut, string Fin) = EditionBornesComptesResolver.Resoudre(p, p.TypeComptes);

			// The resolved bounds overwrite the request's own Params, so the repository and rules
			// below receive the resolved range through p.
			p.CompteDebut = Debut;
			p.CompteFin = Fin;


		    // A new repository and rules object are created on each build, so no state carries
		    // over between calls.
		    var depot = new DepotEcheancierSql();

		    List<EcheancierMouvementDto> mouvements = await depot
		        .LireMouvementsAsync(requete.Contexte, p, ct)
		        .ConfigureAwait(false);

		    var metier = new ReglesEcheancier();
		    List<EcheancierLigneDto> lignes = metier.ConstruireLignes(mouvements, p);

		    var model = new EcheancierModeleImpression
		    {
		        TypeComptes = p.TypeComptes,
		        Lignes = lignes
		    };

		    var htmlTableCons = new EcheancierHtmlTableConstructeur();
		    string lignesHtml = htmlTableCons.ConstruireLignesHtml(model);

		    string titre = p.Titre();
		    string templateDefaut = "echeancier_colonne";
		    // A null or whitespace-only TemplateName falls back to "echeancier_colonne"; otherwise
		    // it is trimmed, so " perso " becomes "perso".
		    string templateName = string.IsNullOrWhiteSpace(requete.TemplateName)
		        ? templateDefaut
		        : requete.TemplateName.Trim();

		    var res = new EditionBuildResult
		    {
		        Title = titre,
		        TemplateName = templateName,
		        FileBaseName = p.SuffixFichier()
		    };

		    // CodeDossier is only used when p.Societe is null; a null code becomes an empty
		    // string.
		    RemplirPlaceholders(res, p, requete.Contexte?.CodeDossier ?? string.Empty, titre, lignesHtml);

		    return res;
		}
		
		private static EditionRequest<EcheancierParams> ExigerRequeteEcheancier(EditionRequestBase request, CancellationToken ct)
		{
		    // Checks run in this order: null request (ArgumentNullException), then missing context
		    // or connection, then wrong concrete type or null Params (both ArgumentException).
		    if (request == null)
		        throw new ArgumentNullException(nameof(request));

		    if (request.Contexte == null || request.Contexte.ConnexionDossier == null)
		        throw new ArgumentException("Contexte/ConnexionDossier manquants dans la requête d'édition.");

		    var action = request as EditionRequest<EcheancierParams>;
		    if (action == null || action.Params == null)
		        throw new ArgumentException("Requête invalide : EcheancierConstructeur attend EditionRequest<EcheancierParams>.");

		    var p = action.Params;
		    // Normaliser runs before the defaults and Valider after them, so validation sees the
		    // filled-in dates.
		    p.Normaliser();

		    AppliquerPeriodeParDefautSiVide(action.Contexte, p, ct);
		    p.Valider();

		    return action;
		}

		private static void AppliquerPeriodeParDefautSiVide(
		    ContexteEditionICompte contexte,
		    EcheancierParams p,
		    CancellationToken ct)
		{
		    if (p == null)
		        return;

		    // default(DateTime) is how an unfilled date is detected. There is no separate "not
		    // set" flag.
		    bool debutNonRenseigne = p.DateDebut == default(DateTime);
		    bool finNonRenseignee = p.DateFin == default(DateTime);

		    // If both dates are set, the exercise bounds are not read from the database.
		    if (!debutNonRenseigne && !finNonRenseignee)
		        return;

		    DateTime today = DateTime.Today;

		    // Item1 is the start of exercise N. If it comes back as DateTime.MinValue, the default
		    // start is 1 January of the current year.
		    DateTime dateDebutExo1 = SqlUtils.LireBornesExercices01(contexte, ct).Item1;
		    DateTime debutDefaut = dateDebutExo1 != DateTime.MinValue
		        ? dateDebutExo1.Date
		        : new DateTime(today.Year, 1, 1);

		    DateTime finDefaut = today;

		    if (debutNonRenseigne)
		        p.DateDebut = debutDefaut;

		    if (finNonRenseignee)
		        p.DateFin = finDefaut;

		    // This clamps a reversed range. For example, with only the end given, if that end
		    // falls before the exercise start used as default start, the end is raised to that
		    // start and the period is one day.
		    if (p.DateFin < p.DateDebut)
		        p.DateFin = p.DateDebut;
		}

		private static void RemplirPlaceholders(
		    EditionBuildResult res,
		    EcheancierParams p,
		    string codeDossier,
		    string titre,
		    string htmlTable)
		{
		    // Only a null Societe falls back to the dossier code; an empty string is kept as is.
		    EditionBuildResultPlaceholders.RemplirEnteteStandard(
		        res,
		        p.Societe ?? codeDossier,
		        titre,
		        p.EditionProvisoireTexte,
		        p.FormatPeriodeFr(),
		        p.Devise
		    );

		    // The colspan is specific to this edition's table; the account extract passes 7.
		    EditionBuildResultPlaceholders.RemplirContenuTableOuEtatVide(
		        res,
		        htmlTable,
		        colspan: 9
		    );
		}
	}
}
