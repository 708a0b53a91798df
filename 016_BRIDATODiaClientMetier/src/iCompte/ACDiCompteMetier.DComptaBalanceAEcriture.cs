/*
 * Exposes the accounting-context tables through thin pass-through methods on the business class.
 * Entities get lookups by key, full listings and saves, and several also get lookups filtered by a
 * linked code. Every method reaches its table through the shared ContexteD_Compta property, so
 * they all work on the same context state and add no logic of their own. Listing methods call
 * recupAll before reading the table's Entites array, so that order matters. All delete methods are
 * private and can only be called from inside this partial class.
 */
using BRIDATO.ICompte.Gestion;
using BRIDATO.ICompte.Gestion.Dossier;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Dossier;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.DiaClient.Metier.iCompte
{
	public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
	{
		#region ContexteD_Compta

		/// <summary>
		/// Passes the balance straight to the table's SauvegardeEnregistrement and returns that
		/// call's result unchanged, with no validation or mapping here. Callers therefore see
		/// exactly what the table layer hands back after saving.
		/// </summary>
		public Balance SauverBalance(Balance entite)
		{
			return this.ContexteD_Compta.TableBalance.SauvegardeEnregistrement(entite);
		}

		/// <summary>
		/// Balance records are keyed by a string, so the id must be in the table's string key
		/// format. The boolean comes straight from DeleteEnregistrement. Being private, this delete
		/// is only reachable from other members of this partial class.
		/// </summary>
		private bool SupprimerBalance(string id)
		{
			return this.ContexteD_Compta.TableBalance.DeleteEnregistrement(id);
		}

		/// <summary>
		/// Removes balances through their linked id rather than their own key, which can affect
		/// several records in one call. The boolean is whatever DeleteParId returns.
		/// </summary>
		private bool SupprimerBalancesParId(string lieId)
		{
			return this.ContexteD_Compta.TableBalance.DeleteParId(lieId);
		}

		/// <summary>
		/// Unlike Balance, Banque uses an integer key, so each wrapper's id type must match the key
		/// type its table's SelectUneEntite expects.
		/// </summary>
		public Banque RecupBanque(int id)
		{
			return this.ContexteD_Compta.TableBanque.SelectUneEntite(id);
		}

		/// <summary>
		/// The array is read from the table's Entites property right after recupAll, not from a
		/// return value. Swapping these two lines, or dropping the first, would return whatever the
		/// table held before.
		/// </summary>
		public Banque[] RecupBanques()
		{
			this.ContexteD_Compta.TableBanque.recupAll();
			return this.ContexteD_Compta.TableBanque.Entites;
		}

		/// <summary>
		/// Filters banks by an integer tier code. The same integer linked key is used for the bank
		/// deletion by tier code further down.
		/// </summary>
		public Banque[] RecupBanquesParTierCode(int lieId)
		{
			return this.ContexteD_Compta.TableBanque.SelectEntitesParTierCode(lieId);
		}

		public Banque SauverBanque(Banque entite)
		{
			return this.ContexteD_Compta.TableBanque.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerBanque(int id)
		{
			return this.ContexteD_Compta.TableBanque.DeleteEnregistrement(id);
		}

		/// <summary>
		/// Deletes every bank tied to one tier code in a single table call, as opposed to
		/// SupprimerBanque, which targets one integer key.
		/// </summary>
		private bool SupprimerBanquesParTierCode(int lieId)
		{
			return this.ContexteD_Compta.TableBanque.DeleteParTierCode(lieId);
		}

		public BiPtsSensibles RecupBiPtsSensibles(string id)
		{
			return this.ContexteD_Compta.TableBiPtsSensibles.SelectUneEntite(id);
		}

		/// <summary>
		/// The plural name adds an extra s to the entity name, the same suffix rule every listing
		/// method here follows. It uses the same recupAll-then-Entites sequence.
		/// </summary>
		public BiPtsSensibles[] RecupBiPtsSensibless()
		{
			this.ContexteD_Compta.TableBiPtsSensibles.recupAll();
			return this.ContexteD_Compta.TableBiPtsSensibles.Entites;
		}

		public BiPtsSensibles SauverBiPtsSensibles(BiPtsSensibles entite)
		{
			return this.ContexteD_Compta.TableBiPtsSensibles.SauvegardeEnregistrement(entite);
		}

		/// <summary>
		/// This entity has a string key and no filtered lookup or grouped delete, so removal can
		/// only target a single record.
		/// </summary>
		private bool SupprimerBiPtsSensibles(string id)
		{
			return this.ContexteD_Compta.TableBiPtsSensibles.DeleteEnregistrement(id);
		}

		public Bordereau RecupBordereau(int id)
		{
			return this.ContexteD_Compta.TableBordereau.SelectUneEntite(id);
		}

		public Bordereau[] RecupBordereaus()
		{
			this.ContexteD_Compta.TableBordereau.recupAll();
			return this.ContexteD_Compta.TableBordereau.Entites;
		}

		/// <summary>
		/// Bordereaus are filtered by a string journal code. By contrast, the linked keys for
		/// Banque and CompteTiers are integers.
		/// </summary>
		public Bordereau[] RecupBordereausParJnlCode(string lieId)
		{
			return this.ContexteD_Compta.TableBordereau.SelectEntitesParJnlCode(lieId);
		}

		public Bordereau SauverBordereau(Bordereau entite)
		{
			return this.ContexteD_Compta.TableBordereau.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerBordereau(int id)
		{
			return this.ContexteD_Compta.TableBordereau.DeleteEnregistrement(id);
		}

		/// <summary>
		/// Grouped delete on the same string code used by RecupBordereausParJnlCode, so a list
		/// obtained with one code shows which records this call targets.
		/// </summary>
		private bool SupprimerBordereausParJnlCode(string lieId)
		{
			return this.ContexteD_Compta.TableBordereau.DeleteParJnlCode(lieId);
		}

		public Budget RecupBudget(int id)
		{
			return this.ContexteD_Compta.TableBudget.SelectUneEntite(id);
		}

		public Budget[] RecupBudgets()
		{
			this.ContexteD_Compta.TableBudget.recupAll();
			return this.ContexteD_Compta.TableBudget.Entites;
		}

		/// <summary>
		/// Budgets use an integer key of their own but are filtered by a string linked code, so the
		/// two parameters here are not interchangeable.
		/// </summary>
		public Budget[] RecupBudgetsParBsCode(string lieId)
		{
			return this.ContexteD_Compta.TableBudget.SelectEntitesParBsCode(lieId);
		}

		public Budget SauverBudget(Budget entite)
		{
			return this.ContexteD_Compta.TableBudget.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerBudget(int id)
		{
			return this.ContexteD_Compta.TableBudget.DeleteEnregistrement(id);
		}

		private bool SupprimerBudgetsParBsCode(string lieId)
		{
			return this.ContexteD_Compta.TableBudget.DeleteParBsCode(lieId);
		}

		/// <summary>
		/// BudgetRepartition has a string key and only the four basic operations: lookup, listing,
		/// save and private delete.
		/// </summary>
		public BudgetRepartition RecupBudgetRepartition(string id)
		{
			return this.ContexteD_Compta.TableBudgetRepartition.SelectUneEntite(id);
		}

		public BudgetRepartition[] RecupBudgetRepartitions()
		{
			this.ContexteD_Compta.TableBudgetRepartition.recupAll();
			return this.ContexteD_Compta.TableBudgetRepartition.Entites;
		}

		public BudgetRepartition SauverBudgetRepartition(BudgetRepartition entite)
		{
			return this.ContexteD_Compta.TableBudgetRepartition.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerBudgetRepartition(string id)
		{
			return this.ContexteD_Compta.TableBudgetRepartition.DeleteEnregistrement(id);
		}

		public BudgetSection RecupBudgetSection(string id)
		{
			return this.ContexteD_Compta.TableBudgetSection.SelectUneEntite(id);
		}

		public BudgetSection[] RecupBudgetSections()
		{
			this.ContexteD_Compta.TableBudgetSection.recupAll();
			return this.ContexteD_Compta.TableBudgetSection.Entites;
		}

		/// <summary>
		/// Sections are filtered by a string linked code. The matching grouped delete below takes
		/// the same value.
		/// </summary>
		public BudgetSection[] RecupBudgetSectionsParBrCode(string lieId)
		{
			return this.ContexteD_Compta.TableBudgetSection.SelectEntitesParBrCode(lieId);
		}

		public BudgetSection SauverBudgetSection(BudgetSection entite)
		{
			return this.ContexteD_Compta.TableBudgetSection.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerBudgetSection(string id)
		{
			return this.ContexteD_Compta.TableBudgetSection.DeleteEnregistrement(id);
		}

		private bool SupprimerBudgetSectionsParBrCode(string lieId)
		{
			return this.ContexteD_Compta.TableBudgetSection.DeleteParBrCode(lieId);
		}

		/// <summary>
		/// CerfaTva is keyed by an integer and offers only the basic lookup, listing, save and
		/// delete with no linked-code filter.
		/// </summary>
		public CerfaTva RecupCerfaTva(int id)
		{
			return this.ContexteD_Compta.TableCerfaTva.SelectUneEntite(id);
		}

		public CerfaTva[] RecupCerfaTvas()
		{
			this.ContexteD_Compta.TableCerfaTva.recupAll();
			return this.ContexteD_Compta.TableCerfaTva.Entites;
		}

		public CerfaTva SauverCerfaTva(CerfaTva entite)
		{
			return this.ContexteD_Compta.TableCerfaTva.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerCerfaTva(int id)
		{
			return this.ContexteD_Compta.TableCerfaTva.DeleteEnregistrement(id);
		}

		public CleRepartition RecupCleRepartition(string id)
		{
			return this.ContexteD_Compta.TableCleRepartition.SelectUneEntite(id);
		}

		/// <summary>
		/// Same recupAll-then-Entites sequence as the other listings; the returned array is the one
		/// the table exposes after loading.
		/// </summary>
		public CleRepartition[] RecupCleRepartitions()
		{
			this.ContexteD_Compta.TableCleRepartition.recupAll();
			return this.ContexteD_Compta.TableCleRepartition.Entites;
		}

		public CleRepartition SauverCleRepartition(CleRepartition entite)
		{
			return this.ContexteD_Compta.TableCleRepartition.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerCleRepartition(string id)
		{
			return this.ContexteD_Compta.TableCleRepartition.DeleteEnregistrement(id);
		}

		public CltMtForce RecupCltMtForce(string id)
		{
			return this.ContexteD_Compta.TableCltMtForce.SelectUneEntite(id);
		}

		public CltMtForce[] RecupCltMtForces()
		{
			this.ContexteD_Compta.TableCltMtForce.recupAll();
			return this.ContexteD_Compta.TableCltMtForce.Entites;
		}

		public CltMtForce SauverCltMtForce(CltMtForce entite)
		{
			return this.ContexteD_Compta.TableCltMtForce.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerCltMtForce(string id)
		{
			return this.ContexteD_Compta.TableCltMtForce.DeleteEnregistrement(id);
		}

		/// <summary>
		/// CltMtForceEcheance has an integer key of its own even though its linked filter below
		/// takes a string.
		/// </summary>
		public CltMtForceEcheance RecupCltMtForceEcheance(int id)
		{
			return this.ContexteD_Compta.TableCltMtForceEcheance.SelectUneEntite(id);
		}

		public CltMtForceEcheance[] RecupCltMtForceEcheances()
		{
			this.ContexteD_Compta.TableCltMtForceEcheance.recupAll();
			return this.ContexteD_Compta.TableCltMtForceEcheance.Entites;
		}

		/// <summary>
		/// Selects echeances by a string linked code through SelectEntitesParCpt. The matching
		/// grouped delete is SupprimerCltMtForceEcheancesParCpt.
		/// </summary>
		public CltMtForceEcheance[] RecupCltMtForceEcheancesParCpt(string lieId)
		{
			return this.ContexteD_Compta.TableCltMtForceEcheance.SelectEntitesParCpt(lieId);
		}

		public CltMtForceEcheance SauverCltMtForceEcheance(CltMtForceEcheance entite)
		{
			return this.ContexteD_Compta.TableCltMtForceEcheance.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerCltMtForceEcheance(int id)
		{
			return this.ContexteD_Compta.TableCltMtForceEcheance.DeleteEnregistrement(id);
		}

		private bool SupprimerCltMtForceEcheancesParCpt(string lieId)
		{
			return this.ContexteD_Compta.TableCltMtForceEcheance.DeleteParCpt(lieId);
		}

		public CommentaireRapp RecupCommentaireRapp(string id)
		{
			return this.ContexteD_Compta.TableCommentaireRapp.SelectUneEntite(id);
		}

		public CommentaireRapp[] RecupCommentaireRapps()
		{
			this.ContexteD_Compta.TableCommentaireRapp.recupAll();
			return this.ContexteD_Compta.TableCommentaireRapp.Entites;
		}

		public CommentaireRapp SauverCommentaireRapp(CommentaireRapp entite)
		{
			return this.ContexteD_Compta.TableCommentaireRapp.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerCommentaireRapp(string id)
		{
			return this.ContexteD_Compta.TableCommentaireRapp.DeleteEnregistrement(id);
		}

		/// <summary>
		/// Compte is keyed by a string and is the only entity here with three separate filtered
		/// lookups, each taking a string linked code.
		/// </summary>
		public Compte RecupCompte(string id)
		{
			return this.ContexteD_Compta.TableCompte.SelectUneEntite(id);
		}

		public Compte[] RecupComptes()
		{
			this.ContexteD_Compta.TableCompte.recupAll();
			return this.ContexteD_Compta.TableCompte.Entites;
		}

		/// <summary>
		/// The three Compte filters differ only in which table method they call:
		/// SelectEntitesParCrCode, SelectEntitesParTvaCode or SelectEntitesParBsCode.
		/// </summary>
		public Compte[] RecupComptesParCrCode(string lieId)
		{
			return this.ContexteD_Compta.TableCompte.SelectEntitesParCrCode(lieId);
		}

		public Compte[] RecupComptesParTvaCode(string lieId)
		{
			return this.ContexteD_Compta.TableCompte.SelectEntitesParTvaCode(lieId);
		}

		public Compte[] RecupComptesParBsCode(string lieId)
		{
			return this.ContexteD_Compta.TableCompte.SelectEntitesParBsCode(lieId);
		}

		public Compte SauverCompte(Compte entite)
		{
			return this.ContexteD_Compta.TableCompte.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerCompte(string id)
		{
			return this.ContexteD_Compta.TableCompte.DeleteEnregistrement(id);
		}

		/// <summary>
		/// Each of the three grouped deletes for Compte targets a different linked code. Calling
		/// the wrong one removes a different set of accounts even if the string value looks alike.
		/// </summary>
		private bool SupprimerComptesParCrCode(string lieId)
		{
			return this.ContexteD_Compta.TableCompte.DeleteParCrCode(lieId);
		}

		private bool SupprimerComptesParTvaCode(string lieId)
		{
			return this.ContexteD_Compta.TableCompte.DeleteParTvaCode(lieId);
		}

		private bool SupprimerComptesParBsCode(string lieId)
		{
			return this.ContexteD_Compta.TableCompte.DeleteParBsCode(lieId);
		}

		/// <summary>
		/// CompteReciproque uses an integer key and has no filtered variants.
		/// </summary>
		public CompteReciproque RecupCompteReciproque(int id)
		{
			return this.ContexteD_Compta.TableCompteReciproque.SelectUneEntite(id);
		}

		public CompteReciproque[] RecupCompteReciproques()
		{
			this.ContexteD_Compta.TableCompteReciproque.recupAll();
			return this.ContexteD_Compta.TableCompteReciproque.Entites;
		}

		public CompteReciproque SauverCompteReciproque(CompteReciproque entite)
		{
			return this.ContexteD_Compta.TableCompteReciproque.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerCompteReciproque(int id)
		{
			return this.ContexteD_Compta.TableCompteReciproque.DeleteEnregistrement(id);
		}

		public CompteTiers RecupCompteTiers(string id)
		{
			return this.ContexteD_Compta.TableCompteTiers.SelectUneEntite(id);
		}

		/// <summary>
		/// The doubled s comes from appending the plural suffix to a name already ending in s. It
		/// still lists every CompteTiers record via recupAll then Entites.
		/// </summary>
		public CompteTiers[] RecupCompteTierss()
		{
			this.ContexteD_Compta.TableCompteTiers.recupAll();
			return this.ContexteD_Compta.TableCompteTiers.Entites;
		}

		/// <summary>
		/// CompteTiers is keyed by a string but filtered by an integer tier code, the same kind of
		/// linked key Banque uses.
		/// </summary>
		public CompteTiers[] RecupCompteTierssParTierCode(int lieId)
		{
			return this.ContexteD_Compta.TableCompteTiers.SelectEntitesParTierCode(lieId);
		}

		public CompteTiers SauverCompteTiers(CompteTiers entite)
		{
			return this.ContexteD_Compta.TableCompteTiers.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerCompteTiers(string id)
		{
			return this.ContexteD_Compta.TableCompteTiers.DeleteEnregistrement(id);
		}

		private bool SupprimerCompteTierssParTierCode(int lieId)
		{
			return this.ContexteD_Compta.TableCompteTiers.DeleteParTierCode(lieId);
		}

		public CorrespModelesCycles RecupCorrespModelesCycles(string id)
		{
			return this.ContexteD_Compta.TableCorrespModelesCycles.SelectUneEntite(id);
		}

		public CorrespModelesCycles[] RecupCorrespModelesCycless()
		{
			this.ContexteD_Compta.TableCorrespModelesCycles.recupAll();
			return this.ContexteD_Compta.TableCorrespModelesCycles.Entites;
		}

		public CorrespModelesCycles SauverCorrespModelesCycles(CorrespModelesCycles entite)
		{
			return this.ContexteD_Compta.TableCorrespModelesCycles.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerCorrespModelesCycles(string id)
		{
			return this.ContexteD_Compta.TableCorrespModelesCycles.DeleteEnregistrement(id);
		}

		public DestinataireNote RecupDestinataireNote(string id)
		{
			return this.ContexteD_Compta.TableDestinataireNote.SelectUneEntite(id);
		}

		public DestinataireNote[] RecupDestinataireNotes()
		{
			this.ContexteD_Compta.TableDestinataireNote.recupAll();
			return this.ContexteD_Compta.TableDestinataireNote.Entites;
		}

		public DestinataireNote SauverDestinataireNote(DestinataireNote entite)
		{
			return this.ContexteD_Compta.TableDestinataireNote.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerDestinataireNote(string id)
		{
			return this.ContexteD_Compta.TableDestinataireNote.DeleteEnregistrement(id);
		}

		/// <summary>
		/// DetailCrPointage uses an integer key and only the basic four operations.
		/// </summary>
		public DetailCrPointage RecupDetailCrPointage(int id)
		{
			return this.ContexteD_Compta.TableDetailCrPointage.SelectUneEntite(id);
		}

		public DetailCrPointage[] RecupDetailCrPointages()
		{
			this.ContexteD_Compta.TableDetailCrPointage.recupAll();
			return this.ContexteD_Compta.TableDetailCrPointage.Entites;
		}

		public DetailCrPointage SauverDetailCrPointage(DetailCrPointage entite)
		{
			return this.ContexteD_Compta.TableDetailCrPointage.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerDetailCrPointage(int id)
		{
			return this.ContexteD_Compta.TableDetailCrPointage.DeleteEnregistrement(id);
		}

		public DetailSocMembre RecupDetailSocMembre(int id)
		{
			return this.ContexteD_Compta.TableDetailSocMembre.SelectUneEntite(id);
		}

		public DetailSocMembre[] RecupDetailSocMembres()
		{
			this.ContexteD_Compta.TableDetailSocMembre.recupAll();
			return this.ContexteD_Compta.TableDetailSocMembre.Entites;
		}

		/// <summary>
		/// Filters member details by an integer linked code. The matching grouped delete below
		/// takes the same integer.
		/// </summary>
		public DetailSocMembre[] RecupDetailSocMembresParLsmCode(int lieId)
		{
			return this.ContexteD_Compta.TableDetailSocMembre.SelectEntitesParLsmCode(lieId);
		}

		public DetailSocMembre SauverDetailSocMembre(DetailSocMembre entite)
		{
			return this.ContexteD_Compta.TableDetailSocMembre.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerDetailSocMembre(int id)
		{
			return this.ContexteD_Compta.TableDetailSocMembre.DeleteEnregistrement(id);
		}

		private bool SupprimerDetailSocMembresParLsmCode(int lieId)
		{
			return this.ContexteD_Compta.TableDetailSocMembre.DeleteParLsmCode(lieId);
		}

		public Dividende RecupDividende(int id)
		{
			return this.ContexteD_Compta.TableDividende.SelectUneEntite(id);
		}

		public Dividende[] RecupDividendes()
		{
			this.ContexteD_Compta.TableDividende.recupAll();
			return this.ContexteD_Compta.TableDividende.Entites;
		}

		public Dividende SauverDividende(Dividende entite)
		{
			return this.ContexteD_Compta.TableDividende.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerDividende(int id)
		{
			return this.ContexteD_Compta.TableDividende.DeleteEnregistrement(id);
		}

		public DocumentCompte RecupDocumentCompte(int id)
		{
			return this.ContexteD_Compta.TableDocumentCompte.SelectUneEntite(id);
		}

		public DocumentCompte[] RecupDocumentComptes()
		{
			this.ContexteD_Compta.TableDocumentCompte.recupAll();
			return this.ContexteD_Compta.TableDocumentCompte.Entites;
		}

		/// <summary>
		/// DocumentCompte records are keyed by integer and filtered by a string linked code through
		/// SelectEntitesParCptCode.
		/// </summary>
		public DocumentCompte[] RecupDocumentComptesParCptCode(string lieId)
		{
			return this.ContexteD_Compta.TableDocumentCompte.SelectEntitesParCptCode(lieId);
		}

		public DocumentCompte SauverDocumentCompte(DocumentCompte entite)
		{
			return this.ContexteD_Compta.TableDocumentCompte.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerDocumentCompte(int id)
		{
			return this.ContexteD_Compta.TableDocumentCompte.DeleteEnregistrement(id);
		}

		private bool SupprimerDocumentComptesParCptCode(string lieId)
		{
			return this.ContexteD_Compta.TableDocumentCompte.DeleteParCptCode(lieId);
		}

		public DocumentCycle RecupDocumentCycle(int id)
		{
			return this.ContexteD_Compta.TableDocumentCycle.SelectUneEntite(id);
		}

		public DocumentCycle[] RecupDocumentCycles()
		{
			this.ContexteD_Compta.TableDocumentCycle.recupAll();
			return this.ContexteD_Compta.TableDocumentCycle.Entites;
		}

		public DocumentCycle SauverDocumentCycle(DocumentCycle entite)
		{
			return this.ContexteD_Compta.TableDocumentCycle.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerDocumentCycle(int id)
		{
			return this.ContexteD_Compta.TableDocumentCycle.DeleteEnregistrement(id);
		}

		public DusTva RecupDusTva(int id)
		{
			return this.ContexteD_Compta.TableDusTva.SelectUneEntite(id);
		}

		public DusTva[] RecupDusTvas()
		{
			this.ContexteD_Compta.TableDusTva.recupAll();
			return this.ContexteD_Compta.TableDusTva.Entites;
		}

		/// <summary>
		/// DusTva has two filters with different key types: an integer here and a string in the
		/// next method. Passing a value to the wrong overload fails at compile time rather than
		/// silently matching.
		/// </summary>
		public DusTva[] RecupDusTvasParCtCode(int lieId)
		{
			return this.ContexteD_Compta.TableDusTva.SelectEntitesParCtCode(lieId);
		}

		public DusTva[] RecupDusTvasParTvaCode(string lieId)
		{
			return this.ContexteD_Compta.TableDusTva.SelectEntitesParTvaCode(lieId);
		}

		public DusTva SauverDusTva(DusTva entite)
		{
			return this.ContexteD_Compta.TableDusTva.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerDusTva(int id)
		{
			return this.ContexteD_Compta.TableDusTva.DeleteEnregistrement(id);
		}

		/// <summary>
		/// Integer-coded grouped delete, the counterpart of RecupDusTvasParCtCode.
		/// </summary>
		private bool SupprimerDusTvasParCtCode(int lieId)
		{
			return this.ContexteD_Compta.TableDusTva.DeleteParCtCode(lieId);
		}

		/// <summary>
		/// String-coded grouped delete, the counterpart of RecupDusTvasParTvaCode.
		/// </summary>
		private bool SupprimerDusTvasParTvaCode(string lieId)
		{
			return this.ContexteD_Compta.TableDusTva.DeleteParTvaCode(lieId);
		}

		public Echeance RecupEcheance(int id)
		{
			return this.ContexteD_Compta.TableEcheance.SelectUneEntite(id);
		}

		public Echeance[] RecupEcheances()
		{
			this.ContexteD_Compta.TableEcheance.recupAll();
			return this.ContexteD_Compta.TableEcheance.Entites;
		}

		/// <summary>
		/// Echeances are filtered by an integer linked code, and the matching grouped delete takes
		/// the same integer.
		/// </summary>
		public Echeance[] RecupEcheancesParLeCode(int lieId)
		{
			return this.ContexteD_Compta.TableEcheance.SelectEntitesParLeCode(lieId);
		}

		public Echeance SauverEcheance(Echeance entite)
		{
			return this.ContexteD_Compta.TableEcheance.SauvegardeEnregistrement(entite);
		}

		private bool SupprimerEcheance(int id)
		{
			return this.ContexteD_Compta.TableEcheance.DeleteEnregistrement(id);
		}

		private bool SupprimerEcheancesParLeCode(int lieId)
		{
			return this.ContexteD_Compta.TableEcheance.DeleteParLeCode(lieId);
		}

		/// <summary>
		/// Ecriture records are looked up by an integer key through the same SelectUneEntite
		/// pattern as the other tables.
		/// </summary>
		public Ecriture RecupEcriture(int id)
		{
			return this.ContexteD_Compta.TableEcriture.SelectUneEntite(id);
		}

		/// <summary>
		/// Loads all writing records into the table with recupAll before returning its Entites
		/// array.
		/// </summary>
		public Ecriture[] RecupEcritures()
		{
			this.ContexteD_Compta.TableEcriture.recupAll();
			return this.ContexteD_Compta.TableEcriture.Entites;
		}

		/// <summary>
		/// Filters writings by a string journal code, the same kind of key
		/// RecupBordereausParJnlCode takes.
		/// </summary>
		public Ecriture[] RecupEcrituresParJnlCode(string lieId)
		{
			return this.ContexteD_Compta.TableEcriture.SelectEntitesParJnlCode(lieId);
		}
        #endregion
    }
}
