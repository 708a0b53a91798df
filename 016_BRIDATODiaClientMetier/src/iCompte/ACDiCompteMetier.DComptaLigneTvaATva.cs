/*
 * Exposes read, save and delete operations for each accounting-file entity table. Every method
 * forwards straight to a table object reached through the shared ContexteD_Compta member and
 * returns that table's result unchanged. Single-record reads pass a key to SelectUneEntite, and
 * whole-table reads call recupAll before returning the table's Entites array. Filtered reads and
 * bulk deletes take a linked key, saves return what SauvegardeEnregistrement hands back, and
 * deletes return the table's bool. No method adds validation, caching or error handling, so null
 * keys, missing rows and failures behave however the table objects handle them.
 */
using BRIDATO.ICompte.Gestion;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using Tiers = BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Tiers;

namespace BRIDATO.DiaClient.Metier.iCompte {
    public partial class ACDiCompteMetier : IACDiCompteMetier {

        #region Lignetvaencaissement


        /// <summary>
        /// The two steps run in a fixed order: recupAll first, then the Entites property is read.
        /// The returned array is whatever that property holds after the load. Dropping or swapping
        /// the first step would return the property's contents from before this call. The same
        /// load-then-read pattern recurs in every plural Recup method below.
        /// </summary>
        public LigneTvaEncaissement[] RecupLigneTvaEncaissements () {
            ContexteD_Compta.TableLigneTvaEncaissement.recupAll ();
            return ContexteD_Compta.TableLigneTvaEncaissement.Entites;
        }

        /// <summary>
        /// Filters by an int linked key. The sibling filter below takes a string, so the shared
        /// parameter name lieId does not imply a shared type. Callers must pass the key type of the
        /// column being matched.
        /// </summary>
        public LigneTvaEncaissement[] RecupLigneTvaEncaissementsParLeCode (int lieId) {
            return ContexteD_Compta.TableLigneTvaEncaissement.SelectEntitesParLeCode (lieId);
        }

        /// <summary>
        /// String-keyed filter. An empty string or null is passed through untouched, and what it
        /// matches is decided by SelectEntitesParTvaCode, not here.
        /// </summary>
        public LigneTvaEncaissement[] RecupLigneTvaEncaissementsParTvaCode (string lieId) {
            return ContexteD_Compta.TableLigneTvaEncaissement.SelectEntitesParTvaCode (lieId);
        }

        /// <summary>
        /// Returns the entity produced by SauvegardeEnregistrement rather than the argument.
        /// Callers that need the saved state, for example a key filled in by the table, should use
        /// the return value, since this code does not show that the two are the same instance.
        /// </summary>
        public LigneTvaEncaissement SauverLigneTvaEncaissement (LigneTvaEncaissement entite) {
            return ContexteD_Compta.TableLigneTvaEncaissement.SauvegardeEnregistrement (entite);
        }

        /// <summary>
        /// Has no access modifier, so it is private and reachable only from within the partial
        /// class. The bool comes straight from DeleteEnregistrement, and what false signals is left
        /// to the table.
        /// </summary>
        bool SupprimerLigneTvaEncaissement (int id) {
            return ContexteD_Compta.TableLigneTvaEncaissement.DeleteEnregistrement (id);
        }

        /// <summary>
        /// Bulk counterpart of the int-keyed filter above. The same lieId value selects the set
        /// that RecupLigneTvaEncaissementsParLeCode would return, so a caller can read a group and
        /// then remove it by one key.
        /// </summary>
        bool SupprimerLigneTvaEncaissementsParLeCode (int lieId) {
            return ContexteD_Compta.TableLigneTvaEncaissement.DeleteParLeCode (lieId);
        }

        /// <summary>
        /// Bulk delete by the string key, mirroring RecupLigneTvaEncaissementsParTvaCode. It is
        /// private like the other Supprimer methods.
        /// </summary>
        bool SupprimerLigneTvaEncaissementsParTvaCode (string lieId) {
            return ContexteD_Compta.TableLigneTvaEncaissement.DeleteParTvaCode (lieId);
        }
        #endregion

        #region Lignetype


        /// <summary>
        /// LigneType is keyed by int. SelectUneEntite receives the id unchanged, and whether an
        /// unknown id yields null or an exception depends on the table.
        /// </summary>
        public LigneType RecupLigneType (int id) {
            return ContexteD_Compta.TableLigneType.SelectUneEntite (id);
        }

        public LigneType[] RecupLigneTypes () {
            ContexteD_Compta.TableLigneType.recupAll ();
            return ContexteD_Compta.TableLigneType.Entites;
        }

        /// <summary>
        /// Filtered by a string key through SelectEntitesParEtCode. This is the only filtered read
        /// in the LigneType region.
        /// </summary>
        public LigneType[] RecupLigneTypesParEtCode (string lieId) {
            return ContexteD_Compta.TableLigneType.SelectEntitesParEtCode (lieId);
        }

        public LigneType SauverLigneType (LigneType entite) {
            return ContexteD_Compta.TableLigneType.SauvegardeEnregistrement (entite);
        }

        bool SupprimerLigneType (int id) {
            return ContexteD_Compta.TableLigneType.DeleteEnregistrement (id);
        }

        /// <summary>
        /// Bulk delete matching the filter above, so the same string removes exactly the rows that
        /// filter selects.
        /// </summary>
        bool SupprimerLigneTypesParEtCode (string lieId) {
            return ContexteD_Compta.TableLigneType.DeleteParEtCode (lieId);
        }
        #endregion

        #region Listesocietemembre


        /// <summary>
        /// Int-keyed single read. ListeSocieteMembre has no filtered read or bulk delete in this
        /// class.
        /// </summary>
        public ListeSocieteMembre RecupListeSocieteMembre (int id) {
            return ContexteD_Compta.TableListeSocieteMembre.SelectUneEntite (id);
        }

        public ListeSocieteMembre[] RecupListeSocieteMembres () {
            ContexteD_Compta.TableListeSocieteMembre.recupAll ();
            return ContexteD_Compta.TableListeSocieteMembre.Entites;
        }

        public ListeSocieteMembre SauverListeSocieteMembre (ListeSocieteMembre entite) {
            return ContexteD_Compta.TableListeSocieteMembre.SauvegardeEnregistrement (entite);
        }

        bool SupprimerListeSocieteMembre (int id) {
            return ContexteD_Compta.TableListeSocieteMembre.DeleteEnregistrement (id);
        }
        #endregion

        #region Locaux


        /// <summary>
        /// Locaux uses a string key, so RecupLocaux and SupprimerLocaux take strings while the
        /// neighbouring regions take ints. Callers must pass the key type of each table.
        /// </summary>
        public Locaux RecupLocaux (string id) {
            return ContexteD_Compta.TableLocaux.SelectUneEntite (id);
        }

        public Locaux[] RecupLocauxs () {
            ContexteD_Compta.TableLocaux.recupAll ();
            return ContexteD_Compta.TableLocaux.Entites;
        }

        /// <summary>
        /// The same save pattern as the other regions: the caller keeps the returned entity.
        /// </summary>
        public Locaux SauverLocaux (Locaux entite) {
            return ContexteD_Compta.TableLocaux.SauvegardeEnregistrement (entite);
        }

        bool SupprimerLocaux (string id) {
            return ContexteD_Compta.TableLocaux.DeleteEnregistrement (id);
        }
        #endregion

        #region Modele


        public Modele RecupModele (int id) {
            return ContexteD_Compta.TableModele.SelectUneEntite (id);
        }

        public Modele[] RecupModeles () {
            ContexteD_Compta.TableModele.recupAll ();
            return ContexteD_Compta.TableModele.Entites;
        }

        public Modele SauverModele (Modele entite) {
            return ContexteD_Compta.TableModele.SauvegardeEnregistrement (entite);
        }

        bool SupprimerModele (int id) {
            return ContexteD_Compta.TableModele.DeleteEnregistrement (id);
        }
        #endregion

        #region Notecontrolebal


        /// <summary>
        /// NoteControleBal is string-keyed, like Locaux and NotesCycle.
        /// </summary>
        public NoteControleBal RecupNoteControleBal (string id) {
            return ContexteD_Compta.TableNoteControleBal.SelectUneEntite (id);
        }

        public NoteControleBal[] RecupNoteControleBals () {
            ContexteD_Compta.TableNoteControleBal.recupAll ();
            return ContexteD_Compta.TableNoteControleBal.Entites;
        }

        public NoteControleBal SauverNoteControleBal (NoteControleBal entite) {
            return ContexteD_Compta.TableNoteControleBal.SauvegardeEnregistrement (entite);
        }

        bool SupprimerNoteControleBal (string id) {
            return ContexteD_Compta.TableNoteControleBal.DeleteEnregistrement (id);
        }
        #endregion

        #region Notescycle


        public NotesCycle RecupNotesCycle (string id) {
            return ContexteD_Compta.TableNotesCycle.SelectUneEntite (id);
        }

        public NotesCycle[] RecupNotesCycles () {
            ContexteD_Compta.TableNotesCycle.recupAll ();
            return ContexteD_Compta.TableNotesCycle.Entites;
        }

        public NotesCycle SauverNotesCycle (NotesCycle entite) {
            return ContexteD_Compta.TableNotesCycle.SauvegardeEnregistrement (entite);
        }

        bool SupprimerNotesCycle (string id) {
            return ContexteD_Compta.TableNotesCycle.DeleteEnregistrement (id);
        }
        #endregion

        #region Paramedition_da


        /// <summary>
        /// ParamEditionDa is int-keyed and offers only the single read, full read, save and private
        /// delete.
        /// </summary>
        public ParamEditionDa RecupParamEditionDa (int id) {
            return ContexteD_Compta.TableParamEditionDa.SelectUneEntite (id);
        }

        public ParamEditionDa[] RecupParamEditionDas () {
            ContexteD_Compta.TableParamEditionDa.recupAll ();
            return ContexteD_Compta.TableParamEditionDa.Entites;
        }

        public ParamEditionDa SauverParamEditionDa (ParamEditionDa entite) {
            return ContexteD_Compta.TableParamEditionDa.SauvegardeEnregistrement (entite);
        }

        bool SupprimerParamEditionDa (int id) {
            return ContexteD_Compta.TableParamEditionDa.DeleteEnregistrement (id);
        }
        #endregion

        #region Parametredossier


        /// <summary>
        /// Int-keyed single read on the ParametreDossier table. No filter exists for this table in
        /// this class.
        /// </summary>
        public ParametreDossier RecupParametreDossier (int id) {
            return ContexteD_Compta.TableParametreDossier.SelectUneEntite (id);
        }

        public ParametreDossier[] RecupParametreDossiers () {
            ContexteD_Compta.TableParametreDossier.recupAll ();
            return ContexteD_Compta.TableParametreDossier.Entites;
        }

        public ParametreDossier SauverParametreDossier (ParametreDossier entite) {
            return ContexteD_Compta.TableParametreDossier.SauvegardeEnregistrement (entite);
        }

        bool SupprimerParametreDossier (int id) {
            return ContexteD_Compta.TableParametreDossier.DeleteEnregistrement (id);
        }
        #endregion

        #region Paramfeuillesaisie


        public ParamFeuilleSaisie RecupParamFeuilleSaisie (int id) {
            return ContexteD_Compta.TableParamFeuilleSaisie.SelectUneEntite (id);
        }

        public ParamFeuilleSaisie[] RecupParamFeuilleSaisies () {
            ContexteD_Compta.TableParamFeuilleSaisie.recupAll ();
            return ContexteD_Compta.TableParamFeuilleSaisie.Entites;
        }

        /// <summary>
        /// String-keyed filter. Unlike the ParamFeuilleSaisie record id, which is an int, this
        /// column is matched as a string.
        /// </summary>
        public ParamFeuilleSaisie[] RecupParamFeuilleSaisiesParCptCode (string lieId) {
            return ContexteD_Compta.TableParamFeuilleSaisie.SelectEntitesParCptCode (lieId);
        }

        public ParamFeuilleSaisie SauverParamFeuilleSaisie (ParamFeuilleSaisie entite) {
            return ContexteD_Compta.TableParamFeuilleSaisie.SauvegardeEnregistrement (entite);
        }

        bool SupprimerParamFeuilleSaisie (int id) {
            return ContexteD_Compta.TableParamFeuilleSaisie.DeleteEnregistrement (id);
        }

        /// <summary>
        /// Private bulk delete paired with the filter above.
        /// </summary>
        bool SupprimerParamFeuilleSaisiesParCptCode (string lieId) {
            return ContexteD_Compta.TableParamFeuilleSaisie.DeleteParCptCode (lieId);
        }
        #endregion

        #region Paramimport


        public ParamImport RecupParamImport (int id) {
            return ContexteD_Compta.TableParamImport.SelectUneEntite (id);
        }

        public ParamImport[] RecupParamImports () {
            ContexteD_Compta.TableParamImport.recupAll ();
            return ContexteD_Compta.TableParamImport.Entites;
        }

        public ParamImport SauverParamImport (ParamImport entite) {
            return ContexteD_Compta.TableParamImport.SauvegardeEnregistrement (entite);
        }

        bool SupprimerParamImport (int id) {
            return ContexteD_Compta.TableParamImport.DeleteEnregistrement (id);
        }
        #endregion

        #region Rcmcerfa


        /// <summary>
        /// RcmCerfa is string-keyed, so both RecupRcmCerfa and SupprimerRcmCerfa take strings.
        /// </summary>
        public RcmCerfa RecupRcmCerfa (string id) {
            return ContexteD_Compta.TableRcmCerfa.SelectUneEntite (id);
        }

        public RcmCerfa[] RecupRcmCerfas () {
            ContexteD_Compta.TableRcmCerfa.recupAll ();
            return ContexteD_Compta.TableRcmCerfa.Entites;
        }

        public RcmCerfa SauverRcmCerfa (RcmCerfa entite) {
            return ContexteD_Compta.TableRcmCerfa.SauvegardeEnregistrement (entite);
        }

        bool SupprimerRcmCerfa (string id) {
            return ContexteD_Compta.TableRcmCerfa.DeleteEnregistrement (id);
        }
        #endregion

        #region Recotiers


        public RecoTiers RecupRecoTiers (int id) {
            return ContexteD_Compta.TableRecoTiers.SelectUneEntite (id);
        }

        public RecoTiers[] RecupRecoTierss () {
            ContexteD_Compta.TableRecoTiers.recupAll ();
            return ContexteD_Compta.TableRecoTiers.Entites;
        }

        /// <summary>
        /// Filters reconciliation rows by an int linked key.
        /// </summary>
        public RecoTiers[] RecupRecoTierssParTierCode (int lieId) {
            return ContexteD_Compta.TableRecoTiers.SelectEntitesParTierCode (lieId);
        }

        public RecoTiers SauverRecoTiers (RecoTiers entite) {
            return ContexteD_Compta.TableRecoTiers.SauvegardeEnregistrement (entite);
        }

        bool SupprimerRecoTiers (int id) {
            return ContexteD_Compta.TableRecoTiers.DeleteEnregistrement (id);
        }

        /// <summary>
        /// Removes every row the int-keyed filter above would return, as decided by
        /// DeleteParTierCode.
        /// </summary>
        bool SupprimerRecoTierssParTierCode (int lieId) {
            return ContexteD_Compta.TableRecoTiers.DeleteParTierCode (lieId);
        }
        #endregion

        #region Regroupement


        /// <summary>
        /// String-keyed single read.
        /// </summary>
        public Regroupement RecupRegroupement (string id) {
            return ContexteD_Compta.TableRegroupement.SelectUneEntite (id);
        }

        public Regroupement[] RecupRegroupements () {
            ContexteD_Compta.TableRegroupement.recupAll ();
            return ContexteD_Compta.TableRegroupement.Entites;
        }

        public Regroupement SauverRegroupement (Regroupement entite) {
            return ContexteD_Compta.TableRegroupement.SauvegardeEnregistrement (entite);
        }

        bool SupprimerRegroupement (string id) {
            return ContexteD_Compta.TableRegroupement.DeleteEnregistrement (id);
        }
        #endregion

        #region Regultva


        public RegulTva RecupRegulTva (int id) {
            return ContexteD_Compta.TableRegulTva.SelectUneEntite (id);
        }

        public RegulTva[] RecupRegulTvas () {
            ContexteD_Compta.TableRegulTva.recupAll ();
            return ContexteD_Compta.TableRegulTva.Entites;
        }

        /// <summary>
        /// RegulTva has two independent filters with different key types: a string for this one and
        /// an int for the next. Each one calls its own table method.
        /// </summary>
        public RegulTva[] RecupRegulTvasParTvaCode (string lieId) {
            return ContexteD_Compta.TableRegulTva.SelectEntitesParTvaCode (lieId);
        }

        /// <summary>
        /// An int-keyed filter. Passing the wrong key type here is a compile error, not a runtime
        /// mismatch.
        /// </summary>
        public RegulTva[] RecupRegulTvasParCtCode (int lieId) {
            return ContexteD_Compta.TableRegulTva.SelectEntitesParCtCode (lieId);
        }

        public RegulTva SauverRegulTva (RegulTva entite) {
            return ContexteD_Compta.TableRegulTva.SauvegardeEnregistrement (entite);
        }

        bool SupprimerRegulTva (int id) {
            return ContexteD_Compta.TableRegulTva.DeleteEnregistrement (id);
        }

        /// <summary>
        /// Each bulk delete mirrors one filter, so deleting by one key leaves rows matched only by
        /// the other key to the table's own rules.
        /// </summary>
        bool SupprimerRegulTvasParTvaCode (string lieId) {
            return ContexteD_Compta.TableRegulTva.DeleteParTvaCode (lieId);
        }

        bool SupprimerRegulTvasParCtCode (int lieId) {
            return ContexteD_Compta.TableRegulTva.DeleteParCtCode (lieId);
        }
        #endregion

        #region Relevebq


        /// <summary>
        /// Int-keyed single read. ReleveBq exposes no filter here.
        /// </summary>
        public ReleveBq RecupReleveBq (int id) {
            return ContexteD_Compta.TableReleveBq.SelectUneEntite (id);
        }

        public ReleveBq[] RecupReleveBqs () {
            ContexteD_Compta.TableReleveBq.recupAll ();
            return ContexteD_Compta.TableReleveBq.Entites;
        }

        public ReleveBq SauverReleveBq (ReleveBq entite) {
            return ContexteD_Compta.TableReleveBq.SauvegardeEnregistrement (entite);
        }

        bool SupprimerReleveBq (int id) {
            return ContexteD_Compta.TableReleveBq.DeleteEnregistrement (id);
        }
        #endregion

        #region Rof


        /// <summary>
        /// String-keyed single read.
        /// </summary>
        public Rof RecupRof (string id) {
            return ContexteD_Compta.TableRof.SelectUneEntite (id);
        }

        public Rof[] RecupRofs () {
            ContexteD_Compta.TableRof.recupAll ();
            return ContexteD_Compta.TableRof.Entites;
        }

        public Rof SauverRof (Rof entite) {
            return ContexteD_Compta.TableRof.SauvegardeEnregistrement (entite);
        }

        bool SupprimerRof (string id) {
            return ContexteD_Compta.TableRof.DeleteEnregistrement (id);
        }
        #endregion

        #region Saisieht


        public SaisieHt RecupSaisieHt (int id) {
            return ContexteD_Compta.TableSaisieHt.SelectUneEntite (id);
        }

        public SaisieHt[] RecupSaisieHts () {
            ContexteD_Compta.TableSaisieHt.recupAll ();
            return ContexteD_Compta.TableSaisieHt.Entites;
        }

        /// <summary>
        /// SaisieHt, like RegulTva, has one int-keyed filter and one string-keyed filter.
        /// </summary>
        public SaisieHt[] RecupSaisieHtsParLctCode (int lieId) {
            return ContexteD_Compta.TableSaisieHt.SelectEntitesParLctCode (lieId);
        }

        public SaisieHt[] RecupSaisieHtsParTvaCode (string lieId) {
            return ContexteD_Compta.TableSaisieHt.SelectEntitesParTvaCode (lieId);
        }

        public SaisieHt SauverSaisieHt (SaisieHt entite) {
            return ContexteD_Compta.TableSaisieHt.SauvegardeEnregistrement (entite);
        }

        bool SupprimerSaisieHt (int id) {
            return ContexteD_Compta.TableSaisieHt.DeleteEnregistrement (id);
        }

        /// <summary>
        /// Private bulk delete keyed by int, paired with RecupSaisieHtsParLctCode.
        /// </summary>
        bool SupprimerSaisieHtsParLctCode (int lieId) {
            return ContexteD_Compta.TableSaisieHt.DeleteParLctCode (lieId);
        }

        /// <summary>
        /// Private bulk delete keyed by string, paired with RecupSaisieHtsParTvaCode.
        /// </summary>
        bool SupprimerSaisieHtsParTvaCode (string lieId) {
            return ContexteD_Compta.TableSaisieHt.DeleteParTvaCode (lieId);
        }
        #endregion

        #region Sauveinfos


        /// <summary>
        /// Int-keyed single read. The plural RecupSauveInfoss keeps the naming pattern of appending
        /// s to the entity name.
        /// </summary>
        public SauveInfos RecupSauveInfos (int id) {
            return ContexteD_Compta.TableSauveInfos.SelectUneEntite (id);
        }

        public SauveInfos[] RecupSauveInfoss () {
            ContexteD_Compta.TableSauveInfos.recupAll ();
            return ContexteD_Compta.TableSauveInfos.Entites;
        }

        public SauveInfos SauverSauveInfos (SauveInfos entite) {
            return ContexteD_Compta.TableSauveInfos.SauvegardeEnregistrement (entite);
        }

        bool SupprimerSauveInfos (int id) {
            return ContexteD_Compta.TableSauveInfos.DeleteEnregistrement (id);
        }
        #endregion

        #region Sectionana


        /// <summary>
        /// SectionAna and SectionAnaRev are separate tables with identical int-keyed operations.
        /// Each goes through its own table object.
        /// </summary>
        public SectionAna RecupSectionAna (int id) {
            return ContexteD_Compta.TableSectionAna.SelectUneEntite (id);
        }

        public SectionAna[] RecupSectionAnas () {
            ContexteD_Compta.TableSectionAna.recupAll ();
            return ContexteD_Compta.TableSectionAna.Entites;
        }

        public SectionAna SauverSectionAna (SectionAna entite) {
            return ContexteD_Compta.TableSectionAna.SauvegardeEnregistrement (entite);
        }

        bool SupprimerSectionAna (int id) {
            return ContexteD_Compta.TableSectionAna.DeleteEnregistrement (id);
        }
        #endregion

        #region Sectionanarev


        public SectionAnaRev RecupSectionAnaRev (int id) {
            return ContexteD_Compta.TableSectionAnaRev.SelectUneEntite (id);
        }

        public SectionAnaRev[] RecupSectionAnaRevs () {
            ContexteD_Compta.TableSectionAnaRev.recupAll ();
            return ContexteD_Compta.TableSectionAnaRev.Entites;
        }

        public SectionAnaRev SauverSectionAnaRev (SectionAnaRev entite) {
            return ContexteD_Compta.TableSectionAnaRev.SauvegardeEnregistrement (entite);
        }

        bool SupprimerSectionAnaRev (int id) {
            return ContexteD_Compta.TableSectionAnaRev.DeleteEnregistrement (id);
        }
        #endregion

        #region Semaphore


        /// <summary>
        /// String-keyed read on the table named Semaphore. The type is resolved through the usings
        /// of this file, so the name refers to the D_Compta entity.
        /// </summary>
        public Semaphore RecupSemaphore (string id) {
            return ContexteD_Compta.TableSemaphore.SelectUneEntite (id);
        }

        public Semaphore[] RecupSemaphores () {
            ContexteD_Compta.TableSemaphore.recupAll ();
            return ContexteD_Compta.TableSemaphore.Entites;
        }

        public Semaphore SauverSemaphore (Semaphore entite) {
            return ContexteD_Compta.TableSemaphore.SauvegardeEnregistrement (entite);
        }

        bool SupprimerSemaphore (string id) {
            return ContexteD_Compta.TableSemaphore.DeleteEnregistrement (id);
        }
        #endregion

        #region Synchroenreg


        /// <summary>
        /// Int-keyed single read.
        /// </summary>
        public SynchroEnreg RecupSynchroEnreg (int id) {
            return ContexteD_Compta.TableSynchroEnreg.SelectUneEntite (id);
        }

        public SynchroEnreg[] RecupSynchroEnregs () {
            ContexteD_Compta.TableSynchroEnreg.recupAll ();
            return ContexteD_Compta.TableSynchroEnreg.Entites;
        }

        public SynchroEnreg SauverSynchroEnreg (SynchroEnreg entite) {
            return ContexteD_Compta.TableSynchroEnreg.SauvegardeEnregistrement (entite);
        }

        bool SupprimerSynchroEnreg (int id) {
            return ContexteD_Compta.TableSynchroEnreg.DeleteEnregistrement (id);
        }
        #endregion

        #region Tache


        public Tache RecupTache (int id) {
            return ContexteD_Compta.TableTache.SelectUneEntite (id);
        }

        public Tache[] RecupTaches () {
            ContexteD_Compta.TableTache.recupAll ();
            return ContexteD_Compta.TableTache.Entites;
        }

        /// <summary>
        /// Filters Tache rows by an int linked key.
        /// </summary>
        public Tache[] RecupTachesParEcrCode (int lieId) {
            return ContexteD_Compta.TableTache.SelectEntitesParEcrCode (lieId);
        }

        public Tache SauverTache (Tache entite) {
            return ContexteD_Compta.TableTache.SauvegardeEnregistrement (entite);
        }

        bool SupprimerTache (int id) {
            return ContexteD_Compta.TableTache.DeleteEnregistrement (id);
        }

        /// <summary>
        /// Private bulk delete paired with RecupTachesParEcrCode.
        /// </summary>
        bool SupprimerTachesParEcrCode (int lieId) {
            return ContexteD_Compta.TableTache.DeleteParEcrCode (lieId);
        }
        #endregion

        #region Tiers


        /// <summary>
        /// Tiers here resolves through the alias at the top of the file. The returned object is the
        /// D_Compta entity, keyed by int.
        /// </summary>
        public Tiers RecupTiers (int id) {
            return ContexteD_Compta.TableTiers.SelectUneEntite (id);
        }

        public Tiers[] RecupTierss () {
            ContexteD_Compta.TableTiers.recupAll ();
            return ContexteD_Compta.TableTiers.Entites;
        }

        /// <summary>
        /// Tiers has two filters: this one by int and the next by string, each matching its own
        /// linked column.
        /// </summary>
        public Tiers[] RecupTierssParBqeCode (int lieId) {
            return ContexteD_Compta.TableTiers.SelectEntitesParBqeCode (lieId);
        }

        public Tiers[] RecupTierssParCptCode (string lieId) {
            return ContexteD_Compta.TableTiers.SelectEntitesParCptCode (lieId);
        }

        public Tiers SauverTiers (Tiers entite) {
            return ContexteD_Compta.TableTiers.SauvegardeEnregistrement (entite);
        }

        bool SupprimerTiers (int id) {
            return ContexteD_Compta.TableTiers.DeleteEnregistrement (id);
        }

        /// <summary>
        /// Private bulk delete by the int key, paired with RecupTierssParBqeCode.
        /// </summary>
        bool SupprimerTierssParBqeCode (int lieId) {
            return ContexteD_Compta.TableTiers.DeleteParBqeCode (lieId);
        }

        /// <summary>
        /// Private bulk delete by the string key, paired with RecupTierssParCptCode.
        /// </summary>
        bool SupprimerTierssParCptCode (string lieId) {
            return ContexteD_Compta.TableTiers.DeleteParCptCode (lieId);
        }
        #endregion

        #region Tva


        /// <summary>
        /// Only reads are offered for Tva in this region, an int-keyed single read and a full-table
        /// read. There is no save or delete for this table here.
        /// </summary>
        public Tva RecupTva (int id) {
            return ContexteD_Compta.TableTva.SelectUneEntite (id);
        }

        /// <summary>
        /// Uses the same load-then-read order as the other full-table reads.
        /// </summary>
        public Tva[] RecupTvas () {
            ContexteD_Compta.TableTva.recupAll ();
            return ContexteD_Compta.TableTva.Entites;
        }
        #endregion

    }
}
