/*
 * Builds the document filing tree for a whole base or a single folder, from stored records and the
 * current user's security. recupPlanDeClassementArborescent loads the records and splits them into
 * a shared part (address id 0) and a folder-specific part, then attaches each visible record under
 * a placed parent in repeated passes until a pass adds nothing. The public entry points then count
 * documents per node and prune nodes through TraitePlanDeClassement. Some also attach documents,
 * sort labels or wrap the tree per criterion value. The security object, the cached record arrays,
 * pdcComplet, CodesGenreAFiltrer and bPDCAvecFiltre persist between calls, so pruning and document
 * placement read what the last tree build left.
 */
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion.GED.Filtre;
using BRIDATO.DiaClient.Gestion.GED;
using BRIDATO.Util;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.DiaClient.Gestion.Parametres;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Xml.Linq;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Gestion {
	/// <summary>
	/// SQLSelectEnregistrements replaces this.enregistrements on each call, and several methods
	/// read that buffer right after their own query, so a second query inside such a sequence would
	/// change what they read.
	/// </summary>
	internal class BRIDATOTableArboged : BRIDATOTable<BRIDATOEnrArboged>
	{
		/// <summary>
		/// Set to true by recupPlanDeClassementArborescent when filtrePlanDeClassement trimmed the
		/// tree. While true, both lost-document counts (in TraitePlanDeClassement and at the root
		/// in ajouteDocumentsDansPlanDeClassement) are skipped.
		/// </summary>
		bool bPDCAvecFiltre = false;
		/// <summary>
		/// Genre codes of the last tree build, read by genreOk during placement and by
		/// planDeClassementPerduOuIncorrect. A null or empty array lets every record pass.
		/// </summary>
		string[]? CodesGenreAFiltrer;
		/// <summary>
		/// Shared and folder-specific records of the last build that had records.
		/// TraitePlanDeClassement reads it in client mode, so a tree must have been built first.
		/// </summary>
		BRIDATOEnrArboged[] pdcComplet;

		#region Constructeur Destructeur
        /// <summary>
        /// A call with only a connection binds here rather than to the internal overload, because
        /// C# prefers an overload that needs no omitted optional argument.
        /// </summary>
        public BRIDATOTableArboged(BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
            
        }

        internal BRIDATOTableArboged(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
            
        }
		#endregion

		//Gets and Sets
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrArboged);
		}

		/// <summary>
		/// Casts every linked row to BRIDATOEnrCritarbo. A row of any other type makes Cast throw
		/// InvalidCastException when the array is built.
		/// </summary>
		public BRIDATOEnrCritarbo[] critarbos{
			get{
				return getArrayTableLie("critarbos").Cast<BRIDATOEnrCritarbo>().ToArray();
			}
		}

		BRIDATOEnrAdresse? _adresseEnCours;
		/// <summary>
		/// Setting a non-null address whose id differs from adrId records that id and drops the
		/// cached folder-specific records, while the shared cache is kept. Setting null leaves
		/// adrId and both caches untouched.
		/// </summary>
		public BRIDATOEnrAdresse? adresseEnCours {
			get {
				return _adresseEnCours;
			}
			set {
				if (!Object.ReferenceEquals(_adresseEnCours, value)) {
					_adresseEnCours = value;
				}
				if (!Object.ReferenceEquals(_adresseEnCours, null) && _adresseEnCours.idId != adrId) {
					adrId = _adresseEnCours.idId;
					planDeClassementSpecifiqueDossier = null;
				}
			}
		}

		#region securité
		/// <summary>
		/// Id of the last non-null address given to adresseEnCours, starting at 0.
		/// </summary>
		private long adrId = 0;
		/// <summary>
		/// Null means no restriction: every node is visible, writable and unsecured, and any parent
		/// counts as visible.
		/// </summary>
		private IACDSecuritePlanDeClassement? arbogedSecurite = null;
		/// <summary>
		/// Shared records cache. Once filled outside the "all folders" path it is not reloaded, and
		/// recupEnr may append records to it.
		/// </summary>
		private BRIDATOEnrArboged[]? planDeClassementGeneral = null;
		/// <summary>
		/// Records tied to the current folder, replaced on each build and cleared when
		/// adresseEnCours changes to another folder.
		/// </summary>
		private BRIDATOEnrArboged[]? planDeClassementSpecifiqueDossier = null;
		/// <summary>
		/// Client mode swaps labels for sLibelleClient during the build, and restricts pruning to
		/// records flagged bDiffusable or holding documents.
		/// </summary>
		bool bModeClient = false;

		/// <summary>
		/// Only drops the security object, so the next chargeSecuriteUtilisateurEnCours derives it
		/// again from the connection mode. bModeClient keeps its value until then.
		/// </summary>
		public void razSecurite()
		{
			arbogedSecurite=null;
		}
		/// <summary>
		/// Because arbogedSecurite is then non-null, chargeSecuriteUtilisateurEnCours keeps this
		/// web-user security instead of the one implied by the connection mode.
		/// </summary>
		public void chargeSecuriteUtilisateurClient(long webUserId)
		{
			BRIDATOSecuritePlanDeClassementClient spdcc=new BRIDATOSecuritePlanDeClassementClient(cnx, webUserId);
			arbogedSecurite = spdcc;
			bModeClient = true;
		}

		/// <summary>
		/// Picks the security object lazily from the connection mode and does nothing while one is
		/// already set.
		/// </summary>
		private void chargeSecuriteUtilisateurEnCours()
		{
			if (arbogedSecurite == null)
			{
				IACDConnexionDia iCnx = (IACDConnexionDia)cnx;
				bModeClient = false;
				switch (iCnx.Mode)
				{
					// Administrators get no security object, so every helper below answers with
					// its unrestricted default.
					case BRIDATOEnumTypeConnexion.Administrateur:
						break;
					// A collaborator without any access profile leaves arbogedSecurite null, which
					// means unrestricted access and a new profile query on every later call.
					case BRIDATOEnumTypeConnexion.Collaborateur:
						BRIDATOTableArboged_profilacc arbopc = new BRIDATOTableArboged_profilacc(cnx);
						BRIDATOTableProfilacc_collab proCol = new BRIDATOTableProfilacc_collab(cnx);
						BRIDATOEnrProfilacc_arbo[] profilsCollab = proCol.recupereProfilsCollab(iCnx.sCodeCollabSecurite);
						if (profilsCollab.Count() > 0)
						{
							arbopc.initialiseSecurite(profilsCollab);
							arbogedSecurite = arbopc;
						}	
						break;
					// Client and user connections share the same client security and both switch
					// on client mode.
					case BRIDATOEnumTypeConnexion.Client:
					case BRIDATOEnumTypeConnexion.Utilisateur:
						BRIDATOSecuritePlanDeClassementClient spdcc = new BRIDATOSecuritePlanDeClassementClient(cnx);
						arbogedSecurite = spdcc;
						bModeClient = true;
						break;
				}
			}
		}
		#endregion

		/// <summary>
		/// Direct children of a parent id, with 0 giving top-level nodes, sorted by label in SQL,
		/// then filtered and flagged for read-only access.
		/// </summary>
		public BRIDATOEnrArboged[] recupFilsDe(long piArboGedIdParent = 0)
		{
			this.chargeSecuriteUtilisateurEnCours();
			this.SQLSelectEnregistrements("ARBOGED_ID_PARENT=" + piArboGedIdParent.ToString(), "ARBOGED_LIBELLE");
			return appliqueSecuriteSurArray(this.enregistrements!);
		}

		/// <summary>
		/// Keeps visible records in input order and writes bLectureSeul on the records themselves,
		/// so callers holding them see the flag change.
		/// </summary>
		private BRIDATOEnrArboged[] appliqueSecuriteSurArray(BRIDATOEnrArboged[] listeAFiltrer)
		{
			List<BRIDATOEnrArboged> arbogeds = new List<BRIDATOEnrArboged>();
			foreach (BRIDATOEnrArboged arboged in listeAFiltrer)
			{
				if (planDeClassementVisible(arboged))
				{
					arboged.bLectureSeul=planDeClassementLectureSeul(arboged);
					arbogeds.Add(arboged);
				}
			}
			return arbogeds.ToArray();
		}

		/// <summary>
		/// Id 0 returns a freshly built root rather than a stored record. An id hidden by security
		/// returns null without querying.
		/// </summary>
		/// <summary>
		/// Vrai si le plan de classement existe et est visible de l'utilisateur ; il est alors rendu
		/// dans enr (null sinon, et pour l'id 0 de la racine).
		/// </summary>
		public bool EstPlanDeClassementVisible(long piArbogedId, out BRIDATOEnrArboged enr)
		{
			// Any id of 0 or below never reaches recupEnr, so enr is null and the result is false.
			enr = piArbogedId > 0 ? recupEnr(piArbogedId) : null;
			return enr != null;
		}

		/// <summary>
		/// Id 0 returns a new root built from default parameters. Other ids are read only when
		/// visible, and a read record is added to the matching cache if that cache exists and lacks
		/// it.
		/// </summary>
		public BRIDATOEnrArboged? recupEnr(long piArbogedId)
		{
			this.chargeSecuriteUtilisateurEnCours();

			if (piArbogedId == 0)
			{
				string _;
				return this.creationArboGedRacine(0, new BRIDATOGedParamPlanDeClassement(), out _);
			}

			// The visibility test comes first, so a hidden id never triggers a database query.
			if (planDeClassementVisible(piArbogedId))
			{
				this.SQLSelectEnregistrements("ARBOGED_ID=" + piArbogedId.ToString(), "ARBOGED_LIBELLE");
				if (this.enregistrements!.Count() > 0)
				{
					// Only the first row is used; it receives its read-only flag before being
					// returned.
					this.enregistrements![0].bLectureSeul = planDeClassementLectureSeul(this.enregistrements[0]);
					BRIDATOEnrArboged newEnr = this.enregistrements[0];
					//record interne que l'on vient de generer.
					// c'est pour pas qualifier les non utilisées
					if (newEnr.idAdr == 0)
					{
						// Appending the record lets recupArbogedDepuisCollections find it later
						// when documents are checked for a lost filing place. Nothing is added
						// while the cache is still null.
						if (this.planDeClassementGeneral is not null && this.planDeClassementGeneral.Where(T => T.idId == newEnr.idId).ToArray().Count() == 0)
						{
							List<BRIDATOEnrArboged> argenerales = new(this.planDeClassementGeneral);
							argenerales.Add(newEnr);
							this.planDeClassementGeneral = argenerales.ToArray();
						}
					}
					else
					{
						if (this.planDeClassementSpecifiqueDossier is not null && this.planDeClassementSpecifiqueDossier.Where(T => T.idId == newEnr.idId).ToArray().Count() == 0)
						{
							List<BRIDATOEnrArboged> args = new(this.planDeClassementSpecifiqueDossier);
							args.Add(newEnr);
							this.planDeClassementSpecifiqueDossier = args.ToArray();
						}
					}
					return newEnr;
				}
			}
			return null;
		}

		/// <summary>
		/// Full tree for one address with empty nodes shown, sorted by label, without document
		/// counts or pruning.
		/// </summary>
		public BRIDATOEnrArboged recupPlanDeClassementCompletDossier(BRIDATOEnrAdresse adresse)
		{
			BRIDATOGedParamPlanDeClassement param = new BRIDATOGedParamPlanDeClassement();
			param.bAffichePlanDeClassementVide = true;
			param.filtreGed = new BRIDATOGedFiltre();
			// For a positive address id the tree build takes its genre filter from the loaded
			// folder, not from this filtreSpecifique, because the specific codes are only copied
			// when the address id is 0.
			if (adresse.idId> 0)
			{
				param.filtreGed.filtreSpecifique = new BRIDATOGedFiltreSpecifique();
				param.filtreGed.filtreSpecifique.CodeGenre = new string[]{ adresse.oGenre is not null ? adresse.oGenre.sCode : "" };
			}

			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(adresse.idId, param);
			trieAlpha(racine);
			return racine;
		}
		/// <summary>
		/// An empty code gives an empty array, which genreOk treats as no genre filter at all.
		/// </summary>
		public BRIDATOEnrArboged recupPlanDeClassementComplet(string sCodeGenre="")
		{
			string[] sTCodeGenre = { };
			if (sCodeGenre != "")
			{
				sTCodeGenre = new string[1];
				sTCodeGenre[0]=sCodeGenre;
			}
			return recupPlanDeClassementComplet(sTCodeGenre);
		}

		/// <summary>
		/// Whole-base tree: documents and e-mails are left out, empty and invisible-type nodes are
		/// kept, and genre codes come from the caller.
		/// </summary>
		public BRIDATOEnrArboged recupPlanDeClassementComplet(string[] CodeGenre)
		{
			BRIDATOGedParamPlanDeClassement param = new BRIDATOGedParamPlanDeClassement();
			param.bAffichePlanDeClassementVide = true;
			param.bAvecDocuments = false;
			param.bAvecEmails = false;
			param.bCachePlanDeClassementTypeInvisible = false;
			param.filtreGed = new BRIDATOGedFiltre();
			param.filtreGed.filtreSpecifique = new BRIDATOGedFiltreSpecifique();
			param.filtreGed.filtreSpecifique.CodeGenre = CodeGenre;

			BRIDATOTableDoc_arbo_adr tableDoc = new BRIDATOTableDoc_arbo_adr(cnx);
			// Counts per filing id for a blank address object, which are then merged with the
			// archive counts.
			Dictionary<long, int> nbDocParPlanDeClassement = tableDoc.recupNbDocParPlanDeClassement(new BRIDATOEnrAdresse());
			try
			{
				// If the archive table or its query throws, the error is swallowed before the
				// merge loop and only the current counts are used.
				BRIDATOTableDoc_arbo_adr_Archive tableDocArchive = new BRIDATOTableDoc_arbo_adr_Archive(cnx);
				Dictionary<long, int> nbDocParPlanDeClassementarchive = tableDocArchive.recupNbDocParPlanDeClassement(new BRIDATOEnrAdresse());
				// Archive counts add to existing keys or create new ones. Example: current {5:2}
				// and archive {5:1, 7:4} give {5:3, 7:4}.
				foreach (long cle in nbDocParPlanDeClassementarchive.Keys)
				{
					if (nbDocParPlanDeClassement.ContainsKey(cle))
					{
						nbDocParPlanDeClassement[cle] += nbDocParPlanDeClassementarchive[cle];
					}
					else
					{
						nbDocParPlanDeClassement.Add(cle, nbDocParPlanDeClassementarchive[cle]);
					}
				}
			}
			catch{ }

			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(0, param);
			racine = this.TraitePlanDeClassement(racine, null, nbDocParPlanDeClassement, param);
			trieAlpha(racine);
			return racine;
		}

		/// <summary>
		/// Recursive label sort. OrderBy is stable, so equal labels keep their previous order, and
		/// the children array is replaced directly.
		/// </summary>
		private void trieAlpha(BRIDATOEnrArboged racine)
		{
			if (racine.fils is not null)
			{
				// A null fils array stops the recursion at that node.
				racine.fils = racine.fils.OrderBy(T => T.sLibelle).ToArray();
				foreach (BRIDATOEnrArboged enfant  in racine.fils)
				{
					trieAlpha(enfant);
				}
			}
		}
		/// <summary>
		/// Unlike recupPlanDeClassementComplet, no counts are read and TraitePlanDeClassement is
		/// not run, so system nodes are not removed and no lost-document total is set.
		/// </summary>
		public BRIDATOEnrArboged recupPlanDeClassementCompletSansNbDoc(string[] CodeGenre)
		{
			BRIDATOGedParamPlanDeClassement? param = null;

			param = new BRIDATOGedParamPlanDeClassement();
			param.bAffichePlanDeClassementVide = true;
			param.bAvecDocuments = false;
			param.bAvecEmails = false;
			param.bCachePlanDeClassementTypeInvisible = false;
			param.filtreGed = new BRIDATOGedFiltre();
			param.filtreGed.filtreSpecifique = new BRIDATOGedFiltreSpecifique();
			param.filtreGed.filtreSpecifique.CodeGenre = CodeGenre;

			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(0, param);
			trieAlpha(racine);
			return racine;
		}
		/// <summary>
		/// A non-null arbogedagarder keeps only those ids and their ancestors that have kept
		/// children. Being non-null, it also bypasses the client-mode list built in
		/// TraitePlanDeClassement.
		/// </summary>
		public BRIDATOGedRacine recuperePlanDeClassementAdministrationUtilisateurClient(long iAdrId, BRIDATOGedParamPlanDeClassement param, long[] arbogedagarder)
		{
			BRIDATOTableDoc_arbo_adr tableDoc = new BRIDATOTableDoc_arbo_adr(cnx);
			Dictionary<long, int> nbDocParPlanDeClassement = tableDoc.recupNbDocParPlanDeClassement(iAdrId,param.filtreGed);

			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(iAdrId, param);
			// The count dictionary is consumed here: counts attached to kept nodes are removed
			// from it.
			racine = this.TraitePlanDeClassement(racine, arbogedagarder, nbDocParPlanDeClassement, param);

			return racine;
		}

		/// <summary>
		/// Counts come from the archive table when param.bArchive is set, and the null keep list
		/// keeps every node unless client mode supplies one.
		/// </summary>
		public BRIDATOGedRacine recupPlanDeClassementDossier(long iAdrId, BRIDATOGedParamPlanDeClassement param)
		{
			BRIDATOTableDoc_arbo_adr tableDoc = param.bArchive ? new BRIDATOTableDoc_arbo_adr_Archive(cnx) : new BRIDATOTableDoc_arbo_adr(cnx);
			Dictionary<long, int> nbDocParPlanDeClassement = tableDoc.recupNbDocParPlanDeClassement(iAdrId, param.filtreGed);


			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(iAdrId, param);
            racine = this.TraitePlanDeClassement(racine, null, nbDocParPlanDeClassement, param);

            return racine;
		}

		/// <summary>
		/// Loads the filtered documents once, both to derive counts and to attach them afterwards.
		/// </summary>
		public BRIDATOGedRacine recupPlanDeClassementDossierAvecDocument(long iAdrId, BRIDATOGedParamPlanDeClassement param)
		{
			BRIDATOTableDoc_arbo_adr tableDoc = param.bArchive ? new BRIDATOTableDoc_arbo_adr_Archive(cnx) : new BRIDATOTableDoc_arbo_adr(cnx);
			BRIDATOEnrDoc_arbo_adr[] doc_arbo_adr = tableDoc.recupListeDocuments(iAdrId, param.filtreGed);

			// Each group holds only its key, so the inner Where keeps every item and the count is
			// the group size. Example: documents on filing ids 4, 4 and 9 give {4:2, 9:1}.
			Dictionary<long, int> nbDocParPlanDeClassement = doc_arbo_adr.GroupBy(docs => docs.idArboged)
																			.Select(grouping => new { Key = grouping.Key, inbDoc = grouping.Where(T => T.idArboged == grouping.Key).Count() })
																			.ToDictionary(T => T.Key, T => T.inbDoc);

			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(iAdrId, param);
            racine = this.TraitePlanDeClassement(racine, null, nbDocParPlanDeClassement, param);

			// Documents are attached after pruning, so only nodes that survived receive them.
			this.ajouteDocumentsDansPlanDeClassement(racine, doc_arbo_adr);
			return racine;
		}
		/// <summary>
		/// Keeps only nodes that hold documents, plus their ancestors.
		/// </summary>
		public BRIDATOGedRacine recupPlanDeClassementDossierNonVide(long iAdrId, BRIDATOGedParamPlanDeClassement param)
		{
			BRIDATOTableDoc_arbo_adr tableDoc = param.bArchive ? new BRIDATOTableDoc_arbo_adr_Archive(cnx) : new BRIDATOTableDoc_arbo_adr(cnx);
			Dictionary<long, int> nbDocParPlanDeClassement = tableDoc.recupNbDocParPlanDeClassement(iAdrId, param.filtreGed);


			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(iAdrId, param);
			// The keys are copied before TraitePlanDeClassement runs, because trouveNbDoc removes
			// each key it attaches; a copy taken afterwards would lose the kept nodes.
			long[] pdcAGarder = nbDocParPlanDeClassement.Keys.ToArray();
			racine = this.TraitePlanDeClassement(racine, pdcAGarder, nbDocParPlanDeClassement, param);
            return racine;
		}

		/// <summary>
		/// Loads the records of every folder, not only the shared ones, and counts documents over
		/// the whole base with the parameterless overload.
		/// </summary>
		internal BRIDATOEnrArboged recupPlanDeClassementCompletavecPropresauDossiers()
		{
			BRIDATOGedParamPlanDeClassement param = new BRIDATOGedParamPlanDeClassement();
			param.bAffichePlanDeClassementVide = true;
			param.bAvecDocuments = false;
			param.bAvecEmails = false;
			param.bCachePlanDeClassementTypeInvisible = false;

			BRIDATOTableDoc_arbo_adr tableDoc = new BRIDATOTableDoc_arbo_adr(cnx);
			Dictionary<long, int> nbDocParPlanDeClassement = tableDoc.recupNbDocParPlanDeClassement();

			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(0, param, true);
			racine = this.TraitePlanDeClassement(racine, null, nbDocParPlanDeClassement, param);
			trieAlpha(racine);
			return racine;
		}

		/// <summary>
		/// Same pruning as recupPlanDeClassementDossierNonVide, with documents attached afterwards.
		/// </summary>
		public BRIDATOGedRacine recupPlanDeClassementDossierNonVideAvecDocument(long iAdrId, BRIDATOGedParamPlanDeClassement param)
		{
			BRIDATOTableDoc_arbo_adr tableDoc = param.bArchive ? new BRIDATOTableDoc_arbo_adr_Archive(cnx) : new BRIDATOTableDoc_arbo_adr(cnx);
			BRIDATOEnrDoc_arbo_adr[] doc_arbo_adr = tableDoc.recupListeDocuments(iAdrId, param.filtreGed);

			Dictionary<long, int> nbDocParPlanDeClassement = doc_arbo_adr.GroupBy(doc => doc.idArboged)
																		.Select(grouping => new { Key = grouping.Key, nbDocs = grouping.Where(T => T.idArboged == grouping.Key).Count() })
																		.ToDictionary(T => T.Key, T => T.nbDocs);

			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(iAdrId, param);
            // The keys argument is evaluated before the call starts, so it captures every counted
            // id before trouveNbDoc removes any.
            racine = this.TraitePlanDeClassement(racine, nbDocParPlanDeClassement.Keys.ToArray(), nbDocParPlanDeClassement, param);
			this.ajouteDocumentsDansPlanDeClassement(racine, doc_arbo_adr);
			return racine;
		}
		/// <summary>
		/// Flattens documents depth-first: a node's own documents come first, then each child's in
		/// order. Null documents or fils count as empty.
		/// </summary>
		public static BRIDATOEnrDoc_arbo_adr[] recupeDocumentsFromPlanDeClassement(BRIDATOEnrArboged racine)
		{
			List<BRIDATOEnrDoc_arbo_adr> listedeDoc;
			if (racine.documents is null)
			{
				listedeDoc = new List<BRIDATOEnrDoc_arbo_adr>();
			}
			else
			{
				listedeDoc = new List<BRIDATOEnrDoc_arbo_adr>(racine.documents);
			}
			if (racine.fils is not null)
			{
				foreach (BRIDATOEnrArboged fils in racine.fils)
				{
					listedeDoc.AddRange(recupeDocumentsFromPlanDeClassement(fils));
				}
			}
			return listedeDoc.ToArray();
		}
		/// <summary>
		/// Same depth-first flattening for criterion nodes.
		/// </summary>
		public static BRIDATOEnrDoc_arbo_adr[] recupeDocumentsFromPlanDeClassement(BRIDATOGedPlanDeClassementCritere racine)
		{
			List<BRIDATOEnrDoc_arbo_adr> listedeDoc;
			if (racine.documents is null)
			{
				listedeDoc = new List<BRIDATOEnrDoc_arbo_adr>();
			}
			else
			{
				listedeDoc = new List<BRIDATOEnrDoc_arbo_adr>(racine.documents);
			}
			if (racine.fils is not null)
			{
				foreach (BRIDATOGedPlanDeClassementCritere fils in racine.fils)
				{
					BRIDATOEnrDoc_arbo_adr[] docs = recupeDocumentsFromPlanDeClassement(fils);
					listedeDoc.AddRange(docs);
				}
			}
			return listedeDoc.ToArray();
		}
		/// <summary>
		/// Builds a tree of criterion label, then value, then filing nodes holding the matching
		/// documents. The result is narrowed to one criterion or value when the parameters name
		/// one, and documents without criteria can be grouped under an extra node.
		/// </summary>
		public BRIDATOGedPlanDeClassementCritere recupPlanDeClassementDossierCriteres(long iAdrId, BRIDATOGedParamPlanDeClassementCritere param)
		{
			BRIDATOTableDoc_crit tableDoc_crit = (param.paramGed.bArchive) ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx);
			BRIDATOGedFiltre filtre = param.paramGed.filtreGed;
			BRIDATOEnrDoc_crit[] recupListeDocumentsCritereSelonFiltre = tableDoc_crit.recupListeDocumentsCritere(iAdrId, filtre,param);
			// Read right after the filtered query, so it holds whatever that call left in the
			// table's record buffer. It supplies the full criteria of each document and the ids of
			// documents that have any criterion.
			BRIDATOEnrDoc_crit[] toutCritere = tableDoc_crit.enregistrements;

			// Maps each criterion label to its distinct values sorted. Example: rows (TVA,20),
			// (TVA,5), (TVA,20) and (Année,2020) give Année → [2020] and TVA → [20, 5].
			Dictionary<string, string[]> criteresPossible = recupListeDocumentsCritereSelonFiltre.OrderBy(criteres => criteres.sLibelleCritere)
																								.GroupBy(criteres => criteres.sLibelleCritere)
																								.Select(grouping => new { Key = grouping.Key, valeurs = grouping.OrderBy(valeursPossible => valeursPossible.sValeur).GroupBy(grouping2 => grouping2.sValeur).Select(grouping2 => grouping2.Key).ToArray() }).ToDictionary(T => T.Key, T => T.valeurs);

			// Built once; each value below gets its own wrapper tree from racine.fils.
			BRIDATOGedRacine racine = this.recupPlanDeClassementArborescent(iAdrId, param.paramGed);
			BRIDATOGedPlanDeClassementCritere racinecritere = new BRIDATOGedPlanDeClassementCritere(racine);
			string libelleCritereSelctionne = "";

			//pour chacun des criteres on genere un noeud
			foreach (string libelleCritere in criteresPossible.Keys)
			{
				// A label mapped to several codes takes the code of its first matching row.
				string codeCritere = recupListeDocumentsCritereSelonFiltre.Where(T => T.sLibelleCritere == libelleCritere).Select(T => T.sCodeCritere).First();
				//on récupère le libellé du critere selectionné (pour l'afficher dans l'arborescence des critere)
				if (codeCritere == param.sCodeCritere) { libelleCritereSelctionne = libelleCritere; }
				//on genere un noeud pour chacune de ses valeurs
				BRIDATOGedPlanDeClassementCritere arbogedCriteres = new BRIDATOGedPlanDeClassementCritere(new BRIDATOEnrArboged(), codeCritere);
				arbogedCriteres.arboged.sLibelle = libelleCritere;
				foreach (string valeurCritere in criteresPossible[libelleCritere])
				{
					BRIDATOGedPlanDeClassementCritere enrCriteres = new BRIDATOGedPlanDeClassementCritere(new BRIDATOEnrArboged(), codeCritere, valeurCritere);
					enrCriteres.arboged.sLibelle = valeurCritere;
					//pour chacun de ses noeud on creer la liste des dossier selonc leur valeur de crtieres
					arbogedCriteres.ajouteFils(enrCriteres);
					// Counts per filing id for documents that carry this label with this value.
					Dictionary<long, int> nbDocParPlanDeClassement = recupListeDocumentsCritereSelonFiltre.Where(criteres => criteres.sLibelleCritere==libelleCritere && criteres.sValeur == valeurCritere)
																										.GroupBy(criteres => criteres.oDoc_arbo_adr.idArboged)
																										.Select(grouping=> new { Key=grouping.Key, nbDocDansPlanClass= grouping.Where(p=>p.oDoc_arbo_adr.idArboged==grouping.Key).Count() })
																										.ToDictionary(T=>T.Key,T=>T.nbDocDansPlanClass);


					//on construit l'arborescence de tous les dossiers
					BRIDATOGedPlanDeClassementCritere[] enrCriteres_plandeclassement = TransformeArbogedEnArbogedCritere(racine.fils, codeCritere, valeurCritere);
					//on récupère le nb de doc en fct de l'id == les div de dossier visible dans le dossier
					if (nbDocParPlanDeClassement.TryGetValue(enrCriteres.arboged.idId, out int nbDoc))
					{
						enrCriteres.iNbDoc = nbDoc;
					}
					// Keeps the wrappers holding documents for this value, plus ancestors with
					// kept children. This variant does not remove keys from the dictionary.
					enrCriteres_plandeclassement = TraitePlanDeClassementCritere(enrCriteres_plandeclassement, nbDocParPlanDeClassement.Keys.ToArray(), nbDocParPlanDeClassement, param.bCachePlanDeClassementTypeInvisible);
					foreach (BRIDATOGedPlanDeClassementCritere enr_pdc in enrCriteres_plandeclassement)
					{
						enrCriteres.ajouteFils(enr_pdc);
					}

					//on ajoute les documents au plan de classement
					if (param.paramGed.bAvecDocuments)
					{
						// Each matching row contributes its document once; Distinct drops repeats
						// of the same document object.
						BRIDATOEnrDoc_arbo_adr[] documents = recupListeDocumentsCritereSelonFiltre.Where(criteres => criteres.sLibelleCritere == libelleCritere && criteres.sValeur == valeurCritere).Select(criteres => criteres.oDoc_arbo_adr).Distinct().ToArray();

						// When the filter asks for criteria, each document receives all its
						// criterion rows, not only those matching this value.
						if (param.paramGed.filtreGed.Criteres)
						{
							foreach (BRIDATOEnrDoc_arbo_adr doc in documents)
							{
								doc.criteres = toutCritere.Where(criteres => criteres.oDoc_arbo_adr.idId == doc.idId).ToArray();
							}
						}
						ajouteDocumentsDansPlanDeClassementCritere(enrCriteres, documents);
					}
				}
				//on ajoute le node si il contient soit des documents (directement ou indirectement)
				if (arbogedCriteres.iNbDoc > 0 || (arbogedCriteres.fils != null && arbogedCriteres.fils.Count() > 0))
				{
					// Criterion nodes without a count and without children are left out of the
					// root.
					racinecritere.ajouteFils(arbogedCriteres);
				}
			}
			//le id critere généré dans la table doc_crit est généré tel que le même critere == même valeur est le même id, on doit donc créer un seul niveaux de noeud pour mutualiser les critères
			if(String.IsNullOrEmpty(libelleCritereSelctionne) && !String.IsNullOrEmpty(param.sCodeCritere))
			{
				// The selected code did not appear in the filtered rows, so its label is read from
				// the criterion table.
				BRIDATOEnrCritged critereEnr = new BRIDATOTableCritged(cnx).SelectUnEnregistrement(param.sCodeCritere);
				if (critereEnr is not null)
				{
					libelleCritereSelctionne = critereEnr.sLibelle;
				}
			}
			// With a value selected, the root takes over the first value node of the first
			// criterion: its children, count and documents. Children are re-parented and the label
			// becomes label=value, e.g. "TVA=20".
			if(!String.IsNullOrEmpty(param.sValeurCritere))
			{
				// Without such a node, only the label and the selected code and value are set on
				// the root.
				if (racinecritere.fils is not null && racinecritere.fils.Count() > 0 && racinecritere.fils[0].fils is not null && racinecritere.fils[0].fils!.Count() > 0)
				{	//on remplace l'arbogedCriteres.ajouteFils(enr_pdc) par cela si on veut récuperer les éventuels sous critères
					BRIDATOGedPlanDeClassementCritere newEnr = racinecritere.fils[0].fils[0];
					racinecritere.fils = newEnr.fils;
					racinecritere.iNbDoc = newEnr.iNbDoc;
					racinecritere.documents = newEnr.documents;
					if (racinecritere.fils is not null) {
						foreach (BRIDATOGedPlanDeClassementCritere child in racinecritere.fils) {
							child.parent = racinecritere;
						}
					}
				}
				racinecritere.arboged.sLibelle = libelleCritereSelctionne + "=" + param.sValeurCritere;
				racinecritere.sCodeCritere = param.sCodeCritere;
				racinecritere.sValeurCritere = param.sValeurCritere;
			}
			//on remplace l'arbogedCriteres.ajouteFils(enr_pdc) par cela si on veut récuperer les éventuels sous critères SANS valeurs
			else if (!String.IsNullOrEmpty(param.sCodeCritere))
			{
				// With only a code selected, the root takes the first criterion node's children,
				// which are the value nodes, and re-parents them.
				if(racinecritere.fils is not null && racinecritere.fils.Count()>0)
				{
					BRIDATOGedPlanDeClassementCritere newEnrCritere = racinecritere.fils[0];
					racinecritere.fils = newEnrCritere.fils;
					if (racinecritere.fils is not null) {
						foreach (BRIDATOGedPlanDeClassementCritere child in racinecritere.fils) {
							child.parent = racinecritere;
						}
					}
				}
				racinecritere.arboged.sLibelle = libelleCritereSelctionne;
			}
			//on regroupe les documents sans critères si le paramètre nous y autorise
			if(param.bAfficheSansCritere)
			{
				// Builds the node for documents that carry no criterion, only when
				// bAfficheSansCritere is set.
				BRIDATOTableDoc_arbo_adr tableDoc = param.paramGed.bArchive ? new BRIDATOTableDoc_arbo_adr_Archive(cnx) : new BRIDATOTableDoc_arbo_adr(cnx);
				// Any document id found in the full criteria set counts as having a criterion.
				long[] daaIdAvecCritereSelonFiltre = toutCritere.Select(critere => critere.oDoc_arbo_adr.idId).Distinct().ToArray();

				BRIDATOEnrDoc_arbo_adr[] arbo_adr = tableDoc.recupListeDocuments(iAdrId, filtre);

				// Counts per filing id among documents without any criterion, using the same
				// group-size logic as above.
				Dictionary<long, int> nbDocParPlanDeClassement = arbo_adr.Where(docs => !daaIdAvecCritereSelonFiltre.Contains(docs.idId))
																		.GroupBy(docs => docs.idArboged)
																		.Select(grouping => new { Key = grouping.Key, iNbDoc = grouping.Where(T => T.idArboged == grouping.Key).Count() })
																		.ToDictionary(T => T.Key, T => T.iNbDoc);

				// The code "<AUCUN>" marks the no-criterion node, and its wrappers carry an empty
				// value.
				BRIDATOGedPlanDeClassementCritere enrCriteres = new BRIDATOGedPlanDeClassementCritere(new BRIDATOEnrArboged(), "<AUCUN>");
				enrCriteres.arboged.sLibelle = "Aucun critère";
				// Key 0 holds documents filed at root level, which go to this node's own count.
				if (nbDocParPlanDeClassement.TryGetValue(0, out int nbDoc))
				{
					enrCriteres.iNbDoc = nbDoc;
				}
				//on récupère tous les plans de classements
				BRIDATOGedPlanDeClassementCritere[] enrCriteres_plandeclassement = TransformeArbogedEnArbogedCritere(racine.fils, "<AUCUN>", "");
				//on ne garde que ceux qui contiennent des documents
				enrCriteres_plandeclassement = TraitePlanDeClassementCritere(enrCriteres_plandeclassement, nbDocParPlanDeClassement.Keys.ToArray(), nbDocParPlanDeClassement, param.bCachePlanDeClassementTypeInvisible);
				// Surviving wrappers become children of the no-criterion node.
				foreach (BRIDATOGedPlanDeClassementCritere enr_pdc in enrCriteres_plandeclassement)
				{
					enrCriteres.ajouteFils(enr_pdc);
				}
				if (param.paramGed.bAvecDocuments)
				{
					// Distinct compares document references, so it drops only repeats of the same
					// object.
					BRIDATOEnrDoc_arbo_adr[] documents = arbo_adr.Where(docs => !daaIdAvecCritereSelonFiltre.Contains(docs.idId)).Distinct().ToArray();
					ajouteDocumentsDansPlanDeClassementCritere(enrCriteres, documents);
				}
				// This node is added even when it holds no documents.
				racinecritere.ajouteFils(enrCriteres);
			}

			return racinecritere;
		}

		/// <summary>
		/// Recursively wraps records into criterion nodes with the given code and value and links
		/// each child to its wrapper. A null input returns null.
		/// </summary>
		private BRIDATOGedPlanDeClassementCritere[] TransformeArbogedEnArbogedCritere(BRIDATOEnrArboged[] arbogeds, string sCodeCritere, string sValeurCritere)
		{
			if (arbogeds is null)
			{
				return null;
			}
			List<BRIDATOGedPlanDeClassementCritere> newEnr = new List<BRIDATOGedPlanDeClassementCritere>();
			foreach (BRIDATOEnrArboged arbo_ged in arbogeds)
			{
				BRIDATOGedPlanDeClassementCritere enrCriteres = new BRIDATOGedPlanDeClassementCritere(arbo_ged, sCodeCritere, sValeurCritere);
				newEnr.Add(enrCriteres);

				if (arbo_ged.fils is not null)
				{
					enrCriteres.fils = TransformeArbogedEnArbogedCritere(arbo_ged.fils, sCodeCritere, sValeurCritere);
					// The recursive call only gets a non-null fils, so its result is an array and
					// the loop can run.
					foreach (BRIDATOGedPlanDeClassementCritere child in enrCriteres.fils) {
						child.parent = enrCriteres;
					}
				}
			}
			return newEnr.ToArray();
		}

		/// <summary>
		/// Each document gets its filing record through recupEnr, so each call may query the
		/// database, and the record is null when hidden or missing. A filing id of 0 gives a new
		/// root object.
		/// </summary>
		public void AffecterArbogedAuxDocuments(BRIDATOEnrDoc_arbo_adr[] documents)
		{
			foreach (BRIDATOEnrDoc_arbo_adr documentAdr in documents)
			{
				documentAdr.oArboged = recupEnr(documentAdr.idArboged);
			}
		}

		/// <summary>
		/// Recursively gives each node the filtered documents that isArboGedIdInclue accepts,
		/// linking each document to the node it sits in. Every child receives the full list and
		/// filters it for itself.
		/// </summary>
		private void ajouteDocumentsDansPlanDeClassement(BRIDATOEnrArboged planDeClassement, BRIDATOEnrDoc_arbo_adr[] documentsSelonFiltre)
		{
			BRIDATOEnrDoc_arbo_adr[] documents = documentsSelonFiltre.Where(T => planDeClassement.isArboGedIdInclue(T.idArboged)).ToArray();
			foreach (BRIDATOEnrDoc_arbo_adr doc in documents)
			{
				// A document filed directly on this node points to it; otherwise it points to the
				// first hidden child that includes its id, as the comment inside says.
				if (doc.idArboged == planDeClassement.idId)
				{
					doc.oArboged = planDeClassement;
				}
				else
				{
					// The document keeps the first entry of filsInvisible that includes its
					// filing id.
					foreach (BRIDATOEnrArboged InVisiblePDC in planDeClassement.filsInvisible)
					{
						if (InVisiblePDC.isArboGedIdInclue(doc.idArboged))
						{
							doc.oArboged = InVisiblePDC;
							break;
						}
					}
				}
			}
			// Replaces any documents the node held before.
			planDeClassement.documents = documents;

			//on ajoute ne documents dans les pds d'arbo_ged fils
			if (planDeClassement.fils is not null)
			{
				foreach (BRIDATOEnrArboged fils in planDeClassement.fils)
				{
					ajouteDocumentsDansPlanDeClassement(fils, documentsSelonFiltre);
				}
			}
			// Runs at the root only after every child has been processed, so documents still
			// without oArboged are exactly those no node accepted.
			if (planDeClassement.idId == 0)
			{
                // The node with id 0 is assumed to be the BRIDATOGedRacine built by
                // creationArboGedRacine; any other type makes this cast throw.
                BRIDATOGedRacine racine = (BRIDATOGedRacine)planDeClassement;
                // Unplaced documents are listed as lost only when no plan filter was applied in
                // the last build.
                if (!bPDCAvecFiltre)
                {

                    //on sélectionne ceux qui n'ont pas de plan de classement associé dans nos tables
                    BRIDATOEnrDoc_arbo_adr[] docsSansPDC = documentsSelonFiltre.Where(T => T.oArboged is null).ToArray();
                    List<BRIDATOEnrDoc_arbo_adr> docslp = new List<BRIDATOEnrDoc_arbo_adr>();
                    foreach (BRIDATOEnrDoc_arbo_adr docslpdc in docsSansPDC)
                    {
                        // Only unplaced documents that planDeClassementPerduOuIncorrect rejects
                        // are kept; others, such as those under hidden nodes, are left out of the
                        // list.
                        if (planDeClassementPerduOuIncorrect(docslpdc.idArboged))
                        {
                            docslp.Add(docslpdc);
                        }
                    }
                    // Lost documents are sorted by file name and replace the root's count with
                    // theirs.
                    racine.documentsPerdus = docslp.OrderBy(T => T.oDocument.sNom).ToArray();
                    racine.iNbDocumentsPerdus = docslp.Count();
                }
                // iDepot documents are loaded only when the count set by creationArboGedRacine is
                // positive.
                if(racine.dossieridepot is not null && racine.dossieridepot.iNbDoc>0)
                {
                    BRIDATOTablePaniere_doc paniere = new BRIDATOTablePaniere_doc(cnx);
                    BRIDATOFiltrePaniere_doc filtre_doc = new BRIDATOFiltrePaniere_doc();
                    // Relies on adresseEnCours, which creationArboGedRacine loads for any positive
                    // folder id.
                    filtre_doc.adrId=adresseEnCours!.idId;
                    filtre_doc.bAvecPrisEnCompte=true;
                    racine.dossieridepot.documents = paniere.recupDocuments(filtre_doc);
                }
            }
        }

		/// <summary>
		/// Same placement for criterion wrappers, without the root's lost-document and iDepot
		/// handling.
		/// </summary>
		private void ajouteDocumentsDansPlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere planDeClassement, BRIDATOEnrDoc_arbo_adr[] documentsSelonFiltre)
		{
			// Each wrapper filters the full list for itself, as its children do in turn.
			BRIDATOEnrDoc_arbo_adr[] documents = documentsSelonFiltre.Where(T => planDeClassement.isArboGedIdInclue(T.idArboged)).ToArray();
			foreach (BRIDATOEnrDoc_arbo_adr doc in documents)
			{
				if (doc.idArboged == planDeClassement.arboged.idId)
				{
					doc.oArboged = planDeClassement.arboged;
				}
				else
				{
					foreach (BRIDATOEnrArboged InVisiblePDC in planDeClassement.arboged.filsInvisible)
					{
						doc.oArboged = InVisiblePDC;
					}
				}
			}
			planDeClassement.documents = documents;

			//on ajoute ne documents dans les pds d'arbo_ged fils
			if (planDeClassement.fils is not null)
			{
				foreach (BRIDATOGedPlanDeClassementCritere fils in planDeClassement.fils)
				{
					ajouteDocumentsDansPlanDeClassementCritere(fils, documentsSelonFiltre);
				}
			}
		}

		/// <summary>
		/// Post-order pruning: children are processed first, so a node whose children survive is
		/// kept even when its id is not in the keep list. Example: keep list [7] and node 3 with
		/// children 7 and 8 without children: 8 is dropped, 7 kept, and 3 kept for having a child.
		/// </summary>
		private BRIDATOEnrArboged[]? TraitePlanDeClassementFils(BRIDATOEnrArboged[]? planDeClassement, long[]? arbogedIdAGarder, Dictionary<long, int> nbDocParPlanDeClassement, BRIDATOGedParamPlanDeClassement? param)
		{
			if (planDeClassement is null)
			{
				return null;
			}
			// A null param leaves invisible-type nodes in place.
			bool bCachePlanDeClassementTypeInvisible = false;
			if (param is not null)
			{
				bCachePlanDeClassementTypeInvisible = param.bCachePlanDeClassementTypeInvisible;
			}
			// Removals go to a copy while the original array is iterated.
			List<BRIDATOEnrArboged> newlist = new List<BRIDATOEnrArboged>(planDeClassement);
			foreach (BRIDATOEnrArboged arbo_ged in planDeClassement)
			{

				// An empty result after pruning is stored as null, so the keep test below sees no
				// children.
				if (arbo_ged.fils is not null)
				{
					BRIDATOEnrArboged[]? newFils = TraitePlanDeClassementFils(arbo_ged.fils, arbogedIdAGarder, nbDocParPlanDeClassement, param);
					arbo_ged.remplaceFils(newFils);
					if (arbo_ged.fils!.Count() ==0)
					{
						arbo_ged.fils=null;
					}
				}
				// A null keep list keeps every node before the pay, accounting and system rules
				// are applied.
				bool bGarder = arbogedIdAGarder is null || arbo_ged.fils is not null || arbogedIdAGarder.Contains(arbo_ged.idId);
				//on retire les type de pds payé etc...
				if (bGarder && param is not null)
				{
					// In pay or accounting mode, a node lacking the matching flag is kept only as
					// a container. Its documents are cleared and its count key removed, so that
					// count is neither attached nor tested as lost later.
					if ((param.bModeIPaie && !arbo_ged.bPaye) || (param.bModeICompta && !arbo_ged.bCompta))
					{
						bGarder=arbo_ged.fils is not null && arbo_ged.fils.Length>0;
						if (bGarder)
						{
						arbo_ged.documents = null;
							nbDocParPlanDeClassement.Remove(arbo_ged.idId);
						}
					}
				}
				//si les systême sont filtré alors on ne prend pas en compte les arbogeds systemes
				if (bGarder)
				{
					// System nodes (iSysteme above 0) are dropped with their whole subtree unless
					// param.bAvecSysteme is set; with a null param they are always dropped.
					if (param is not null && !(param.bAvecSysteme) && arbo_ged.iSysteme > 0)
					{
						bGarder = false;
					}
					else if (param is null && arbo_ged.iSysteme > 0)
					{
						bGarder = false;
					}
				}
				if (bGarder)
				{
					// Kept nodes consume their count key, so the keys left afterwards are counts
					// that no kept node took.
					trouveNbDoc(arbo_ged, nbDocParPlanDeClassement);
					if (bCachePlanDeClassementTypeInvisible)
					{
						arbo_ged.deplaceFilsInvisible();
					}
				}
				else
				{
					// A dropped node takes its already processed subtree with it.
					newlist.Remove(arbo_ged);
				}
			}
			// Siblings come back sorted by label.
			return newlist.OrderBy(T => T.sLibelle).ToArray();
		}

		/// <summary>
		/// Counts, prunes and flags the tree in place and returns the same root.
		/// </summary>
		private BRIDATOGedRacine TraitePlanDeClassement(BRIDATOGedRacine planDeClassement, long[]? arbogedIdAGarder, Dictionary<long, int> nbDocParPlanDeClassement, BRIDATOGedParamPlanDeClassement? param)
		{
			// The root takes the count of key 0 first, so later steps no longer see that key.
			trouveNbDoc(planDeClassement, nbDocParPlanDeClassement);


			// In client mode with no list given, keeps the diffusable records plus every counted
			// id. Example: diffusable [2, 5] and counted {5, 9} give [2, 5, 9].
			if (bModeClient && arbogedIdAGarder is null)
			{
				// pdcComplet must come from a tree build that found records; it is not assigned
				// before the first such build.
				arbogedIdAGarder = pdcComplet.Where(T => T.bDiffusable).Select(T => T.idId).ToArray();
				long[] lesPDCAvecDocs = nbDocParPlanDeClassement.Keys.ToArray();
				//on merge les 2 pour ne pas perdre de documents:
				arbogedIdAGarder = arbogedIdAGarder.Concat(lesPDCAvecDocs).ToArray();
				arbogedIdAGarder = arbogedIdAGarder.Distinct().ToArray();
			}

			// Pruning consumes the dictionary, leaving only counts that no kept node took.
			BRIDATOEnrArboged[]? newFils = TraitePlanDeClassementFils(planDeClassement.fils, arbogedIdAGarder, nbDocParPlanDeClassement, param);
			planDeClassement.remplaceFils(newFils);
			// Leftover counts are tested as lost only when no plan filter was applied and pay and
			// accounting modes are both off.
			if (!bPDCAvecFiltre && param is not null && !param.bModeICompta && !(param.bModeIPaie))
			{
				int nbDocumentsPerdusAAjouter = 0;
				// Both arrays are copied from the same dictionary, which the loop does not change,
				// so index i pairs a key with its own value. Example: leftovers {12:3, 40:1} with
				// only 12 lost add 3.
				for (int i = 0, count = nbDocParPlanDeClassement.Count; i < count; i++)
				{
					if (planDeClassementPerduOuIncorrect(nbDocParPlanDeClassement.Keys.ToArray()[i]))
					{
						nbDocumentsPerdusAAjouter += (nbDocParPlanDeClassement.Values.ToArray())[i];
					}
				}
				planDeClassement.iNbDocumentsPerdus += nbDocumentsPerdusAAjouter;
			}
			//si vuclient ==False les dossier vide non visible doivent déménager aux yeux de tous
			if (bModeClient && !((IACDConnexionDia)cnx).parametresWeb.getParamBool("GED", "VUCLIENTCOMPLETE"))
			{
				// Applies only in client mode when the web parameter VUCLIENTCOMPLETE is false.
				epurePDCPourVuClientNonComplete(planDeClassement, planDeClassement);
			}
			return planDeClassement;
		}

		/// <summary>
		/// For a node without documents, moves its children to the root (unless the node is the
		/// root), recurses into each child and removes the node through the root. Example: root
		/// &gt; A (0 docs) &gt; B (3 docs) leaves B at top level and removes A. A node with
		/// documents keeps its subtree.
		/// </summary>
		private void epurePDCPourVuClientNonComplete(BRIDATOEnrArboged pdc, BRIDATOGedRacine pdcRacine)
		{
			if(pdc.iNbDoc == 0)
			{
				if (pdc.fils is not null)
				{
					foreach (BRIDATOEnrArboged fils in pdc.fils)
					{
						if (!Object.ReferenceEquals(pdc, pdcRacine))
						{
							pdcRacine.ajouteFils(fils);
						}
						epurePDCPourVuClientNonComplete(fils, pdcRacine);
					}
				}
				pdcRacine.supprimeFils(pdc);
			}
		}
		/// <summary>
		/// Takes the count for the node's id and removes the key, so each count is attached at most
		/// once.
		/// </summary>
		private void trouveNbDoc(BRIDATOEnrArboged planDeClassement, Dictionary<long, int> nbDocParPlanDeClassement)
		{
			if (nbDocParPlanDeClassement.TryGetValue(planDeClassement.idId, out int nbDoc))
			{
				planDeClassement.iNbDoc = nbDoc;
				nbDocParPlanDeClassement.Remove(planDeClassement.idId);
			}
		}

		/// <summary>
		/// Same keep rule as TraitePlanDeClassementFils, without pay, accounting or system rules.
		/// Keys are not removed, siblings are not sorted, and a null input returns an empty array.
		/// </summary>
		private BRIDATOGedPlanDeClassementCritere[] TraitePlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere[] planDeClassementCritere, long[]? arbogedIdAGarder, Dictionary<long, int> nbDocParPlanDeClassement, bool bCachePlanDeClassementTypeInvisible)
		{
			if (planDeClassementCritere is null)
			{
				return new BRIDATOGedPlanDeClassementCritere[0];
			}
			List<BRIDATOGedPlanDeClassementCritere> newlist = new List<BRIDATOGedPlanDeClassementCritere>(planDeClassementCritere);
			foreach (BRIDATOGedPlanDeClassementCritere arbo_ged in planDeClassementCritere)
			{

				if (arbo_ged.fils is not null)
				{
					arbo_ged.fils = TraitePlanDeClassementCritere(arbo_ged.fils, arbogedIdAGarder, nbDocParPlanDeClassement, bCachePlanDeClassementTypeInvisible);
					if (arbo_ged.fils is null || arbo_ged.fils!.Count()==0)
					{
						arbo_ged.fils = null;
					}
				}
				// A null keep list keeps every wrapper.
				if (arbogedIdAGarder is null || arbo_ged.fils is not null || arbogedIdAGarder.Contains(arbo_ged.arboged.idId))
				{
					if (nbDocParPlanDeClassement.TryGetValue(arbo_ged.arboged.idId, out int nbDoc))
					{
						arbo_ged.iNbDoc = nbDoc;
					}
					if (bCachePlanDeClassementTypeInvisible)
					{
						arbo_ged.deplaceFilsInvisible();
					}
				}
				else
				{
					newlist.Remove(arbo_ged);
				}
			}
			return newlist.ToArray();
		}
		/// <summary>
		/// Core tree build. It loads records, resets their tree state and attaches visible records
		/// under placed parents, then applies the plan filters. It also sets CodesGenreAFiltrer,
		/// pdcComplet and bPDCAvecFiltre for later steps.
		/// </summary>
		private BRIDATOGedRacine recupPlanDeClassementArborescent(long iAdrId, BRIDATOGedParamPlanDeClassement? param, bool btouslesdossiers = false)
		{
			string sCodeGenreAFiltrer;
			BRIDATOGedRacine racine = this.creationArboGedRacine(iAdrId, param, out sCodeGenreAFiltrer);
			// The genre filter defaults to the folder's genre code, or the empty code when no
			// folder is loaded.
			CodesGenreAFiltrer = new string[1];
			CodesGenreAFiltrer[0] = sCodeGenreAFiltrer;
			// For the whole base, the caller's specific genre codes replace the default when a
			// specific filter exists.
			if (iAdrId == 0 && param is not null && param.filtreGed is not null && param.filtreGed.filtreSpecifique is not null)
			{
				CodesGenreAFiltrer = param.filtreGed.filtreSpecifique.CodeGenre;
			}
			if (btouslesdossiers)
			{
				// Condition "1" loads every record, and both caches are rebuilt from them.
				this.SQLSelectEnregistrements("1", "");
				this.planDeClassementGeneral = this.enregistrements!.Where(T => T.idAdr == 0).ToArray();				// partagés entre tous les dossier
				this.planDeClassementSpecifiqueDossier = this.enregistrements!.Where(T => T.idAdr != 0).ToArray();		// spécifique à chaque dossier
			}
			else
			{
				// The first build loads shared and folder records in one query. Later builds reuse
				// the shared cache and re-query only the folder records, which are empty for
				// address 0.
				if (this.planDeClassementGeneral == null)
				{
					this.SQLSelectEnregistrements("ADR_ID=0 OR ADR_ID=" + iAdrId.ToString(), "");
					this.planDeClassementGeneral = this.enregistrements!.Where(T => T.idAdr == 0).ToArray();				// partagés entre tous les dossier
					this.planDeClassementSpecifiqueDossier = this.enregistrements!.Where(T => T.idAdr != 0).ToArray();		// spécifique à chaque dossier
				}
				else
				{
					this.planDeClassementSpecifiqueDossier = Array.Empty<BRIDATOEnrArboged>();
					if (iAdrId != 0)
					{
						this.SQLSelectEnregistrements("ADR_ID=" + iAdrId.ToString(), "");
						this.planDeClassementSpecifiqueDossier = this.enregistrements;
					}
				}
			}
			// Security is resolved after loading, before any visibility test.
			this.chargeSecuriteUtilisateurEnCours();

			// Placed nodes by id, seeded with the root under key 0, and records still waiting for
			// a parent.
			Dictionary<long, BRIDATOEnrArboged> arbogedEnCoursConstruction = new Dictionary<long, BRIDATOEnrArboged>();
			Dictionary<long, BRIDATOEnrArboged> arbogedTotal = new Dictionary<long, BRIDATOEnrArboged>();
			arbogedEnCoursConstruction.Add(0, racine);
            // Both caches are set by every loading branch above.
            pdcComplet = planDeClassementGeneral.Concat(planDeClassementSpecifiqueDossier).ToArray();
			
			if (pdcComplet.Count() > 0)
			{
				// Cached records are reused across builds, so the links, counts, documents and
				// visibility of the previous tree are cleared first.
				foreach (BRIDATOEnrArboged arbo in pdcComplet)
				{
					arbo.parent = null;
					arbo.iNbDoc = 0;
					arbo.documents = null;
					arbo.bVisible = null;
					arbo.razFils();
					if (bModeClient && arbo.sLibelleClient != "") {
						arbo.sLibelle = arbo.sLibelleClient;
					}
					// Add throws if the same id appears twice among the loaded records.
					arbogedTotal.Add(arbo.idId, arbo);
				}
				bool bAjoutEffectue = true;

				// Visible records start as true; all others stay null rather than false, so a
				// visible child can still promote them below.
				affectVisibiliteInitiale(arbogedTotal.Values);

				// Repeats passes until one places nothing. Example: child 5 listed before its
				// parent 3 is placed on the pass after 3. Records whose genre fails stay pending
				// until the loop ends.
				while(arbogedTotal.Values.Count > 0 && bAjoutEffectue == true)
				{
					bAjoutEffectue = false;
					foreach (BRIDATOEnrArboged arbo in arbogedTotal.Values.ToArray())
					{
						if (arbo.bVisible != null && (bool)arbo.bVisible)
						{
							BRIDATOEnrArboged? pdcParent;
							arbogedEnCoursConstruction.TryGetValue(arbo.idParent, out pdcParent);
							if (pdcParent is not null)
							{
								// A record failing the genre test is not placed, and its children
								// then never find a placed parent.
								if (genreOk(CodesGenreAFiltrer, arbo))
								{
									arbo.bLectureSeul = planDeClassementLectureSeul(arbo);
									arbo.bSecurise = planDeClassementSecurise(arbo);
									pdcParent.ajouteFils(arbo);
									arbogedEnCoursConstruction.Add(arbo.idId, arbo);
									arbogedTotal.Remove(arbo.idId);
									bAjoutEffectue = true;
								}
							}
							else if (planDeClassementParentVisible(arbo))
							{
								// The parent is looked up among pending records; if it is already
								// removed or absent, nothing changes and the child stays pending.
								arbogedTotal.TryGetValue(arbo.idParent, out BRIDATOEnrArboged? parentTRaite);
								//si un parent est visible on ajoute le enfant dans la boucle suivante
								if(parentTRaite is not null && parentTRaite.bVisible == null)
								{
									// Marks the parent visible and registers it with the security
									// object, so it and then the child can be placed on later
									// passes.
									parentTRaite.bVisible = true;
									ajoutePlanDeClassementVisible(parentTRaite.idId);
									bAjoutEffectue = true;
								}
							}
							else
							{
									// With profile security, records hidden this way are added to
									// that object's non-visible ids.
									if(arbogedSecurite is BRIDATOTableArboged_profilacc)
										((BRIDATOTableArboged_profilacc)arbogedSecurite).arbogedIdsNonVisible.Add(arbo.idId);
								// Records without a visible parent are dropped from the build.
								arbogedTotal.Remove(arbo.idId);
							}
						}
						else if (arbo.bVisible != null && !(bool)arbo.bVisible)
						{
							// Records marked not visible are dropped without being placed.
							arbogedTotal.Remove(arbo.idId);
						}
					}
				}
				// Archive mode makes every record and the root read-only, overriding the flags set
				// during placement.
				if(param.bArchive)
				{
					pdcComplet = pdcComplet.Select(T => { T.bLectureSeul = true;return T; }).ToArray();
					racine.bLectureSeul = true;
				}
			}
			else
			{
				// With no records the root returns at once, without plan filters, and
				// bPDCAvecFiltre keeps its value from the previous call.
				return racine;
			}
			// Filters run in order: filtrePlanDeClassement (which sets the flag), then filtrePDC
			// when it carries ids, each returning the root to use.
			bPDCAvecFiltre = false;
			if (!Object.ReferenceEquals(racine, null))
			{
				if (param is not null && param.filtreGed is not null && param.filtreGed.filtrePlanDeClassement is not null)
				{
					bPDCAvecFiltre = true;
					racine = param.filtreGed.filtrePlanDeClassement.filtreArborescence(racine);
				}
				if (param is not null && param.filtreGed is not null && param.filtreGed.filtrePDC is not null && param.filtreGed.filtrePDC.arbogedIdsFiltre is not null)
				{
					racine = param.filtreGed.filtrePDC.filtreArborescence(racine);
				}
				return racine;
			}
			return null;
		}

		/// <summary>
		/// Only sets true; records the security hides keep their null visibility.
		/// </summary>
		private void affectVisibiliteInitiale(IEnumerable<BRIDATOEnrArboged> pdc)
		{
			foreach (BRIDATOEnrArboged arbo in pdc)
			{
				if (planDeClassementVisible(arbo))
				{
					arbo.bVisible = true;
				}
			}
		}

		/// <summary>
		/// Builds the empty root. For a folder, it loads the folder if needed and throws when it is
		/// not found. Any error reading the genre leaves sCodeGenreAFiltrer empty.
		/// </summary>
		private BRIDATOGedRacine creationArboGedRacine(long iAdrId, BRIDATOGedParamPlanDeClassement? param, out string sCodeGenreAFiltrer)
		{
			// Stays empty unless a folder's genre code can be read.
			sCodeGenreAFiltrer = "";
			if (iAdrId > 0)
			{
				if (Object.ReferenceEquals(adresseEnCours, null) || adresseEnCours.idId != iAdrId)
				{
					BRIDATOTableAdresse adr = new BRIDATOTableAdresse(cnx);
					adresseEnCours = adr.getDossier(iAdrId, true);
				}
				if (Object.ReferenceEquals(adresseEnCours,null))
				{
					throw new BRIDATOException("Dossier " + iAdrId.ToString() + " introuvable ou inaccessible pour l'utilisateur courrant.");
				}
				try
				{
					// Any error here, such as a folder without a genre, leaves the code empty.
					sCodeGenreAFiltrer = adresseEnCours.oGenre.sCode;
				}
				catch(Exception)
				{
				}
			}
			// The root always has id 0, the key under which it is placed during the tree build.
			BRIDATOGedRacine racine = new BRIDATOGedRacine();
			racine.idId = 0;
			if (iAdrId == 0)
			{
				racine.sLibelle = "Racine";
			}
			else
			{
				// A folder root is labelled with the folder's name followed by its first name.
				racine.sLibelle = adresseEnCours.sNom + " " + adresseEnCours.sPrenom;
			}
			//on affiche le titre archivé quand on est dans cet onglet.
			// et on ne peut passer queue en lecture
			if(param.bArchive)
			{
				// Archive roots take the terminology word for documents plus " archivés", with the
				// first letter upper-cased.
				racine.sLibelle = BRIDATOChaine.FirstLetterToUpper(((IACDConnexionDia)cnx).getTerminologie("DOCUMENT",true)+" archivés");
				racine.bArchive = true;
			}
			BRIDATOParametres param_con = ((IACDConnexionDia)cnx).parametres;
			// The collaborator parameter NOAJOUT_RACINE alone sets the root's read-only flag here.
			racine.bLectureSeul = param_con.getParamCollabBool("GED", "NOAJOUT_RACINE");
			//esticine des emails
			if (!Object.ReferenceEquals(param,null) && param.bAvecEmails && iAdrId > 0 && !((IACDConnexionDia)cnx).Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_GED_PDC_EMAIL_IN_AND_OUT))
			{
				// Mailbox nodes are added only with e-mails requested, for a folder, and when the
				// e-mail function is not secured for the user.
				racine.ajouteRacinesEmail();
				BRIDATOTableEmail_log emailLog = new BRIDATOTableEmail_log(cnx);
				Dictionary<BRIDATOGedRacineEmail.BRIDATOGedRacineEmailBoite, int> res = emailLog.countEmail(iAdrId);
				foreach (KeyValuePair<BRIDATOGedRacineEmail.BRIDATOGedRacineEmailBoite, int> enr in res)
				{
					try
					{
						// A mailbox count without a matching node makes First throw, and that
						// count is skipped.
						racine.dossiersEmails.Where(T => T.boiteEmail == enr.Key).First().iNbMails = enr.Value;
					}
					catch { }

				}
			}
			//Ajout de l'iDepot
            if (!Object.ReferenceEquals(param, null) && param.bAvecIDepot && iAdrId > 0)
            {
				// The iDepot node gets its document count here; its documents are loaded later in
				// ajouteDocumentsDansPlanDeClassement.
				racine.ajouteRacineIDepot();
				BRIDATOTablePaniere_doc tableIdepot = new BRIDATOTablePaniere_doc(cnx);
				racine.dossieridepot!.iNbDoc=tableIdepot.countDoc(iAdrId);
			}
			return racine;
		}

		/// <summary>
		/// Without security every node is writable.
		/// </summary>
		private bool planDeClassementLectureSeul(BRIDATOEnrArboged arboged)
		{
			if (Object.ReferenceEquals(arbogedSecurite,null))
			{
				return false;
			}
			return arbogedSecurite.planDeClassementLectureSeul(arboged.idId);
		}
		
		/// <summary>
		/// Without security no node is marked secured.
		/// </summary>
		private bool planDeClassementSecurise(BRIDATOEnrArboged arboged)
		{
			if (Object.ReferenceEquals(arbogedSecurite,null))
			{
				return false;
			}
			return arbogedSecurite.planDeClassementSecurise(arboged.idId);
		}

		/// <summary>
		/// Without security any parent counts as visible.
		/// </summary>
		private bool planDeClassementParentVisible(BRIDATOEnrArboged arboged)
		{
			if (Object.ReferenceEquals(arbogedSecurite,null))
			{
				return true;
			}
			return arbogedSecurite.parentDeVisible(arboged.idId,arboged.idParent);
		}

		private bool planDeClassementVisible(BRIDATOEnrArboged arboged)
		{
			return planDeClassementVisible(arboged.idId);
		}

		/// <summary>
		/// Without security every id is visible.
		/// </summary>
		private bool planDeClassementVisible(long iid)
		{
			if (Object.ReferenceEquals(arbogedSecurite,null))
			{
				return true;
			}
			return arbogedSecurite.planDeClassementVisible(iid);
		}

		/// <summary>
		/// Registers the id with the security object; without one the call does nothing.
		/// </summary>
		private void ajoutePlanDeClassementVisible(long iid)
		{
			if (!Object.ReferenceEquals(arbogedSecurite,null))
			{
				arbogedSecurite.ajoutePDCVisible(iid);
			}
		}

		/// <summary>
		/// True when a visible id has no valid path to the root. That is the case when it or one of
		/// its ancestors is missing from both caches or fails the genre test. A hidden id, at any
		/// level of the walk, returns false.
		/// </summary>
		private bool planDeClassementPerduOuIncorrect(long idid)
		{
			//NB: Test des enregistrements incorrect. ex: feuilles du plan de classement sans droits
			if (planDeClassementVisible(idid))
			{
				// Both checks go through the cached arrays only; ids missing from them count as
				// lost.
				bool bArboGedTrouve = recupArbogedDepuisCollections(idid, out BRIDATOEnrArboged arboged);
				if (bArboGedTrouve)
				{
					if(genreOk(CodesGenreAFiltrer, arboged))
					{
						// A top-level record (parent 0) is placed correctly.
						if (arboged.idParent == 0)
						{
							return false;
						}
						// The parent's own record must also be cached and pass the genre test.
						bool arBoGedparentTrouve = recupArbogedDepuisCollections(arboged.idParent, out BRIDATOEnrArboged arbogedParent);
						if (arBoGedparentTrouve)
						{
							if (genreOk(CodesGenreAFiltrer, arbogedParent))
							{
								// The parent's parent may be 0; otherwise the walk continues from
								// there.
								if (arbogedParent.idParent == 0)
								{
									return false;
								}
								else
								{
									// Recursion moves up two levels. Example: chain 0 → 3 → 8 →
									// 12: 12 and 8 pass, then 3 is checked, its parent is 0, and
									// the result is false.
									return planDeClassementPerduOuIncorrect(arbogedParent.idParent);
								}
							}
							else
							{
								return true;
							}
						}
						else
						{
							return true;
						}
					}
					else
					{
						return true;
					}
				}
				else
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Shared records are searched before folder records, and the first match wins.
		/// </summary>
		private bool recupArbogedDepuisCollections(long idid, out BRIDATOEnrArboged arboged)
		{
			if (this.planDeClassementGeneral is not null)
			{
				BRIDATOEnrArboged[] arbogeds = this.planDeClassementGeneral.Where(T => T.idId == idid).ToArray();
				if(arbogeds.Count()>0)
				{
					arboged = arbogeds[0];
					return true;
				}
			}

			if (this.planDeClassementSpecifiqueDossier is not null)
			{
				BRIDATOEnrArboged[] arbogeds = this.planDeClassementSpecifiqueDossier.Where(T => T.idId == idid).ToArray();
				if (arbogeds.Count() > 0)
				{
					arboged = arbogeds[0];
					return true;
				}
			}
			arboged = null!;
			return false;
		}
		/// <summary>
		/// Distinct ids of nodes flagged for pay, each cell converted to long.
		/// </summary>
		public long[] recupPlanDeClassementPaie()
		{
			string[] sListeRubrique = { "ARBOGED_ID" };
			string sParam = "ARBOGED_B_PAYE = 1";
			object[][] data = this.SQLDistinct(sListeRubrique, sParam);
			List<long> listeid = new List<long>();
			foreach (object[] val in data)
			{
				foreach (object val2 in val)
				{
					// Each cell of each row is converted to long and added in row order.
					listeid.Add(Convert.ToInt64(val2));
				}
			}
			return listeid.ToArray();
		}
		public long[] recupPlanDeClassementCompta()
		{
			string[] sListeRubrique = { "ARBOGED_ID" };
			string sParam = "ARBOGED_B_COMPTA = 1";
			object[][] data = this.SQLDistinct(sListeRubrique, sParam);
			List<long> listeid = new List<long>();
			foreach (object[] val in data)
			{
				foreach (object val2 in val)
				{
					listeid.Add(Convert.ToInt64(val2));
				}
			}
			return listeid.ToArray();
		}
		/// <summary>
		/// Distinct ids of nodes with a non-zero system value, flattened from every cell.
		/// </summary>
		public long[] recupPlanDeClassementSysteme()
		{
			string[] sListeRubrique = { "ARBOGED_ID" };
			string sParam = "ARBOGED_I_SYSTEME <> 0";
			object[][] data = this.SQLDistinct(sListeRubrique, sParam);
			return data.SelectMany(ligne => ligne.Select(rubrique => Convert.ToInt64(rubrique))).ToArray();
		}

		/// <summary>
		/// True when no codes are given. Otherwise true if the record has no primary genre code or
		/// any filter code equals one of its ten codes after upper-casing. Example: filter ["sci"]
		/// and sGenreCode2 "SCI" give true.
		/// </summary>
		private static bool genreOk(string[]? psCodeGenreAFiltrer, BRIDATOEnrArboged? arboged)
		{
			if (psCodeGenreAFiltrer is null || psCodeGenreAFiltrer.Length == 0)
			{
				return true;
			}
			try
			{
				// Comparisons stop at the first match. A null record, or a null code reached
				// before a match, throws and makes the result false.
				if (psCodeGenreAFiltrer.Where(T =>
						String.IsNullOrEmpty(arboged.sGenreCode) ||
						T.ToUpper() == arboged.sGenreCode.ToUpper() ||
						T.ToUpper() == arboged.sGenreCode2.ToUpper() ||
						T.ToUpper() == arboged.sGenreCode3.ToUpper() ||
						T.ToUpper() == arboged.sGenreCode4.ToUpper() ||
						T.ToUpper() == arboged.sGenreCode5.ToUpper() ||
						T.ToUpper() == arboged.sGenreCode6.ToUpper() ||
						T.ToUpper() == arboged.sGenreCode7.ToUpper() ||
						T.ToUpper() == arboged.sGenreCode8.ToUpper() ||
						T.ToUpper() == arboged.sGenreCode9.ToUpper() ||
						T.ToUpper() == arboged.sGenreCode10.ToUpper())
					.FirstOrDefault() is not null)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Depth-first search by exact id, the given node first.
		/// </summary>
		public static BRIDATOEnrArboged? trouvePDCDansArbo(long id, BRIDATOEnrArboged parent)
		{
			if (parent.idId == id)
			{
				return parent;
			}
			if (parent.fils is not null)
			{
				foreach (BRIDATOEnrArboged enr in parent.fils)
				{
					BRIDATOEnrArboged? pdc = trouvePDCDansArbo(id, enr);
					if (!Object.ReferenceEquals(pdc, null))
					{
						return pdc;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The root's lost documents are searched first, then a node's own documents, then its
		/// children depth-first.
		/// </summary>
		public static BRIDATOEnrDoc_arbo_adr? trouveDocDansArbo(long id, BRIDATOEnrArboged parent)
		{
			if(parent is BRIDATOGedRacine)
			{
				BRIDATOGedRacine enr = (BRIDATOGedRacine)parent;
				if(enr.documentsPerdus is not null)
				{
					BRIDATOEnrDoc_arbo_adr? doc = trouveDocDansArray(id, enr.documentsPerdus);
					if (!Object.ReferenceEquals(doc, null))
					{
						return doc;
					}
				}
			}
			if (parent.documents is not null)
			{
				BRIDATOEnrDoc_arbo_adr? doc = trouveDocDansArray(id, parent.documents);
				if (!Object.ReferenceEquals(doc, null))
				{
					return doc;
				}
			}
			if (parent.fils is not null)
			{
				foreach (BRIDATOEnrArboged enr in parent.fils)
				{
					BRIDATOEnrDoc_arbo_adr? doc = trouveDocDansArbo(id, enr);
					if (!Object.ReferenceEquals(doc, null))
					{
						return doc;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Each item is cast to BRIDATOEnrDoc_arbo_adr by foreach, so an item of any other type
		/// throws InvalidCastException.
		/// </summary>
		public static BRIDATOEnrDoc_arbo_adr? trouveDocDansArray(long id, System.Collections.IEnumerable listeDoc)
		{
			foreach (BRIDATOEnrDoc_arbo_adr doc in listeDoc)
			{
				if (doc.idId == id)
				{
					return doc;
				}
			}
			return null;
		}
		/// <summary>
		/// Returns the first node in pre-order whose isArboGedIdInclue accepts the id, which can be
		/// an ancestor rather than the exact record.
		/// </summary>
		public static BRIDATOEnrArboged? trouveArbogedDansRacine(long piarbogedid, BRIDATOEnrArboged racine) {
			if (racine.isArboGedIdInclue(piarbogedid))
			{
				return racine;
			}
			if (racine.fils is not null)
			{
				foreach (BRIDATOEnrArboged fils in racine.fils)
				{
					BRIDATOEnrArboged? trouve = trouveArbogedDansRacine(piarbogedid, fils);
					if (!Object.ReferenceEquals(trouve, null))
					{
						return trouve;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Rejects a label already used under the same parent by a shared record or one of the same
		/// address. Example: a new "Factures" under parent 3 for address 42 fails if "Factures"
		/// already exists under 3 with address 0 or 42.
		/// </summary>
		public override BRIDATOEnrArboged SauvegardeEnregistrement(BRIDATOEnrArboged arboged)
		{
			string sCdtn = " ARBOGED_LIBELLE=" + outilSQL.Quote(arboged.sLibelle)
							+ " AND ARBOGED_ID_PARENT=" + arboged.idParent.ToString()
							+ " AND " + outilSQL.construitConditionIn(new long[] { 0, arboged.idAdr }, "ADR_ID");

			// On update the record itself is excluded, so saving it unchanged is allowed.
			if (arboged.idId != 0)
			{
				sCdtn += " AND ARBOGED_ID != " + arboged.idId.ToString();
			}

			// A separate table runs the duplicate query, so this table's record buffer is not
			// overwritten.
			BRIDATOTableArboged tbl = new BRIDATOTableArboged(cnx);
			tbl.SQLSelectEnregistrements(sCdtn, "");
			if (tbl.enregistrements!.Count() > 0)
            {
                throw new BRIDATOException("Un plan de classement avec le libellé " + arboged.sLibelle + " existe déja");
            }

            return base.SauvegardeEnregistrement(arboged);
        }
    }
}
