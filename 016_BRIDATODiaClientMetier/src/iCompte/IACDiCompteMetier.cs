/*
 * Declares the contract for a business service over an accounting dossier. IACDiCompteMetier
 * inherits IACDiCompteMetierBase, so any implementer must also expose the two read-only contexts
 * and RazContextes. For each dossier entity, the contract lists the same three members: fetch one
 * by key, fetch all as an array, and save one. Sauver takes and returns the same entity type. Most
 * entities use an int key; others, such as Compte, Journal and Avancement, use a string. A final
 * group of methods takes account codes, periods or flags and returns a single string instead of
 * entities.
 */
#region NameSpace

using BRIDATO.ICompte.Gestion.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using System.Runtime.InteropServices;


#endregion


namespace BRIDATO.DiaClient.Metier.iCompte
{
	using Avancement = BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Avancement;

	/// <summary>
	/// Gestion des entités du dossier de Compta
	/// </summary>
	public interface IACDiCompteMetier : IACDiCompteMetierBase
	{
		/// <summary>
		/// The four BridatoBanque groups follow the same Recup, plural Recup and Sauver pattern as
		/// every group below them, and each is keyed by an int.
		/// </summary>
		BridatoBanqueInfo RecupBridatoBanqueInfo(int id);
		BridatoBanqueInfo[] RecupBridatoBanqueInfos();
		BridatoBanqueInfo SauverBridatoBanqueInfo(BridatoBanqueInfo entite);

		BridatoBanqueLigne RecupBridatoBanqueLigne(int id);
		BridatoBanqueLigne[] RecupBridatoBanqueLignes();
		BridatoBanqueLigne SauverBridatoBanqueLigne(BridatoBanqueLigne entite);

		BridatoBanqueParam RecupBridatoBanqueParam(int id);
		BridatoBanqueParam[] RecupBridatoBanqueParams();
		BridatoBanqueParam SauverBridatoBanqueParam(BridatoBanqueParam entite);

		BridatoBanqueVentile RecupBridatoBanqueVentile(int id);
		BridatoBanqueVentile[] RecupBridatoBanqueVentiles();
		BridatoBanqueVentile SauverBridatoBanqueVentile(BridatoBanqueVentile entite);

		Analytique RecupAnalytique(int id);
		Analytique[] RecupAnalytiques();
		Analytique SauverAnalytique(Analytique entite);

		Archivage RecupArchivage(int id);
		Archivage[] RecupArchivages();
		Archivage SauverArchivage(Archivage entite);

		/// <summary>
		/// ArchivageNotes is keyed by a string, while Archivage just above is keyed by an int. The
		/// plural method is its name plus an s, as with RecupBiPtsSensibless, RecupSauveInfoss and
		/// RecupTierss, and callers must use these spellings as they stand.
		/// </summary>
		ArchivageNotes RecupArchivageNotes(string id);
		ArchivageNotes[] RecupArchivageNotess();
		ArchivageNotes SauverArchivageNotes(ArchivageNotes entite);

		Associe RecupAssocie(int id);
		Associe[] RecupAssocies();
		Associe SauverAssocie(Associe entite);

		AutreCompteHt RecupAutreCompteHt(int id);
		AutreCompteHt[] RecupAutreCompteHts();
		AutreCompteHt SauverAutreCompteHt(AutreCompteHt entite);

		/// <summary>
		/// The using alias declared inside the namespace binds Avancement to the type in
		/// Entites.Dossier.D_Compta. These three members therefore use that type whatever the
		/// imported namespaces also contain.
		/// </summary>
		Avancement RecupAvancement(string id);
		Avancement[] RecupAvancements();
		Avancement SauverAvancement(Avancement entite);

		/// <summary>
		/// Balance is a dossier entity fetched by a string key. It is a different type from the
		/// APIBalanceEntite arrays returned by the balance methods of IACDIcompteMetierAPI, which
		/// filter by account and date range.
		/// </summary>
		Balance RecupBalance(string id);
		Balance[] RecupBalances();
		Balance SauverBalance(Balance entite);

		Banque RecupBanque(int id);
		Banque[] RecupBanques();
		Banque SauverBanque(Banque entite);

		BiPtsSensibles RecupBiPtsSensibles(string id);
		BiPtsSensibles[] RecupBiPtsSensibless();
		BiPtsSensibles SauverBiPtsSensibles(BiPtsSensibles entite);

		Bordereau RecupBordereau(int id);
		Bordereau[] RecupBordereaus();
		Bordereau SauverBordereau(Bordereau entite);

		Budget RecupBudget(int id);
		Budget[] RecupBudgets();
		Budget SauverBudget(Budget entite);

		BudgetRepartition RecupBudgetRepartition(string id);
		BudgetRepartition[] RecupBudgetRepartitions();
		BudgetRepartition SauverBudgetRepartition(BudgetRepartition entite);

		BudgetSection RecupBudgetSection(string id);
		BudgetSection[] RecupBudgetSections();
		BudgetSection SauverBudgetSection(BudgetSection entite);

		CerfaTva RecupCerfaTva(int id);
		CerfaTva[] RecupCerfaTvas();
		CerfaTva SauverCerfaTva(CerfaTva entite);

		CleRepartition RecupCleRepartition(string id);
		CleRepartition[] RecupCleRepartitions();
		CleRepartition SauverCleRepartition(CleRepartition entite);

		CltMtForce RecupCltMtForce(string id);
		CltMtForce[] RecupCltMtForces();
		CltMtForce SauverCltMtForce(CltMtForce entite);

		/// <summary>
		/// Compte and Journal take a string key, while Ecriture and LigneEcriture take an int. A
		/// caller moving between accounts, journals and entries cannot use one key type for all of
		/// them.
		/// </summary>
		Compte RecupCompte(string id);
		Compte[] RecupComptes();
		Compte SauverCompte(Compte entite);

		DestinataireNote RecupDestinataireNote(string id);
		DestinataireNote[] RecupDestinataireNotes();
		DestinataireNote SauverDestinataireNote(DestinataireNote entite);

		DetailSocMembre RecupDetailSocMembre(int id);
		DetailSocMembre[] RecupDetailSocMembres();
		DetailSocMembre SauverDetailSocMembre(DetailSocMembre entite);

		Dividende RecupDividende(int id);
		Dividende[] RecupDividendes();
		Dividende SauverDividende(Dividende entite);

		DusTva RecupDusTva(int id);
		DusTva[] RecupDusTvas();
		DusTva SauverDusTva(DusTva entite);

		Echeance RecupEcheance(int id);
		Echeance[] RecupEcheances();
		Echeance SauverEcheance(Echeance entite);

		Ecriture RecupEcriture(int id);
		Ecriture[] RecupEcritures();
		Ecriture SauverEcriture(Ecriture entite);

		EcritureType RecupEcritureType(string id);
		EcritureType[] RecupEcritureTypes();
		EcritureType SauverEcritureType(EcritureType entite);

		EncTva RecupEncTva(int id);
		EncTva[] RecupEncTvas();
		EncTva SauverEncTva(EncTva entite);

		ExtraComptable RecupExtraComptable(int id);
		ExtraComptable[] RecupExtraComptables();
		ExtraComptable SauverExtraComptable(ExtraComptable entite);

		Fonction RecupFonction(string id);
		Fonction[] RecupFonctions();
		Fonction SauverFonction(Fonction entite);

		HistoAnalytique RecupHistoAnalytique(int id);
		HistoAnalytique[] RecupHistoAnalytiques();
		HistoAnalytique SauverHistoAnalytique(HistoAnalytique entite);

		HistoEcriture RecupHistoEcriture(int id);
		HistoEcriture[] RecupHistoEcritures();
		HistoEcriture SauverHistoEcriture(HistoEcriture entite);

		HistoLigneEcriture RecupHistoLigneEcriture(int id);
		HistoLigneEcriture[] RecupHistoLigneEcritures();
		HistoLigneEcriture SauverHistoLigneEcriture(HistoLigneEcriture entite);

		InfosFenetre RecupInfosFenetre(int id);
		InfosFenetre[] RecupInfosFenetres();
		InfosFenetre SauverInfosFenetre(InfosFenetre entite);

		InfosModele RecupInfosModele(int id);
		InfosModele[] RecupInfosModeles();
		InfosModele SauverInfosModele(InfosModele entite);

		InterfaceEcriture RecupInterfaceEcriture(int id);
		InterfaceEcriture[] RecupInterfaceEcritures();
		InterfaceEcriture SauverInterfaceEcriture(InterfaceEcriture entite);

		Journal RecupJournal(string id);
		Journal[] RecupJournals();
		Journal SauverJournal(Journal entite);

		Lettre RecupLettre(int id);
		Lettre[] RecupLettres();
		Lettre SauverLettre(Lettre entite);

		LibelleAbrege RecupLibelleAbrege(int id);
		LibelleAbrege[] RecupLibelleAbreges();
		LibelleAbrege SauverLibelleAbrege(LibelleAbrege entite);

		LigneBordereau RecupLigneBordereau(int id);
		LigneBordereau[] RecupLigneBordereaus();
		LigneBordereau SauverLigneBordereau(LigneBordereau entite);

		LigneCerfaTva RecupLigneCerfaTva(int id);
		LigneCerfaTva[] RecupLigneCerfaTvas();
		LigneCerfaTva SauverLigneCerfaTva(LigneCerfaTva entite);

		LigneEcriture RecupLigneEcriture(int id);
		LigneEcriture[] RecupLigneEcritures();
		LigneEcriture SauverLigneEcriture(LigneEcriture entite);

		LigneRepartition RecupLigneRepartition(int id);
		LigneRepartition[] RecupLigneRepartitions();
		LigneRepartition SauverLigneRepartition(LigneRepartition entite);

		LigneTvaEncaissement RecupLigneTvaEncaissement(int id);
		LigneTvaEncaissement[] RecupLigneTvaEncaissements();
		LigneTvaEncaissement SauverLigneTvaEncaissement(LigneTvaEncaissement entite);

		LigneType RecupLigneType(int id);
		LigneType[] RecupLigneTypes();
		LigneType SauverLigneType(LigneType entite);

		ListeSocieteMembre RecupListeSocieteMembre(int id);
		ListeSocieteMembre[] RecupListeSocieteMembres();
		ListeSocieteMembre SauverListeSocieteMembre(ListeSocieteMembre entite);

		Modele RecupModele(int id);
		Modele[] RecupModeles();
		Modele SauverModele(Modele entite);

		ParametreDossier RecupParametreDossier(int id);
		ParametreDossier[] RecupParametreDossiers();
		ParametreDossier SauverParametreDossier(ParametreDossier entite);

		RcmCerfa RecupRcmCerfa(string id);
		RcmCerfa[] RecupRcmCerfas();
		RcmCerfa SauverRcmCerfa(RcmCerfa entite);

		Regroupement RecupRegroupement(string id);
		Regroupement[] RecupRegroupements();
		Regroupement SauverRegroupement(Regroupement entite);

		RegulTva RecupRegulTva(int id);
		RegulTva[] RecupRegulTvas();
		RegulTva SauverRegulTva(RegulTva entite);

		ReleveBq RecupReleveBq(int id);
		ReleveBq[] RecupReleveBqs();
		ReleveBq SauverReleveBq(ReleveBq entite);

		SaisieHt RecupSaisieHt(int id);
		SaisieHt[] RecupSaisieHts();
		SaisieHt SauverSaisieHt(SaisieHt entite);

		SauveInfos RecupSauveInfos(int id);
		SauveInfos[] RecupSauveInfoss();
		SauveInfos SauverSauveInfos(SauveInfos entite);

		SectionAna RecupSectionAna(int id);
		SectionAna[] RecupSectionAnas();
		SectionAna SauverSectionAna(SectionAna entite);

		SynchroEnreg RecupSynchroEnreg(int id);
		SynchroEnreg[] RecupSynchroEnregs();
		SynchroEnreg SauverSynchroEnreg(SynchroEnreg entite);

		Tache RecupTache(int id);
		Tache[] RecupTaches();
		Tache SauverTache(Tache entite);

		Tiers RecupTiers(int id);
		Tiers[] RecupTierss();
		Tiers SauverTiers(Tiers entite);

		/// <summary>
		/// From here to the end, every method returns one string instead of an entity or array.
		/// This contract sets neither the content nor the format of that string, so callers depend
		/// on the implementer for both.
		/// </summary>
		string CalculerTuiles();

		string DetailChiffreAffaire();

		string DetailCharges();

		/// <summary>
		/// This Lettrage, like the one in DetailFournisseur and the EcritureComptePeriode methods,
		/// is a plain bool. In the grand-livre methods of IACDIcompteMetierAPI, Lettrage is a char
		/// that defaults to LettrageEntite.Enum.Tous, so values cannot be passed straight from one
		/// to the other.
		/// </summary>
		string DetailClient(bool Lettrage);

		string DetailFournisseur(bool Lettrage);

		string DetailTresorerie();

		string DetailTresorerieNegative();

		/// <summary>
		/// Here and in EcritureComptePeriode the period is given as an int year and an int month.
		/// EcritureComptePeriodeDebFin and EnCoursComptePeriode take start and end dates as
		/// strings, so any parsing or format check on those belongs to the implementer.
		/// </summary>
		string EcritureCompte(string CptCode, int Annee, int Mois);

		/// <summary>
		/// Report is a second bool next to Lettrage with the same position in
		/// EcritureComptePeriodeDebFin. Callers passing both positionally must keep the Lettrage,
		/// Report order.
		/// </summary>
		string EcritureComptePeriode(string CptCode, int Annee, int Mois, bool Lettrage, bool Report);

		string EcritureComptePeriodeDebFin(string CptCode, string DateDebut, string DateFin, bool Lettrage, bool Report);

		string EnCoursCompte(string CptCode);

		string EnCoursComptePeriode(string CptCode, string DateDebut, string DateFin);

		/// <summary>
		/// OperationsCompteN and OperationsCompteNM1 take only the account code. The period each
		/// one covers is not passed in, so the implementer chooses it.
		/// </summary>
		string OperationsCompteN(string CptCode);

		string OperationsCompteNM1(string CptCode);
	}

	/// <summary>
	/// Gestion des méthodes des iCompteMetier
	/// </summary>
	[ComVisible(false)]
	public interface IACDiCompteMetierBase
	{
		/// <summary>
		/// Le contexte du dossier de Compta
		/// </summary>
		ContexteD_ComptaICompte ContexteD_Compta
		{
			// Only a getter is declared, so callers working through the interface can read the
			// dossier context but cannot replace it.
			get;
		}

		/// <summary>
		/// Le contexte des parametres
		/// </summary>
		ContexteC_ComtpaICompte ContexteC_Compta
		{
			// As with ContexteD_Compta, only a getter is declared. IACDiCompteMetierBase carries
			// ComVisible(false), which hides it from COM clients, while the derived
			// IACDiCompteMetier carries no such attribute in this file.
			get;
		}

		/// <summary>
		/// La méthode RazContextes
		/// </summary>
		void RazContextes();
	}
}
