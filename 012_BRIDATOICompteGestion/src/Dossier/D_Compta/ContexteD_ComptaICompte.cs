/*
 * Hands out one wrapper per table of the accounting folder, all bound to the connection given at
 * construction. Each property returns its cached wrapper or, on first read, builds one from cnx
 * and keeps it, so every caller of the same context shares one instance per table. The constructor
 * only stores the connection, so no table object exists until its property is read. RazCache drops
 * every cached wrapper, and the next read of any property builds a new one from whatever cnx holds
 * at that time. Adding a table means adding a field, a property and a line in RazCache.
 */
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class ContexteD_ComptaICompte : BRIDATOMetier
    {
        #region attributs table

        /// <summary>
        /// Backing fields stay null until their property is first read and go back to null in
        /// RazCache; nothing else in this class assigns them.
        /// </summary>
        private BRIDATOTableBridato_banque_info tableBridatoBanqueInfo;
        private BRIDATOTableBridato_banque_ligne tableBridatoBanqueLigne;
        private BRIDATOTableBridato_banque_param tableBridatoBanqueParam;
        private BRIDATOTableBridato_banque_ventile tableBridatoBanqueVentile;
        private BRIDATOTableBridato_banque_releve tableBridatoBanqueReleve;
        private BRIDATOTableAnalytique tableAnalytique;
        private BRIDATOTableArchivage tableArchivage;
        private BRIDATOTableArchivage_analytique tableArchivage_analytique;
        private BRIDATOTableArchivage_notes tableArchivageNotes;
        private BRIDATOTableAssocie tableAssocie;
        private BRIDATOTableAutre_compte_ht tableAutreCompteHt;
        private BRIDATOTableAvancement tableAvancement;
        private BRIDATOTableBalance tableBalance;
        private BRIDATOTableBanque tableBanque;
        private BRIDATOTableBi_pts_sensibles tableBiPtsSensibles;
        private BRIDATOTableBordereau tableBordereau;
        private BRIDATOTableBudget tableBudget;
        private BRIDATOTableBudget_repartition tableBudgetRepartition;
        private BRIDATOTableBudget_section tableBudgetSection;
        private BRIDATOTableCerfa_tva tableCerfaTva;
        private BRIDATOTableCle_repartition tableCleRepartition;
        private BRIDATOTableClt_mt_force tableCltMtForce;
        private BRIDATOTableClt_mt_force_echeance tableCltMtForceEcheance;
        private BRIDATOTableCommentaire_rapp tableCommentaireRapp;
        private BRIDATOTableCompte tableCompte;
        private BRIDATOTableCompte_tiers tableCompteTiers;
        private BRIDATOTableCompte_reciproque tableCompteReciproque;
        private BRIDATOTableCorresp_modeles_cycles tableCorrespModelesCycles;
        private BRIDATOTableDestinataire_note tableDestinataireNote;
        private BRIDATOTableDetail_soc_membre tableDetailSocMembre;
        private BRIDATOTableDetail_cr_pointage tableDetailCrPointage;
        private BRIDATOTableDocument_compte tableDocumentCompte;
        private BRIDATOTableDocument_cycle tableDocumentCycle;
        private BRIDATOTableDividende tableDividende;
        private BRIDATOTableDus_tva tableDusTva;
        private BRIDATOTableEcheance tableEcheance;
        private BRIDATOTableEcriture tableEcriture;
        private BRIDATOTableEcriture_type tableEcritureType;
        private BRIDATOTableEnc_tva tableEncTva;
        private BRIDATOTableExtra_comptable tableExtraComptable;
        private BRIDATOTableFonction tableFonction;
        private BRIDATOTableHisto_analytique tableHistoAnalytique;
        private BRIDATOTableHisto_ecriture tableHistoEcriture;
        private BRIDATOTableHisto_ligne_ecriture tableHistoLigneEcriture;
        private BRIDATOTableInfos_fenetre tableInfosFenetre;
        private BRIDATOTableInfos_modele tableInfosModele;
        private BRIDATOTableInterface_ecriture tableInterfaceEcriture;
        private BRIDATOTableInterface tableInterface;
        private BRIDATOTableInterface_balance tableInterfaceBalance;
        private BRIDATOTableJournal tableJournal;
        private BRIDATOTableLettre tableLettre;
        private BRIDATOTableLibelle_abrege tableLibelleAbrege;
        private BRIDATOTableLigne_bordereau tableLigneBordereau;
        private BRIDATOTableLigne_cerfa_tva tableLigneCerfaTva;
        private BRIDATOTableLigne_dividende tableLigneDividende;
        private BRIDATOTableLigne_ecriture tableLigneEcriture;
        private BRIDATOTableLigne_repartition tableLigneRepartition;
        private BRIDATOTableLigne_tva_encaissement tableLigneTvaEncaissement;
        private BRIDATOTableLigne_type tableLigneType;
        private BRIDATOTableListe_societe_membre tableListeSocieteMembre;
        private BRIDATOTableLocaux tableLocaux;
        private BRIDATOTableModele tableModele;
        private BRIDATOTableNote_controle_bal tableNoteControleBal;
        private BRIDATOTableNotes_cycle tableNotesCycles;
        private BRIDATOTableParam_edition_da tableParamEditionDa;
        private BRIDATOTableParam_feuille_saisie tableParamFeuilleSaisie;
        private BRIDATOTableParam_import tableParamImport;
        private BRIDATOTableParametre_dossier tableParametreDossier;
        private BRIDATOTableRcm_cerfa tableRcmCerfa;
        private BRIDATOTableReco_tiers tableRecoTiers;
        private BRIDATOTableRegroupement tableRegroupement;
        private BRIDATOTableRegul_tva tableRegulTva;
        private BRIDATOTableReleve_bq tableReleveBq;
        private BRIDATOTableRof tableRof;
        private BRIDATOTableSaisie_ht tableSaisieHt;
        private BRIDATOTableSauveinfos tableSauveInfos;
        private BRIDATOTableSection_ana tableSectionAna;
        private BRIDATOTableSection_ana_rev tableSectionAnaRev;
        private BRIDATOTableSemaphore tableSemaphore;
        private BRIDATOTableSynchro_enreg tableSynchroEnreg;
        private BRIDATOTableTache tableTache;
        private BRIDATOTableTiers tableTiers;
        private BRIDATOTableTva tableTva;
        private BRIDATOTableUnite tableUnite;
        private BRIDATOTableUnite_compte tableUniteCompte;
        private BRIDATOTableUsufruitier tableUsufruitier;
        private BRIDATOTableVersion_d_compta tableVersionDCompta;
        private BRIDATOTableWuser_droit tableWuserDroit;

        #endregion

        #region constructeur

        /// <summary>
        /// Stores the connection in the inherited cnx field, which every table built later
        /// receives.
        /// </summary>
        public ContexteD_ComptaICompte(BRIDATOBddCnx connexion)
        {
            cnx = connexion;
        }

        #endregion

        #region propriétés tables

        /// <summary>
        /// The ?? assigns and returns in one step: the first read builds and stores the wrapper,
        /// and later reads get the same instance. Because new never gives null, the property never
        /// returns null.
        /// </summary>
        public BRIDATOTableBridato_banque_info TableBridatoBanqueInfo
        {
            // Passes cnx as it is at this first read, not as it was when the context was built.
            get { return tableBridatoBanqueInfo ?? (tableBridatoBanqueInfo = new BRIDATOTableBridato_banque_info(cnx)); }
        }

        public BRIDATOTableBridato_banque_ligne TableBridatoBanqueLigne
        {
            get { return tableBridatoBanqueLigne ?? (tableBridatoBanqueLigne = new BRIDATOTableBridato_banque_ligne(cnx)); }
        }

        public BRIDATOTableBridato_banque_param TableBridatoBanqueParam
        {
            get { return tableBridatoBanqueParam ?? (tableBridatoBanqueParam = new BRIDATOTableBridato_banque_param(cnx)); }
        }

        public BRIDATOTableBridato_banque_ventile TableBridatoBanqueVentile
        {
            get { return tableBridatoBanqueVentile ?? (tableBridatoBanqueVentile = new BRIDATOTableBridato_banque_ventile(cnx)); }
        }

        public BRIDATOTableBridato_banque_releve TableBridatoBanqueReleve
        {
            get { return tableBridatoBanqueReleve ?? (tableBridatoBanqueReleve = new BRIDATOTableBridato_banque_releve(cnx)); }
        }

        /// <summary>
        /// A caller that kept this instance can still use it after RazCache, while the property
        /// hands out a freshly built one, so two live wrappers for the same table can exist.
        /// </summary>
        public BRIDATOTableAnalytique TableAnalytique
        {
            get { return tableAnalytique ?? (tableAnalytique = new BRIDATOTableAnalytique(cnx)); }
        }

        public BRIDATOTableArchivage TableArchivage
        {
            get { return tableArchivage ?? (tableArchivage = new BRIDATOTableArchivage(cnx)); }
        }

        /// <summary>
        /// The underscore in the property name matches the field, unlike the other properties.
        /// </summary>
        public BRIDATOTableArchivage_analytique TableArchivage_analytique
        {
            get { return tableArchivage_analytique ?? (tableArchivage_analytique = new BRIDATOTableArchivage_analytique(cnx)); }
        }

        public BRIDATOTableArchivage_notes TableArchivageNotes
        {
            get { return tableArchivageNotes ?? (tableArchivageNotes = new BRIDATOTableArchivage_notes(cnx)); }
        }

        public BRIDATOTableAssocie TableAssocie
        {
            get { return tableAssocie ?? (tableAssocie = new BRIDATOTableAssocie(cnx)); }
        }

        public BRIDATOTableAutre_compte_ht TableAutreCompteHt
        {
            get { return tableAutreCompteHt ?? (tableAutreCompteHt = new BRIDATOTableAutre_compte_ht(cnx)); }
        }

        public BRIDATOTableAvancement TableAvancement
        {
            get { return tableAvancement ?? (tableAvancement = new BRIDATOTableAvancement(cnx)); }
        }

        public BRIDATOTableBalance TableBalance
        {
            get { return tableBalance ?? (tableBalance = new BRIDATOTableBalance(cnx)); }
        }

        /// <summary>
        /// Separate type and field from the five BridatoBanque tables above, each with its own
        /// cached instance.
        /// </summary>
        public BRIDATOTableBanque TableBanque
        {
            get { return tableBanque ?? (tableBanque = new BRIDATOTableBanque(cnx)); }
        }

        public BRIDATOTableBi_pts_sensibles TableBiPtsSensibles
        {
            get { return tableBiPtsSensibles ?? (tableBiPtsSensibles = new BRIDATOTableBi_pts_sensibles(cnx)); }
        }

        public BRIDATOTableBordereau TableBordereau
        {
            get { return tableBordereau ?? (tableBordereau = new BRIDATOTableBordereau(cnx)); }
        }

        public BRIDATOTableBudget TableBudget
        {
            get { return tableBudget ?? (tableBudget = new BRIDATOTableBudget(cnx)); }
        }

        public BRIDATOTableBudget_repartition TableBudgetRepartition
        {
            get { return tableBudgetRepartition ?? (tableBudgetRepartition = new BRIDATOTableBudget_repartition(cnx)); }
        }

        public BRIDATOTableBudget_section TableBudgetSection
        {
            get { return tableBudgetSection ?? (tableBudgetSection = new BRIDATOTableBudget_section(cnx)); }
        }

        public BRIDATOTableCerfa_tva TableCerfaTva
        {
            get { return tableCerfaTva ?? (tableCerfaTva = new BRIDATOTableCerfa_tva(cnx)); }
        }

        public BRIDATOTableCle_repartition TableCleRepartition
        {
            get { return tableCleRepartition ?? (tableCleRepartition = new BRIDATOTableCle_repartition(cnx)); }
        }

        public BRIDATOTableClt_mt_force TableCltMtForce
        {
            get { return tableCltMtForce ?? (tableCltMtForce = new BRIDATOTableClt_mt_force(cnx)); }
        }

        public BRIDATOTableClt_mt_force_echeance TableCltMtForceEcheance
        {
            get { return tableCltMtForceEcheance ?? (tableCltMtForceEcheance = new BRIDATOTableClt_mt_force_echeance(cnx)); }
        }

        public BRIDATOTableCommentaire_rapp TableCommentaireRapp
        {
            get { return tableCommentaireRapp ?? (tableCommentaireRapp = new BRIDATOTableCommentaire_rapp(cnx)); }
        }

        /// <summary>
        /// TableCompte and TableCompteTiers are two independent wrappers; clearing or rebuilding
        /// one leaves the other untouched.
        /// </summary>
        public BRIDATOTableCompte TableCompte
        {
            get { return tableCompte ?? (tableCompte = new BRIDATOTableCompte(cnx)); }
        }

        public BRIDATOTableCompte_tiers TableCompteTiers
        {
            get { return tableCompteTiers ?? (tableCompteTiers = new BRIDATOTableCompte_tiers(cnx)); }
        }

        public BRIDATOTableCompte_reciproque TableCompteReciproque
        {
            get { return tableCompteReciproque ?? (tableCompteReciproque = new BRIDATOTableCompte_reciproque(cnx)); }
        }

        public BRIDATOTableCorresp_modeles_cycles TableCorrespModelesCycles
        {
            get { return tableCorrespModelesCycles ?? (tableCorrespModelesCycles = new BRIDATOTableCorresp_modeles_cycles(cnx)); }
        }

        public BRIDATOTableDestinataire_note TableDestinataireNote
        {
            get { return tableDestinataireNote ?? (tableDestinataireNote = new BRIDATOTableDestinataire_note(cnx)); }
        }

        public BRIDATOTableDetail_soc_membre TableDetailSocMembre
        {
            get { return tableDetailSocMembre ?? (tableDetailSocMembre = new BRIDATOTableDetail_soc_membre(cnx)); }
        }

        public BRIDATOTableDetail_cr_pointage TableDetailCrPointage
        {
            get { return tableDetailCrPointage ?? (tableDetailCrPointage = new BRIDATOTableDetail_cr_pointage(cnx)); }
        }

        /// <summary>
        /// Listed before the two document tables here, while the fields and RazCache list it after
        /// them; match properties to fields by name, not by position.
        /// </summary>
        public BRIDATOTableDividende TableDividende
        {
            get { return tableDividende ?? (tableDividende = new BRIDATOTableDividende(cnx)); }
        }

        public BRIDATOTableDocument_compte TableDocumentCompte
        {
            get { return tableDocumentCompte ?? (tableDocumentCompte = new BRIDATOTableDocument_compte(cnx)); }
        }

        public BRIDATOTableDocument_cycle TableDocumentCycle
        {
            get { return tableDocumentCycle ?? (tableDocumentCycle = new BRIDATOTableDocument_cycle(cnx)); }
        }

        public BRIDATOTableDus_tva TableDusTva
        {
            get { return tableDusTva ?? (tableDusTva = new BRIDATOTableDus_tva(cnx)); }
        }

        public BRIDATOTableEcheance TableEcheance
        {
            get { return tableEcheance ?? (tableEcheance = new BRIDATOTableEcheance(cnx)); }
        }

        /// <summary>
        /// Entries and their lines are two wrappers built separately; neither one builds the other.
        /// </summary>
        public BRIDATOTableEcriture TableEcriture
        {
            get { return tableEcriture ?? (tableEcriture = new BRIDATOTableEcriture(cnx)); }
        }

        public BRIDATOTableEcriture_type TableEcritureType
        {
            get { return tableEcritureType ?? (tableEcritureType = new BRIDATOTableEcriture_type(cnx)); }
        }

        public BRIDATOTableEnc_tva TableEncTva
        {
            get { return tableEncTva ?? (tableEncTva = new BRIDATOTableEnc_tva(cnx)); }
        }

        public BRIDATOTableExtra_comptable TableExtraComptable
        {
            get { return tableExtraComptable ?? (tableExtraComptable = new BRIDATOTableExtra_comptable(cnx)); }
        }

        public BRIDATOTableFonction TableFonction
        {
            get { return tableFonction ?? (tableFonction = new BRIDATOTableFonction(cnx)); }
        }

        public BRIDATOTableHisto_analytique TableHistoAnalytique
        {
            get { return tableHistoAnalytique ?? (tableHistoAnalytique = new BRIDATOTableHisto_analytique(cnx)); }
        }

        /// <summary>
        /// The history tables follow the same first-read rule, so reading only TableHistoEcriture
        /// leaves TableHistoLigneEcriture unbuilt.
        /// </summary>
        public BRIDATOTableHisto_ecriture TableHistoEcriture
        {
            get { return tableHistoEcriture ?? (tableHistoEcriture = new BRIDATOTableHisto_ecriture(cnx)); }
        }

        public BRIDATOTableHisto_ligne_ecriture TableHistoLigneEcriture
        {
            get { return tableHistoLigneEcriture ?? (tableHistoLigneEcriture = new BRIDATOTableHisto_ligne_ecriture(cnx)); }
        }

        public BRIDATOTableInfos_fenetre TableInfosFenetre
        {
            get { return tableInfosFenetre ?? (tableInfosFenetre = new BRIDATOTableInfos_fenetre(cnx)); }
        }

        public BRIDATOTableInfos_modele TableInfosModele
        {
            get { return tableInfosModele ?? (tableInfosModele = new BRIDATOTableInfos_modele(cnx)); }
        }

        public BRIDATOTableInterface_ecriture TableInterfaceEcriture
        {
            get { return tableInterfaceEcriture ?? (tableInterfaceEcriture = new BRIDATOTableInterface_ecriture(cnx)); }
        }

        public BRIDATOTableInterface TableInterface
        {
            get { return tableInterface ?? (tableInterface = new BRIDATOTableInterface(cnx)); }
        }

        public BRIDATOTableInterface_balance TableInterfaceBalance
        {
            get { return tableInterfaceBalance ?? (tableInterfaceBalance = new BRIDATOTableInterface_balance(cnx)); }
        }

        public BRIDATOTableJournal TableJournal
        {
            get { return tableJournal ?? (tableJournal = new BRIDATOTableJournal(cnx)); }
        }

        public BRIDATOTableLettre TableLettre
        {
            get { return tableLettre ?? (tableLettre = new BRIDATOTableLettre(cnx)); }
        }

        public BRIDATOTableLibelle_abrege TableLibelleAbrege
        {
            get { return tableLibelleAbrege ?? (tableLibelleAbrege = new BRIDATOTableLibelle_abrege(cnx)); }
        }

        public BRIDATOTableLigne_bordereau TableLigneBordereau
        {
            get { return tableLigneBordereau ?? (tableLigneBordereau = new BRIDATOTableLigne_bordereau(cnx)); }
        }

        public BRIDATOTableLigne_cerfa_tva TableLigneCerfaTva
        {
            get { return tableLigneCerfaTva ?? (tableLigneCerfaTva = new BRIDATOTableLigne_cerfa_tva(cnx)); }
        }

        public BRIDATOTableLigne_dividende TableLigneDividende
        {
            get { return tableLigneDividende ?? (tableLigneDividende = new BRIDATOTableLigne_dividende(cnx)); }
        }

        public BRIDATOTableLigne_ecriture TableLigneEcriture
        {
            get { return tableLigneEcriture ?? (tableLigneEcriture = new BRIDATOTableLigne_ecriture(cnx)); }
        }

        public BRIDATOTableLigne_repartition TableLigneRepartition
        {
            get { return tableLigneRepartition ?? (tableLigneRepartition = new BRIDATOTableLigne_repartition(cnx)); }
        }

        public BRIDATOTableLigne_tva_encaissement TableLigneTvaEncaissement
        {
            get { return tableLigneTvaEncaissement ?? (tableLigneTvaEncaissement = new BRIDATOTableLigne_tva_encaissement(cnx)); }
        }

        public BRIDATOTableLigne_type TableLigneType
        {
            get { return tableLigneType ?? (tableLigneType = new BRIDATOTableLigne_type(cnx)); }
        }

        public BRIDATOTableListe_societe_membre TableListeSocieteMembre
        {
            get { return tableListeSocieteMembre ?? (tableListeSocieteMembre = new BRIDATOTableListe_societe_membre(cnx)); }
        }

        public BRIDATOTableLocaux TableLocaux
        {
            get { return tableLocaux ?? (tableLocaux = new BRIDATOTableLocaux(cnx)); }
        }

        public BRIDATOTableModele TableModele
        {
            get { return tableModele ?? (tableModele = new BRIDATOTableModele(cnx)); }
        }

        public BRIDATOTableNote_controle_bal TableNoteControleBal
        {
            get { return tableNoteControleBal ?? (tableNoteControleBal = new BRIDATOTableNote_controle_bal(cnx)); }
        }

        /// <summary>
        /// The property name is singular while its field is tableNotesCycles; both refer to the one
        /// BRIDATOTableNotes_cycle wrapper.
        /// </summary>
        public BRIDATOTableNotes_cycle TableNotesCycle
        {
            get { return tableNotesCycles ?? (tableNotesCycles = new BRIDATOTableNotes_cycle(cnx)); }
        }

        public BRIDATOTableParam_edition_da TableParamEditionDa
        {
            get { return tableParamEditionDa ?? (tableParamEditionDa = new BRIDATOTableParam_edition_da(cnx)); }
        }

        public BRIDATOTableParam_feuille_saisie TableParamFeuilleSaisie
        {
            get { return tableParamFeuilleSaisie ?? (tableParamFeuilleSaisie = new BRIDATOTableParam_feuille_saisie(cnx)); }
        }

        public BRIDATOTableParam_import TableParamImport
        {
            get { return tableParamImport ?? (tableParamImport = new BRIDATOTableParam_import(cnx)); }
        }

        public BRIDATOTableParametre_dossier TableParametreDossier
        {
            get { return tableParametreDossier ?? (tableParametreDossier = new BRIDATOTableParametre_dossier(cnx)); }
        }

        public BRIDATOTableRcm_cerfa TableRcmCerfa
        {
            get { return tableRcmCerfa ?? (tableRcmCerfa = new BRIDATOTableRcm_cerfa(cnx)); }
        }

        public BRIDATOTableReco_tiers TableRecoTiers
        {
            get { return tableRecoTiers ?? (tableRecoTiers = new BRIDATOTableReco_tiers(cnx)); }
        }

        public BRIDATOTableRegroupement TableRegroupement
        {
            get { return tableRegroupement ?? (tableRegroupement = new BRIDATOTableRegroupement(cnx)); }
        }

        public BRIDATOTableRegul_tva TableRegulTva
        {
            get { return tableRegulTva ?? (tableRegulTva = new BRIDATOTableRegul_tva(cnx)); }
        }

        public BRIDATOTableReleve_bq TableReleveBq
        {
            get { return tableReleveBq ?? (tableReleveBq = new BRIDATOTableReleve_bq(cnx)); }
        }

        public BRIDATOTableRof TableRof
        {
            get { return tableRof ?? (tableRof = new BRIDATOTableRof(cnx)); }
        }

        public BRIDATOTableSaisie_ht TableSaisieHt
        {
            get { return tableSaisieHt ?? (tableSaisieHt = new BRIDATOTableSaisie_ht(cnx)); }
        }

        public BRIDATOTableSauveinfos TableSauveInfos
        {
            get { return tableSauveInfos ?? (tableSauveInfos = new BRIDATOTableSauveinfos(cnx)); }
        }

        public BRIDATOTableSection_ana TableSectionAna
        {
            get { return tableSectionAna ?? (tableSectionAna = new BRIDATOTableSection_ana(cnx)); }
        }

        public BRIDATOTableSection_ana_rev TableSectionAnaRev
        {
            get { return tableSectionAnaRev ?? (tableSectionAnaRev = new BRIDATOTableSection_ana_rev(cnx)); }
        }

        /// <summary>
        /// Cached per context like the others, so two contexts on the same connection each build
        /// their own instance.
        /// </summary>
        public BRIDATOTableSemaphore TableSemaphore
        {
            get { return tableSemaphore ?? (tableSemaphore = new BRIDATOTableSemaphore(cnx)); }
        }

        public BRIDATOTableSynchro_enreg TableSynchroEnreg
        {
            get { return tableSynchroEnreg ?? (tableSynchroEnreg = new BRIDATOTableSynchro_enreg(cnx)); }
        }

        public BRIDATOTableTache TableTache
        {
            get { return tableTache ?? (tableTache = new BRIDATOTableTache(cnx)); }
        }

        public BRIDATOTableTiers TableTiers
        {
            get { return tableTiers ?? (tableTiers = new BRIDATOTableTiers(cnx)); }
        }

        public BRIDATOTableTva TableTva
        {
            get { return tableTva ?? (tableTva = new BRIDATOTableTva(cnx)); }
        }

        public BRIDATOTableUnite TableUnite
        {
            get { return tableUnite ?? (tableUnite = new BRIDATOTableUnite(cnx)); }
        }

        public BRIDATOTableUnite_compte TableUniteCompte
        {
            get { return tableUniteCompte ?? (tableUniteCompte = new BRIDATOTableUnite_compte(cnx)); }
        }

        public BRIDATOTableUsufruitier TableUsufruitier
        {
            get { return tableUsufruitier ?? (tableUsufruitier = new BRIDATOTableUsufruitier(cnx)); }
        }

        /// <summary>
        /// Built lazily like every other table here.
        /// </summary>
        public BRIDATOTableVersion_d_compta TableVersionDCompta
        {
            get { return tableVersionDCompta ?? (tableVersionDCompta = new BRIDATOTableVersion_d_compta(cnx)); }
        }

        public BRIDATOTableWuser_droit TableWuserDroit
        {
            // Last of the 88 properties; each has a matching field and a matching line in
            // RazCache.
            get { return tableWuserDroit ?? (tableWuserDroit = new BRIDATOTableWuser_droit(cnx)); }
        }
        #endregion
       
        /// <summary>
        /// Sets all 88 backing fields back to null, so the next read of each property builds a new
        /// wrapper. Nothing is closed or disposed here, and cnx is left unchanged.
        /// </summary>
        public void RazCache()
        {
            tableBridatoBanqueInfo = null;
            tableBridatoBanqueLigne = null;
            tableBridatoBanqueParam = null;
            tableBridatoBanqueVentile = null;
            tableBridatoBanqueReleve = null;
            tableAnalytique = null;
            tableArchivage = null;
            tableArchivage_analytique = null;
            tableArchivageNotes = null;
            tableAssocie = null;
            tableAutreCompteHt = null;
            tableAvancement = null;
            tableBalance = null;
            tableBanque = null;
            tableBiPtsSensibles = null;
            tableBordereau = null;
            tableBudget = null;
            tableBudgetRepartition = null;
            tableBudgetSection = null;
            tableCerfaTva = null;
            tableCleRepartition = null;
            tableCltMtForce = null;
            tableCltMtForceEcheance = null;
            tableCommentaireRapp = null;
            tableCompte = null;
            tableCompteTiers = null;
            tableCompteReciproque = null;
            tableCorrespModelesCycles = null;
            tableDestinataireNote = null;
            tableDetailSocMembre = null;
            tableDetailCrPointage = null;
            tableDocumentCompte = null;
            tableDocumentCycle = null;
            tableDividende = null;
            tableDusTva = null;
            tableEcheance = null;
            tableEcriture = null;
            tableEcritureType = null;
            tableEncTva = null;
            tableExtraComptable = null;
            tableFonction = null;
            tableHistoAnalytique = null;
            tableHistoEcriture = null;
            tableHistoLigneEcriture = null;
            tableInfosFenetre = null;
            tableInfosModele = null;
            tableInterfaceEcriture = null;
            tableInterface = null;
            tableInterfaceBalance = null;
            tableJournal = null;
            tableLettre = null;
            tableLibelleAbrege = null;
            tableLigneBordereau = null;
            tableLigneCerfaTva = null;
            tableLigneDividende = null;
            tableLigneEcriture = null;
            tableLigneRepartition = null;
            tableLigneTvaEncaissement = null;
            tableLigneType = null;
            tableListeSocieteMembre = null;
            tableLocaux = null;
            tableModele = null;
            tableNoteControleBal = null;
            tableNotesCycles = null;
            tableParamEditionDa = null;
            tableParamFeuilleSaisie = null;
            tableParamImport = null;
            tableParametreDossier = null;
            tableRcmCerfa = null;
            tableRecoTiers = null;
            tableRegroupement = null;
            tableRegulTva = null;
            tableReleveBq = null;
            tableRof = null;
            tableSaisieHt = null;
            tableSauveInfos = null;
            tableSectionAna = null;
            tableSectionAnaRev = null;
            tableSemaphore = null;
            tableSynchroEnreg = null;
            tableTache = null;
            tableTiers = null;
            tableTva = null;
            tableUnite = null;
            tableUniteCompte = null;
            tableUsufruitier = null;
            tableVersionDCompta = null;
            tableWuserDroit = null;
        }
    }
}
