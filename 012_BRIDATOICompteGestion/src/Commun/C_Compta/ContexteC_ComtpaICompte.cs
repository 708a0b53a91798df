/*
 * Gives one place to reach the table-access objects of the accounting database, all built on the
 * connection passed to the constructor. Each table property builds its table object on first read,
 * keeps it in a private field, and returns that same instance on later reads. Any records a table
 * object has loaded therefore stay with it. RazCache sets every one of those fields back to null,
 * so the next read of each property builds a fresh object from the current connection. No table is
 * created until its property is read.
 */
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// cnx is inherited from BRIDATOMetier; this class assigns it only in the constructor and reads
    /// it in every table property.
    /// </summary>
    public class ContexteC_ComtpaICompte : BRIDATOMetier
    {
        /// <summary>
        /// Storing the connection is the only setup. Every property below passes cnx to the table
        /// it builds, so all tables made by one context share that connection.
        /// </summary>
        public ContexteC_ComtpaICompte(BRIDATOBddCnx connexion)
        {
            cnx = connexion;
        }

		#region TableBridatoBanque
		/// <summary>
		/// Backing fields start null, which is what makes each getter build its table on first
		/// read; RazCache returns them to this state.
		/// </summary>
		private BRIDATOTableBridato_banque tableBridatoBanque = null;
        public BRIDATOTableBridato_banque TableBridatoBanque
        {
			// The ?? assignment builds the table only while the field is null and returns the
			// stored instance afterwards. The first read of TableBridatoBanque creates one object,
			// and a second read returns the same reference.
			get { return tableBridatoBanque ?? (tableBridatoBanque = new BRIDATOTableBridato_banque(cnx)); }
        }
		#endregion


		#region TableBridatoBanqueInterface
		private BRIDATOTableBridato_banque_interface tableBridatoBanqueInterface = null;
        public BRIDATOTableBridato_banque_interface TableBridatoBanqueInterface
        {
			// Same lazy build as TableBridatoBanque. The banque, banque_interface, banque_lib and
			// banque_param tables are each cached in their own field.
			get { return tableBridatoBanqueInterface ?? (tableBridatoBanqueInterface = new BRIDATOTableBridato_banque_interface(cnx)); }
        }
		#endregion


		#region TableBridatoBanqueLib
		private BRIDATOTableBridato_banque_lib tableBridatoBanqueLib = null;
        public BRIDATOTableBridato_banque_lib TableBridatoBanqueLib
        {
			get { return tableBridatoBanqueLib ?? (tableBridatoBanqueLib = new BRIDATOTableBridato_banque_lib(cnx)); }
        }
		#endregion


		#region TableBridatoBanqueParam
		private BRIDATOTableBridato_banque_param tableBridatoBanqueParam = null;
        public BRIDATOTableBridato_banque_param TableBridatoBanqueParam
        {
			get { return tableBridatoBanqueParam ?? (tableBridatoBanqueParam = new BRIDATOTableBridato_banque_param(cnx)); }
        }
		#endregion


		#region TableArchivageAdnCompta
		private BRIDATOTableArchivage_adn_compta tableArchivageAdnCompta = null;
        public BRIDATOTableArchivage_adn_compta TableArchivageAdnCompta
        {
			// Returns one BRIDATOTableArchivage_adn_compta per context; a second context on
			// another connection keeps its own instance.
			get { return tableArchivageAdnCompta ?? (tableArchivageAdnCompta = new BRIDATOTableArchivage_adn_compta(cnx)); }
        }
		#endregion


		#region TableBanque_tiers
		/// <summary>
		/// The field is named tableBanqueTiers while the property is TableBanque_tiers; RazCache
		/// clears it under the field name.
		/// </summary>
		private BRIDATOTableBanque_tiers tableBanqueTiers = null;
        public BRIDATOTableBanque_tiers TableBanque_tiers
        {
			get { return tableBanqueTiers ?? (tableBanqueTiers = new BRIDATOTableBanque_tiers(cnx)); }
        }
		#endregion


		#region TableCabinetParametre
		private BRIDATOTableCabinet_parametre tableCabinetParametre = null;
        public BRIDATOTableCabinet_parametre TableCabinetParametre
        {
			get { return tableCabinetParametre ?? (tableCabinetParametre = new BRIDATOTableCabinet_parametre(cnx)); }
        }
		#endregion


		#region TableCategorie
		private BRIDATOTableCategorie tableCategorie = null;
        public BRIDATOTableCategorie TableCategorie
        {
			get { return tableCategorie ?? (tableCategorie = new BRIDATOTableCategorie(cnx)); }
        }
		#endregion


		#region TableControleBalCd
		private BRIDATOTableControle_bal_cd tableControleBalCd = null;
        public BRIDATOTableControle_bal_cd TableControleBalCd
        {
			get { return tableControleBalCd ?? (tableControleBalCd = new BRIDATOTableControle_bal_cd(cnx)); }
        }
		#endregion


		#region TableControleBalPers
		private BRIDATOTableControle_bal_pers tableControleBalPers = null;
        public BRIDATOTableControle_bal_pers TableControleBalPers
        {
			get { return tableControleBalPers ?? (tableControleBalPers = new BRIDATOTableControle_bal_pers(cnx)); }
        }
		#endregion


		#region TableCorrespEic
		private BRIDATOTableCorresp_eic tableCorrespEic = null;
        public BRIDATOTableCorresp_eic TableCorrespEic
        {
			get { return tableCorrespEic ?? (tableCorrespEic = new BRIDATOTableCorresp_eic(cnx)); }
        }
		#endregion


		#region TableCycle
		private BRIDATOTableCycle tableCycle = null;
        public BRIDATOTableCycle TableCycle
        {
			// TableCycle and TableCycleOri use distinct fields, so building one leaves the other
			// untouched.
			get { return tableCycle ?? (tableCycle = new BRIDATOTableCycle(cnx)); }
        }
		#endregion


		#region TableCycleOri
		private BRIDATOTableCycle_ori tableCycleOri = null;
        public BRIDATOTableCycle_ori TableCycleOri
        {
			get { return tableCycleOri ?? (tableCycleOri = new BRIDATOTableCycle_ori(cnx)); }
        }
		#endregion


		#region TableDestinataire
		private BRIDATOTableDestinataire tableDestinataire = null;
        public BRIDATOTableDestinataire TableDestinataire
        {
			get { return tableDestinataire ?? (tableDestinataire = new BRIDATOTableDestinataire(cnx)); }
        }
		#endregion


		#region TableDestinataireNote
		private BRIDATOTableDestinataire_note tableDestinataireNote = null;
        public BRIDATOTableDestinataire_note TableDestinataireNote
        {
			get { return tableDestinataireNote ?? (tableDestinataireNote = new BRIDATOTableDestinataire_note(cnx)); }
        }
		#endregion


		#region TableDocumentCycle
		private BRIDATOTableDocument_cycle tableDocumentCycle = null;
        public BRIDATOTableDocument_cycle TableDocumentCycle
        {
			get { return tableDocumentCycle ?? (tableDocumentCycle = new BRIDATOTableDocument_cycle(cnx)); }
        }
		#endregion


		#region TableEcritureType
		private BRIDATOTableEcriture_type tableEcritureType = null;
        public BRIDATOTableEcriture_type TableEcritureType
        {
			// Each property only constructs its table; loading any rows is left to the calls made
			// on the returned object.
			get { return tableEcritureType ?? (tableEcritureType = new BRIDATOTableEcriture_type(cnx)); }
        }
		#endregion


		#region TableEdi2561
		private BRIDATOTableEdi2561 tableEdi2561 = null;
        public BRIDATOTableEdi2561 TableEdi2561
        {
			get { return tableEdi2561 ?? (tableEdi2561 = new BRIDATOTableEdi2561(cnx)); }
        }
		#endregion


		#region TableGenEdiTdfc
		private BRIDATOTableGen_edi_tdfc tableGenEdiTdfc = null;
        public BRIDATOTableGen_edi_tdfc TableGenEdiTdfc
        {
			get { return tableGenEdiTdfc ?? (tableGenEdiTdfc = new BRIDATOTableGen_edi_tdfc(cnx)); }
        }
		#endregion


		#region TableIntImmo
		private BRIDATOTableInt_immo tableIntImmo = null;
        public BRIDATOTableInt_immo TableIntImmo
        {
			get { return tableIntImmo ?? (tableIntImmo = new BRIDATOTableInt_immo(cnx)); }
        }
		#endregion


		#region TableIntImmoDetail
		private BRIDATOTableInt_immo_detail tableIntImmoDetail = null;
        public BRIDATOTableInt_immo_detail TableIntImmoDetail
        {
			get { return tableIntImmoDetail ?? (tableIntImmoDetail = new BRIDATOTableInt_immo_detail(cnx)); }
        }
		#endregion


		#region TableInterface
		private BRIDATOTableInterface tableInterface = null;
        public BRIDATOTableInterface TableInterface
        {
			// Four interface tables follow with the same pattern. Each is independent, so reading
			// TableInterfaceBalance does not build TableInterface.
			get { return tableInterface ?? (tableInterface = new BRIDATOTableInterface(cnx)); }
        }
		#endregion


		#region TableInterfaceBalance
		private BRIDATOTableInterface_balance tableInterfaceBalance = null;
        public BRIDATOTableInterface_balance TableInterfaceBalance
        {
			get { return tableInterfaceBalance ?? (tableInterfaceBalance = new BRIDATOTableInterface_balance(cnx)); }
        }
		#endregion


		#region TableInterfaceEcriture
		private BRIDATOTableInterface_ecriture tableInterfaceEcriture = null;
        public BRIDATOTableInterface_ecriture TableInterfaceEcriture
        {
			get { return tableInterfaceEcriture ?? (tableInterfaceEcriture = new BRIDATOTableInterface_ecriture(cnx)); }
        }
		#endregion


		#region TableInterfaceQuadra
		private BRIDATOTableInterface_quadra tableInterfaceQuadra = null;
        public BRIDATOTableInterface_quadra TableInterfaceQuadra
        {
			get { return tableInterfaceQuadra ?? (tableInterfaceQuadra = new BRIDATOTableInterface_quadra(cnx)); }
        }
		#endregion


		#region TableLignePlanEcheancier
		private BRIDATOTableLigne_plan_echeancier tableLignePlanEcheancier = null;
        public BRIDATOTableLigne_plan_echeancier TableLignePlanEcheancier
        {
			get { return tableLignePlanEcheancier ?? (tableLignePlanEcheancier = new BRIDATOTableLigne_plan_echeancier(cnx)); }
        }
		#endregion


		#region TableLigneType
		private BRIDATOTableLigne_type tableLigneType = null;
        public BRIDATOTableLigne_type TableLigneType
        {
			get { return tableLigneType ?? (tableLigneType = new BRIDATOTableLigne_type(cnx)); }
        }
		#endregion


		#region TableListeImport
		private BRIDATOTableListe_import tableListeImport = null;
        public BRIDATOTableListe_import TableListeImport
        {
			get { return tableListeImport ?? (tableListeImport = new BRIDATOTableListe_import(cnx)); }
        }
		#endregion


		#region TableLocaux
		private BRIDATOTableLocaux tableLocaux = null;
        public BRIDATOTableLocaux TableLocaux
        {
			get { return tableLocaux ?? (tableLocaux = new BRIDATOTableLocaux(cnx)); }
        }
		#endregion


		#region TableTalravex
		/// <summary>
		/// TableTalravex is declared before TableMission but reset after it in RazCache; order
		/// there has no effect, as long as every field is listed.
		/// </summary>
		private BRIDATOTableTalravex tableTalravex = null;
        public BRIDATOTableTalravex TableTalravex
        {
			get { return tableTalravex ?? (tableTalravex = new BRIDATOTableTalravex(cnx)); }
        }
		#endregion


		#region TableMission
		private BRIDATOTableMission tableMission = null;
        public BRIDATOTableMission TableMission
        {
			get { return tableMission ?? (tableMission = new BRIDATOTableMission(cnx)); }
        }
		#endregion


		#region TableParametrage
		private BRIDATOTableParametrage tableParametrage = null;
        public BRIDATOTableParametrage TableParametrage
        {
			// Returns either the stored field or the table just built and stored, so it never
			// returns null once construction succeeds.
			get { return tableParametrage ?? (tableParametrage = new BRIDATOTableParametrage(cnx)); }
        }
		#endregion


		#region TablePlafondCo2
		private BRIDATOTablePlafond_co2 tablePlafondCo2 = null;
        public BRIDATOTablePlafond_co2 TablePlafondCo2
        {
			get { return tablePlafondCo2 ?? (tablePlafondCo2 = new BRIDATOTablePlafond_co2(cnx)); }
        }
		#endregion


		#region TablePlanClassementCycle
		private BRIDATOTablePlan_classement_cycle tablePlanClassementCycle = null;
        public BRIDATOTablePlan_classement_cycle TablePlanClassementCycle
        {
			get { return tablePlanClassementCycle ?? (tablePlanClassementCycle = new BRIDATOTablePlan_classement_cycle(cnx)); }
        }
		#endregion


		#region TablePlanEcheancier
		private BRIDATOTablePlan_echeancier tablePlanEcheancier = null;
        public BRIDATOTablePlan_echeancier TablePlanEcheancier
        {
			get { return tablePlanEcheancier ?? (tablePlanEcheancier = new BRIDATOTablePlan_echeancier(cnx)); }
        }
		#endregion


		#region TablePlanReference
		private BRIDATOTablePlan_reference tablePlanReference = null;
        public BRIDATOTablePlan_reference TablePlanReference
        {
			// Like every getter here, the table is created with cnx as it stands at first read,
			// not as it stood when the context was built.
			get { return tablePlanReference ?? (tablePlanReference = new BRIDATOTablePlan_reference(cnx)); }
        }
		#endregion


		#region TableRacineCycle
		private BRIDATOTableRacine_cycle tableRacineCycle = null;
        public BRIDATOTableRacine_cycle TableRacineCycle
        {
			get { return tableRacineCycle ?? (tableRacineCycle = new BRIDATOTableRacine_cycle(cnx)); }
        }
		#endregion


		#region TableRacineReference
		private BRIDATOTableRacine_reference tableRacineReference = null;
        public BRIDATOTableRacine_reference TableRacineReference
        {
			get { return tableRacineReference ?? (tableRacineReference = new BRIDATOTableRacine_reference(cnx)); }
        }
		#endregion


		#region TableRecoTiers
		private BRIDATOTableReco_tiers tableRecoTiers = null;
        public BRIDATOTableReco_tiers TableRecoTiers
        {
			get { return tableRecoTiers ?? (tableRecoTiers = new BRIDATOTableReco_tiers(cnx)); }
        }
		#endregion


		#region TableTiers
		private BRIDATOTableTiers tableTiers = null;
        public BRIDATOTableTiers TableTiers
        {
			// A caller holding this returned reference keeps using it even after RazCache; only
			// later reads of the property see a new object.
			get { return tableTiers ?? (tableTiers = new BRIDATOTableTiers(cnx)); }
        }
		#endregion


		#region TableTransfertEdiliasse
		/// <summary>
		/// Built from BRIDATOTableTransfert_ediliasse, the table type that
		/// BRIDATOEnrTransfert_ediliasse names in getTypeBRIDATOTable.
		/// </summary>
		private BRIDATOTableTransfert_ediliasse tableTransfertEdiliasse = null;
        public BRIDATOTableTransfert_ediliasse TableTransfertEdiliasse
        {
			get { return tableTransfertEdiliasse ?? (tableTransfertEdiliasse = new BRIDATOTableTransfert_ediliasse(cnx)); }
        }
		#endregion


		#region TableVersionCCompta
		/// <summary>
		/// Backs TableVersionCCompta. That table class passes cnx and false to BRIDATOTable and
		/// keeps records in enregistrements, which its Entites property converts, so the cached
		/// instance carries those records between reads.
		/// </summary>
		private BRIDATOTableVersion_c_compta tableVersionCCompta = null;
        public BRIDATOTableVersion_c_compta TableVersionCCompta
        {
			// Calls made through this property share one cached object. For example,
			// SauvegardeEnregistrement followed by SelectUneEntite both act on the instance built
			// at the first read.
			get { return tableVersionCCompta ?? (tableVersionCCompta = new BRIDATOTableVersion_c_compta(cnx)); }
        }
		#endregion


        /// <summary>
        /// Resets all 42 cached table fields to null without touching the connection. Afterwards,
        /// reading TableTiers builds a new BRIDATOTableTiers with the current cnx. Any reference a
        /// caller kept still points to the old object and its state. A newly added table must also
        /// be listed here, or its cached object would survive a reset.
        /// </summary>
        public void RazCache()
        {
			// The order of these assignments has no effect; each one only drops a single cached
			// reference.
			tableBridatoBanque = null;
			tableBridatoBanqueInterface = null;
			tableBridatoBanqueLib = null;
			tableBridatoBanqueParam = null;
			tableArchivageAdnCompta = null;
			tableBanqueTiers = null;
			tableCabinetParametre = null;
			tableCategorie = null;
			tableControleBalCd = null;
			tableControleBalPers = null;
			tableCorrespEic = null;
			tableCycle = null;
			tableCycleOri = null;
			tableDestinataire = null;
			tableDestinataireNote = null;
			tableDocumentCycle = null;
			tableEcritureType = null;
			tableEdi2561 = null;
			tableGenEdiTdfc = null;
			tableIntImmo = null;
			tableIntImmoDetail = null;
			tableInterface = null;
			tableInterfaceBalance = null;
			tableInterfaceEcriture = null;
			tableInterfaceQuadra = null;
			tableLignePlanEcheancier = null;
			tableLigneType = null;
			tableListeImport = null;
			tableLocaux = null;
			tableMission = null;
			tableTalravex = null;
			tableParametrage = null;
			tablePlafondCo2 = null;
			tablePlanClassementCycle = null;
			tablePlanEcheancier = null;
			tablePlanReference = null;
			tableRacineCycle = null;
			tableRacineReference = null;
			tableRecoTiers = null;
			tableTiers = null;
			tableTransfertEdiliasse = null;
			// Last field reset; the instance dropped here is rebuilt on the next read of
			// TableVersionCCompta.
			tableVersionCCompta = null;
		}
	}
	

}
