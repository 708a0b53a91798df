/*
 * Manages the DSN folder under Télédéclarations, with the subfolders A Déposer, Historique de
 * dépôt, Réception and Fichiers de paramétrage OC. New DSN files go into A Déposer. Batches move
 * only from A Déposer to Historique and back, and each move checks the source folder. Reports go
 * into Réception or the OC parameter folder. Lookups filter on a criterion such as DSN_ID. Public
 * methods load the folders before reading any folder field, because the fields are null until the
 * first load.
 */
using BRIDATO.DiaClient.Gestion;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.BridatoPaie.GED
{
    public sealed class BRIDATOMetierGedTeledeclarationDsn : BRIDATOMetierGedTeledeclaration
    {
        /// <summary>
        /// All five fields are null until SurChargerLesPlansDeClassement runs and are cleared by
        /// LibererLesPlansDeClassement.
        /// </summary>
        private BRIDATOEnrArboged pcBRIDATOPaie_Teledeclaration_Dsn;
        private BRIDATOEnrArboged pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer;
        private BRIDATOEnrArboged pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot;
        private BRIDATOEnrArboged pcBRIDATOPaie_Teledeclaration_Dsn_Reception;
        private BRIDATOEnrArboged pcBRIDATOPaie_Teledeclaration_Dsn_FicheParamOC;

        public BRIDATOMetierGedTeledeclarationDsn(BRIDATOBddDiaClientCnx cnxDia) : base(cnxDia)
        { }

        /// <summary>
        /// The base runs first because every folder here hangs under
        /// pcBRIDATOPaie_Teledeclaration, which the base sets.
        /// </summary>
        protected override void SurChargerLesPlansDeClassement()
        {
            base.SurChargerLesPlansDeClassement();

            // The DSN folder must be resolved before the four below, since they use its idId as
            // their parent.
            pcBRIDATOPaie_Teledeclaration_Dsn = TrouverOuCreerPlanClassement(pcBRIDATOPaie_Teledeclaration.idId, "DSN");
            pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer = TrouverOuCreerPlanClassement(pcBRIDATOPaie_Teledeclaration_Dsn.idId, "A Déposer");
            pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot = TrouverOuCreerPlanClassement(pcBRIDATOPaie_Teledeclaration_Dsn.idId, "Historique de dépôt");
            pcBRIDATOPaie_Teledeclaration_Dsn_Reception = TrouverOuCreerPlanClassement(pcBRIDATOPaie_Teledeclaration_Dsn.idId, "Réception");
            pcBRIDATOPaie_Teledeclaration_Dsn_FicheParamOC = TrouverOuCreerPlanClassement(pcBRIDATOPaie_Teledeclaration_Dsn.idId, "Fichiers de paramétrage OC");
        }

        protected override void LibererLesPlansDeClassement()
        {
            pcBRIDATOPaie_Teledeclaration_Dsn = null;
            pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer = null;
            pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot = null;
            pcBRIDATOPaie_Teledeclaration_Dsn_Reception = null;
            pcBRIDATOPaie_Teledeclaration_Dsn_FicheParamOC = null;
            base.LibererLesPlansDeClassement();
        }

        /// <summary>
        /// The file is checked before any access to the document store, so a null or missing file
        /// throws without loading folders. The criteria may be null.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr AjouterDsnADeposer(FileInfo fichier, Dictionary<string, string> criteres, long adrId)
        {
            if (fichier == null)
            {
                throw new ArgumentNullException(nameof(fichier));
            }
            if (!fichier.Exists)
            {
                throw new IOException(string.Format("le fichier {0} n'existe pas", fichier));
            }
            ChargerLesPlansDeClassement();
            return AjouterDocument(fichier, criteres, adrId, pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer);
        }

        /// <summary>
        /// Moves one document and returns it, or null if the move returns nothing.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr DeplacerDsnADeposer(BRIDATOEnrDoc_arbo_adr docsDsn) =>
            DeplacerDsnsADeposer(new[] { docsDsn }).FirstOrDefault();

        public BRIDATOEnrDoc_arbo_adr[] DeplacerDsnsADeposer(IEnumerable<BRIDATOEnrDoc_arbo_adr> docsDsn)
        {
            // A null or empty input returns null, not an empty array, so callers must check for
            // null.
            if (docsDsn == null || docsDsn.Count() == 0) return null; // on ne renvoie rien

            ChargerLesPlansDeClassement();
            // One document from any folder other than Historique rejects the whole batch before
            // anything is moved.
            if (docsDsn.Any(d => d.idArboged != pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot.idId))
            {
                throw new BRIDATOGedPaieException(
                    $"Impossible de déplacer des fichiers vers l'arboresence {pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer} depuis une arborescence autre que {pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot.sLibelle}");
            }

            return DeplacerDocuments(docsDsn, pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer);
        }

        /// <summary>
        /// When no filter is passed, a plain new BRIDATOGedFiltre is used, without the Criteres
        /// flag that RecupererDocuments sets by default.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] GetDsnADeposer(long adrId, BRIDATOGedFiltre filtre = null)
        {
            ChargerLesPlansDeClassement();
            return metierGed.recupereListeDocument(adrId, pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer, filtre ?? new BRIDATOGedFiltre(), false);
        }

        public BRIDATOEnrDoc_arbo_adr[] DeplacerDsnsVersHistorique(IEnumerable<BRIDATOEnrDoc_arbo_adr> docsDsn)
        {
            if (docsDsn == null || docsDsn.Count() == 0) return null; // on ne renvoie rien

            ChargerLesPlansDeClassement();
            // Mirror of DeplacerDsnsADeposer: every document must currently be in A Déposer.
            if (docsDsn.Any(d => d.idArboged != pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer.idId))
            {
                throw new BRIDATOGedPaieException(
                    $"Impossible de déplacer des fichiers vers l'arborescence {pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot} depuis une arborescence autre que {pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer.sLibelle}");
            }

            return DeplacerDocuments(docsDsn, pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot);
        }

        /// <summary>
        /// Loads the folders first so the id is never read from a null field.
        /// </summary>
        public long GetIdPlanDeClassementReceptions()
        {
            ChargerLesPlansDeClassement();
            return pcBRIDATOPaie_Teledeclaration_Dsn_Reception.idId;
        }

        public long GetIdPlanDeClassementDsnADeposer()
        {
            ChargerLesPlansDeClassement();
            return pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer.idId;
        }

        public long GetIdPlanDeClassementDsnHistoDepot()
        {
            ChargerLesPlansDeClassement();
            return pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot.idId;
        }

        /// <summary>
        /// A null document returns null; otherwise the batch move runs and the first moved document
        /// is returned.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr DeplacerDsnVersHistorique(BRIDATOEnrDoc_arbo_adr docDsn)
        {
            if (docDsn == null) return null;
            var result = DeplacerDsnsVersHistorique(new[] { docDsn })?.ToList();
            return result?.FirstOrDefault();
        }

        /// <summary>
        /// Searches Historique for documents whose criterion nomCritId has one of the given values.
        /// It maps each value to the document's DSN_ID as an int. For example, FLUX_ID "A12" with
        /// DSN_ID "345" gives {"A12": 345}, and a missing or empty DSN_ID gives 0. Two documents
        /// with the same value make ToDictionary throw, and a non-numeric DSN_ID makes int.Parse
        /// throw.
        /// </summary>
        public Dictionary<string, int> RecupererIdDsnDepuisValeursCritere(long adrId, string nomCritId, IEnumerable<string> valsCritId)
        {
            // maj plans de classement au cas ou
            ChargerLesPlansDeClassement();

            var results = RecupererDocuments(pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot, adrId, ObtenirFiltreParCritere(nomCritId, valsCritId));
            // No match returns an empty dictionary rather than null.
            if (results == null || results.Length == 0) return new Dictionary<string, int>();

            return results.Select(d => (
                        d.criteres.First(c => c.sCodeCritere == nomCritId).sValeur,
                        d.criteres.FirstOrDefault(c => c.sCodeCritere == "DSN_ID")?.sValeur))
                    .ToDictionary(c => c.Item1, c => string.IsNullOrEmpty(c.Item2) ? 0 : int.Parse(c.Item2));
        }

        /// <summary>
        /// DSN_ID du document d'historique dont le critère nomCritId vaut l'identifiant donné par le
        /// service de dépôt (par exemple FLUX_ID) ; 0 s'il n'y en a pas.
        /// </summary>
        public int RecupererIdDsnDepuisIdService(long adrId, string nomCritId, string valCritId) =>
            RecupererIdDsnDepuisValeursCritere(adrId, nomCritId, new[] { valCritId }).TryGetValue(valCritId, out int idDsn) ? idDsn : 0;

        #region Rapports

        /// <summary>
        /// Runs the same file checks as AjouterDsnADeposer and stores the file in whichever folder
        /// the caller passes.
        /// </summary>
        private BRIDATOEnrDoc_arbo_adr AjouterRapport(FileInfo fichier, Dictionary<string, string> criteres, long adrId, BRIDATOEnrArboged arboged)
        {
            if (fichier == null)
            {
                throw new ArgumentNullException(nameof(fichier));
            }
            if (!fichier.Exists)
            {
                throw new IOException(string.Format("le fichier {0} n'existe pas", fichier));
            }
            ChargerLesPlansDeClassement();
            return AjouterDocument(fichier, criteres, adrId, arboged);
        }

        /// <summary>
        /// The folders are loaded before the folder field is read.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr AjouterRapportDSN(FileInfo fichier, Dictionary<string, string> criteres, long adrId)
        {
            ChargerLesPlansDeClassement();
            return AjouterRapport(fichier, criteres, adrId, pcBRIDATOPaie_Teledeclaration_Dsn_Reception);
        }

        public BRIDATOEnrDoc_arbo_adr AjouterRapportFicheParam(FileInfo fichier, Dictionary<string, string> criteres, long adrId)
        {
            // The folder field is read as an argument before AjouterRapport runs its own load, so
            // it must be loaded here.
            ChargerLesPlansDeClassement();
            return AjouterRapport(fichier, criteres, adrId, pcBRIDATOPaie_Teledeclaration_Dsn_FicheParamOC);
        }

        /// <summary>
        /// Like AjouterRapportDSN, the folders are loaded before the folder is read.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] RecupererRapportsDsn(string nomCritId, IEnumerable<string> valsCritId, long adrId)
        {
            ChargerLesPlansDeClassement();
            return RecupererRapports(nomCritId, valsCritId, adrId, pcBRIDATOPaie_Teledeclaration_Dsn_Reception);
        }

        /// <summary>
        /// Wraps the single value in an array and uses the multi-value lookup.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] RecupererRapportsDsn(string nomCritId, string valCritId, long adrId) => RecupererRapportsDsn(nomCritId, new[] { valCritId }, adrId);

        private BRIDATOEnrDoc_arbo_adr[] RecupererDocumentsDsnParCritere(BRIDATOEnrArboged planClassement, string nomCritId, IEnumerable<string> valsCritId, long adrId) => RecupererDocuments(planClassement, adrId, ObtenirFiltreParCritere(nomCritId, valsCritId));

        /// <summary>
        /// DSN ids are compared as text: each int is turned into its string, so 345 matches the
        /// criterion value "345".
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] RecupererDocumentsDsnHistoriqueParDsnId(IEnumerable<int> dsnIds, long adrId)
        {
            ChargerLesPlansDeClassement();
            return RecupererDocumentsDsnParCritere(pcBRIDATOPaie_Teledeclaration_Dsn_HistoriqueDepot, "DSN_ID", dsnIds.Select(d => d.ToString()), adrId);
        }

        public BRIDATOEnrDoc_arbo_adr[] RecupererDocumentsDsnADeposerParDsnId(IEnumerable<int> dsnIds, long adrId)
        {
            ChargerLesPlansDeClassement();
            return RecupererDocumentsDsnParCritere(pcBRIDATOPaie_Teledeclaration_Dsn_ADeposer, "DSN_ID", dsnIds.Select(d => d.ToString()), adrId);
        }

        public BRIDATOEnrDoc_arbo_adr[] RecupererRapportsFicheParam(string nomCritId, IEnumerable<string> valsCritId, long adrId)
        {
            // As with Réception, the folder field is passed as an argument, so it must be loaded
            // before the call.
            ChargerLesPlansDeClassement();
            return RecupererRapports(nomCritId, valsCritId, adrId, pcBRIDATOPaie_Teledeclaration_Dsn_FicheParamOC);
        }

        public BRIDATOEnrDoc_arbo_adr[] RecupererRapportsFicheParam(string nomCritId, string valCritId, long adrId) => RecupererRapportsFicheParam(nomCritId, new[] { valCritId }, adrId);

        private BRIDATOEnrDoc_arbo_adr[] RecupererRapports(string nomCritId, IEnumerable<string> valsCritId, long adrId, BRIDATOEnrArboged arboged) => RecupererDocuments(arboged, adrId, ObtenirFiltreParCritere(nomCritId, valsCritId));

        /// <summary>
        /// Deletes by document id without checking which folder the document is in.
        /// </summary>
        public bool SupprimerRapport(BRIDATOEnrDoc_arbo_adr rapport) => SupprimerDocument(rapport);

        /// <summary>
        /// Returns false if any report could not be deleted; the rest are still deleted.
        /// </summary>
        public bool SupprimerRapports(BRIDATOEnrDoc_arbo_adr[] rapports) => SupprimerDocuments(rapports);

        #endregion Rapports
    }
}
