using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Comptabilite;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.iCompte;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using BRIDATO.DiaClient.Metier.SuiviFactures.Enums;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees;
using BRIDATO.Log;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BRIDATO.DiaClient.Metier.SuiviFactures
{
    /// <summary>
    /// Contient les méthodes du métier pour le suivi des factures.
    /// </summary>
    public class BRIDATOMetierSuiviFactures : BRIDATOMetierComptabilite
    {
        /// <summary>
        /// Instance de la connexion à la base de données.
        /// </summary>
        private readonly BRIDATOBddDiaClientCnx _cnxDia;
        /// <summary>
        /// Backing field of MetierIDepot. It stays null until the property is first read, and the
        /// instance is then reused for every later basket lookup made through this object.
        /// </summary>
        private BRIDATOMetierIDepot _metierIDepot;

        /// <summary>
        /// Indique si le champ <c>SP_MOTIF_REJET</c> existe sur <c>STATUT_PA</c> (mis en cache au premier appel).
        /// </summary>
        private bool? _champCodeMotifStatutPaExiste;

        /// <summary>
        /// Indique si le champ <c>SP_COMMENTAIRE</c> existe sur <c>STATUT_PA</c> (mis en cache au premier appel).
        /// </summary>
        private bool? _champMemoStatutPaExiste;

        /// <summary>
        /// Indique si les colonnes du bridge de règlement (coloriage évolué) sont présentes sur la base locale.
        /// </summary>
        private bool? _bridgeActif;

        /// <summary>
        /// Indique si les colonnes du coloriage évolué BAP/BAE sont présentes sur la base locale ET si la gestion
        /// BAP/BAE est paramétrée sur le dossier. Mesuré une fois, mis en cache.
        /// </summary>
        private bool? _gestionBapBaeActif;

        /// <summary>
        /// Les montants cumulés par tranche de l'échéancier.
        /// </summary>
        private Dictionary<int, double> montantsEcheancier;

        /// <summary>
        /// Keys of the dictionary built by RecupererMontantTotalARegler and read back by
        /// RecupererMontantARegler. The four _MONTANT_ECHEANCIER_ keys are also the keys pre-seeded
        /// in montantsEcheancier, and those bucket totals are merged into the same dictionary, so
        /// every constant must stay distinct or one figure would overwrite another.
        /// </summary>
        private const int _MONTANT_TOTAL = 1;
        private const int _MONTANT_RETARD = 2;
        private const int _MONTANT_ECHEANCIER_UN = 3;
        private const int _MONTANT_ECHEANCIER_DEUX = 4;
        private const int _MONTANT_ECHEANCIER_TROIS = 5;
        private const int _MONTANT_ECHEANCIER_QUATRE = 6;
        /// <summary>
        /// Count of overdue invoices. It is stored in the dictionary as a double like the amounts,
        /// and RecupererMontantARegler converts it back with Convert.ToInt32.
        /// </summary>
        private const int _NOMBRE_EN_RETARD = 7;

        /// <summary>
        /// Le nombre de factures en retard.
        /// </summary>
        private int _factureEnRetard;

        /// <summary>
        /// Instance du métier iDépôt, créée à la demande.
        /// </summary>
        public BRIDATOMetierIDepot MetierIDepot => _metierIDepot ?? (_metierIDepot = new BRIDATOMetierIDepot(_cnxDia));

        /// <summary>
        /// Indique si les colonnes du bridge de règlement (coloriage évolué) sont présentes sur la base locale.
        /// </summary>
        public bool BridgeActif => _bridgeActif ?? (_bridgeActif = ChampReglementBridgeExiste()).Value;

        /// <summary>
        /// Indique si les colonnes du coloriage évolué BAP/BAE sont présentes sur la base locale ET si la gestion
        /// BAP/BAE est paramétrée sur le dossier. Mesuré une fois, mis en cache.
        /// </summary>
        public bool GestionBapBaeActif => _gestionBapBaeActif ?? (_gestionBapBaeActif = ChampGestionBapBaeExiste() && GetParametreCompta().PAR_GESTION_BAP_BAE).Value;

        #region CONSTRUCTEUR

        /// <summary>
        /// Le constructeur de la classe.
        /// </summary>
        /// <param name="cnxDia">Connexion à la base de données.</param>
        public BRIDATOMetierSuiviFactures(BRIDATOBddDiaClientCnx cnxDia, bool https) : base(cnxDia, https)
        {
            // The connection is kept here, not only in the base class, because this class builds
            // its own helpers from it (iDépot métier, Factur-X and PDP basket tables, GED métier)
            // and reads the current address from it.
            _cnxDia = cnxDia;
        }

        #endregion

        #region MÉTHODES INTERNES

        /// <summary>
        /// Récupère la liste des factures de la paniere. On utilise les enregistrements iDépot comme point d'entrée.
        /// </summary>
        /// <param name="filtre">Les paramètres du filtre de la requête.</param>
        /// <returns>Une liste de facture.</returns>
        private IEnumerable<Facture> RecupererFacturesPaniere(FiltreFacture filtre)
        {
            // Basket query: one document family derived from the requested invoice type, the
            // current address, and the emission range converted to date strings. An open-ended
            // range is sent as DateTime.MaxValue so that no upper bound drops recent documents.
            var filtreDocument = new BRIDATOFiltrePaniere_doc
            {
                idtypeIdepot = 0,
                familles = new List<BRIDATOEnumFamilleType>
                {
                    BRIDATOAttributFamilleTypeIDepot.RecupererFamille(filtre.TypeFacture)
                },
                adrId = _cnxDia.adresseEnCours.idId,
                DateDepotMinimale = BRIDATODate.DateTimeVersDateChaine(filtre.DateEmissionDebut),
                DateDepotMaximale = BRIDATODate.DateTimeVersDateChaine(filtre.DateEmissionFin ?? DateTime.MaxValue),
                bAvecPrisEnCompte = true
            };

            // recupDocuments may return null, and the empty array fallback lets every later step
            // run on zero documents, so the method then returns an empty list instead of throwing.
            var documentsIDepot = MetierIDepot.recupDocuments(filtreDocument) ?? Array.Empty<BRIDATOEnrPaniere_doc>();
            // Keeps a document only if its iDépot type maps back, through its family, to the
            // requested invoice type. Documents with a null record or a null type are dropped
            // here, which protects the later code that dereferences oType_idepot.
            documentsIDepot = documentsIDepot
                .Where(document => document?.oType_idepot != null
                                    && BRIDATOAttributFamilleTypeIDepot.RecupererTypeFacture((BRIDATOEnumFamilleType) document.oType_idepot.iType) == filtre.TypeFacture)
                .ToArray();
            // Each remaining document becomes one Facture, and its Type is forced to the filter's
            // type so that later filters and the icon step see a consistent value.
            var factures = documentsIDepot
                .Select(document => new Facture(document) { Type = filtre.TypeFacture })
                .ToList();

            // Index used only for Factur-X enrichment. If several factures share an
            // IdentifiantPaniere, only the first one is indexed, and the others keep just what the
            // document constructor set. Enrichment looks documents up by idId, so only factures
            // whose key equals a document idId receive XML data.
            var facturesParDocument = factures
                .GroupBy(facture => facture.IdentifiantPaniere)
                .ToDictionary(groupe => groupe.Key, groupe => groupe.First());

            // Runs before the status/icon step and before the filters, so those filters already
            // see the values read from the stored XML.
            AlimenterFacturesPaniereDepuisFactureX(documentsIDepot, facturesParDocument);

            // PA status, status comment, status date and icon are set before filtering because
            // PasseFiltreValidation is applied to the facture as enriched here.
            RenseignerTypeIconePourPaniere(factures, documentsIDepot);

            // Final in-memory filter: a basket invoice must pass both the validation-status rule
            // and the payment rule of the filter to be returned.
            factures = factures
                .Where(facture => BRIDATOReglesFiltreFacture.PasseFiltreValidation(facture, filtre)
                                  && BRIDATOReglesFiltreFacture.PasseFiltrePaiement(facture, filtre))
                .ToList();

            return factures;
        }

        /// <summary>
        /// Nombre de documents Factur-X lus par requête.
        /// </summary>
        private const int TAILLE_LOT_FACTUREX = 20;

        /// <summary>
        /// Renseigne les factures de la paniere à partir du XML Factur-X mémorisé localement, par lots.
        /// </summary>
        private void AlimenterFacturesPaniereDepuisFactureX(IEnumerable<BRIDATOEnrPaniere_doc> documents, IDictionary<long, Facture> facturesParDocument)
        {
            // Ids of electronic (Factur-X) documents that have a facture to fill, with duplicates
            // removed. Null records are skipped first because EstDocumentElectroniqueIDepot reads
            // iFacturex directly.
            long[] identifiantsDocuments = documents
                .Where(document => document != null && EstDocumentElectroniqueIDepot(document) && facturesParDocument.ContainsKey(document.idId))
                .Select(document => document.idId)
                .Distinct()
                .ToArray();
            // When no document qualifies, the method returns before creating the Factur-X table
            // helper or the reader.
            if (identifiantsDocuments.Length == 0)
            {
                return;
            }

            BRIDATOTablePaniere_facturex metierFactureX = new BRIDATOTablePaniere_facturex(_cnxDia);
            // One reader serves every batch and is disposed once at the end, so parsing many
            // documents does not create a reader per document.
            using (BRIDATOLecteurFactureX lecteurFactureX = new BRIDATOLecteurFactureX())
            {
                // Walks the ids in slices of TAILLE_LOT_FACTUREX. For example, 45 ids give three
                // queries covering 20, 20 and 5 documents.
                for (int indice = 0; indice < identifiantsDocuments.Length; indice += TAILLE_LOT_FACTUREX)
                {
                    long[] lot = identifiantsDocuments.Skip(indice).Take(TAILLE_LOT_FACTUREX).ToArray();
                    // A document can have several stored XML rows. Grouping by idPdoc and ordering
                    // by idId descending keeps only the row with the largest idId for each
                    // document.
                    Dictionary<long, BRIDATOEnrPaniere_facturex> xmlParDocument = metierFactureX.RecupererParDocuments(lot)
                        .GroupBy(memo => memo.idPdoc)
                        .ToDictionary(groupe => groupe.Key, groupe => groupe.OrderByDescending(memo => memo.idId).First());
                    foreach (long idDocument in lot)
                    {
                        // Documents with no stored row, a null row, or blank XML are skipped and
                        // keep only the data set by the Facture constructor.
                        if (!xmlParDocument.TryGetValue(idDocument, out BRIDATOEnrPaniere_facturex xmlMemorise) || xmlMemorise == null || string.IsNullOrWhiteSpace(xmlMemorise.s))
                        {
                            continue;
                        }
                        // A parse failure is logged with the document id, and the loop moves on to
                        // the next document, so one bad XML does not stop the others in the batch.
                        try
                        {
                            lecteurFactureX.Alimenter(facturesParDocument[idDocument], xmlMemorise.s);
                        }
                        catch (Exception ex)
                        {
                            BRIDATOLog.Log(BRIDATOEnumLogMetier.SUIVI_FACTURES, BRIDATOEnumLogClasse.APPLICATION, $"SUIVI FACTURES : Factur-X PDOC_ID={idDocument} non analysable : {ex.Message}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Récupère la liste des factures de la compta.
        /// </summary>
        /// <param name="filtre">Les paramètres du filtre de la requête.</param>
        /// <returns>Une liste de facture.</returns>
        private IEnumerable<Facture> RecupererFacturesCompta(FiltreFacture filtre)
        {
            // Collects raw rows from the current-year query and, when needed, from the historical
            // query. Both are later grouped into factures the same way.
            List<DonneesFacture> factures = new List<DonneesFacture>();

            StringBuilder constructeur = new StringBuilder();
            // True when a payment type is requested. Further down, an invoice is then kept only if
            // at least one of its schedules has that TypeReglement.
            var estUnPaiementOuUnEcheancier = filtre.TypeReglement != BRIDATOEnumTypeReglement.AucunReglement;

            // The current tables are read when the range reaches into the current year: either an
            // open end with any start on or before DOS_DEB_EX0, a start on or after DOS_DEB_EX0,
            // or an end on or after it. When DateEmissionFin is null, the lifted comparison is
            // false. A range lying wholly before the year skips this block, and only the
            // historical block runs.
            if ((filtre.DateEmissionDebut <= dossier.DOS_DEB_EX0 && filtre.DateEmissionFin == null)
                || filtre.DateEmissionDebut >= dossier.DOS_DEB_EX0 || filtre.DateEmissionFin >= dossier.DOS_DEB_EX0)
            {
                // 8.2.6 (coloriage évolué, bridge BAP/BAE) : selon que le bridge est actif ou pas, on demande les
                // colonnes de règlement supplémentaires ECHEANCE.ECH_DATE_REGL_EXTERNE et LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE.
                constructeur.AppendLine("SELECT ECRITURE.ECR_CODE, ECR_GED, ECR_ANNEE, JNL_NATURE, ECR_MOIS, LE_JOUR, LIGNE_ECRITURE.LE_LET, LIGNE_ECRITURE.LE_LET_PARTIEL,");
                // The two external payment-date columns are selected only when BridgeActif reports
                // them present. Their trailing comma sits inside the conditional so that the
                // column list stays valid either way.
                constructeur.AppendLine("LIGNE_ECRITURE.LE_CODE, CPT_LETTRABLE, LE_FACTURE, LE_PIECE, LE_DEB_ORG, LE_CRE_ORG, LE_REGL, LIGNE_ECRITURE.CPT_CODE, CPT_LIB, " +
                        $"{(BridgeActif ? "ECHEANCE.ECH_DATE_REGL_EXTERNE, LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE," : "")} ");
                // SelectionChampStatutPa returns either the real column or an empty literal with
                // the same alias. The result set then has the same shape whether or not
                // SP_MOTIF_REJET and SP_COMMENTAIRE exist in the base.
                constructeur.AppendLine(" ECHEANCE.ECH_CODE, ECHEANCE.ECH_DATE, ECHEANCE.ECH_MONTANT, ECHEANCE.ECH_VAL_ECR, ECHEANCE.ECH_REGL, STATUT_PA.SP_STATUT, STATUT_PA.SP_DATE, STATUT_PA.SP_DOC_PIC, " +
                        $"{SelectionChampStatutPa("STATUT_PA", "SP_MOTIF_REJET")}, {SelectionChampStatutPa("STATUT_PA", "SP_COMMENTAIRE")}");
                // Lines, entries, accounts and journals are inner-joined, so a line missing any of
                // them is not returned. ECHEANCE and STATUT_PA are left-joined, so a line with no
                // schedule or no status still appears, and a line with several schedules appears
                // once per schedule.
                constructeur.AppendLine("FROM ((((LIGNE_ECRITURE INNER JOIN ECRITURE ON LIGNE_ECRITURE.ECR_CODE = ECRITURE.ECR_CODE)");
                constructeur.AppendLine("INNER JOIN COMPTE ON COMPTE.CPT_CODE = LIGNE_ECRITURE.CPT_CODE)");
                constructeur.AppendLine("INNER JOIN JOURNAL ON JOURNAL.JNL_CODE = ECRITURE.JNL_CODE)");
                constructeur.AppendLine("LEFT JOIN ECHEANCE ON ECHEANCE.LE_CODE = LIGNE_ECRITURE.LE_CODE)");
                constructeur.AppendLine("LEFT JOIN STATUT_PA ON STATUT_PA.ECR_CODE = ECRITURE.ECR_CODE");

                // Journal nature is compared with the numeric value of the invoice-type enum, so
                // that enum's values must match the nature codes stored in JOURNAL.
                constructeur.AppendLine($"WHERE JNL_NATURE = {(short)filtre.TypeFacture}");
                constructeur.AppendLine($"AND ECR_GED <> ''");
                // The entry date is rebuilt from year, month and day columns with DATESERIAL. Both
                // bounds are inclusive, so an invoice dated on DateEmissionDebut is included.
                constructeur.AppendLine($"AND DATESERIAL(ECR_ANNEE, ECR_MOIS, LE_JOUR) >= DATESERIAL({filtre.DateEmissionDebut.Year}, {filtre.DateEmissionDebut.Month}, {filtre.DateEmissionDebut.Day})");

                if (filtre.DateEmissionFin != null)
                {
                    constructeur.AppendLine($"AND DATESERIAL(ECR_ANNEE, ECR_MOIS, LE_JOUR) <= DATESERIAL({((DateTime)filtre.DateEmissionFin).Year}, {((DateTime)filtre.DateEmissionFin).Month}, {((DateTime)filtre.DateEmissionFin).Day})");
                }

                // Appends the PA status restriction. This is an empty string when the filter asks
                // for no PA status and no unsent invoices, so the query is left unchanged in that
                // case.
                constructeur.AppendLine(CreerConditionValidation(filtre, "STATUT_PA.SP_DOC_PIC", "STATUT_PA.SP_STATUT"));

                // Echeancier is a set of flags. Each selected bucket adds one parenthesised
                // condition, and they are OR-ed together at the end, with bucket bounds computed
                // from today's date at call time.
                if (filtre.Echeancier != 0)
                {
                    var dateDuJour = DateTime.Today;
                    var arrayWhereEcheance = new List<string>();

                    // Overdue condition: the line is not fully lettered, the schedule is not
                    // linked to a payment entry, and the due date is strictly before today, or the
                    // entry date when the line has no schedule. The lettering test accepts any
                    // line with an empty letter or with partial lettering.
                    if ((filtre.Echeancier & BRIDATOEnumEchancier.Depasse) == BRIDATOEnumEchancier.Depasse)
                    {
                        var dateFinEcheance = dateDuJour;
                        var condition = new StringBuilder();
                        condition.AppendLine("(((LE_LET = '' AND LE_LET_PARTIEL = FALSE) OR LE_LET = '' OR LE_LET_PARTIEL = TRUE) AND (ECH_VAL_ECR = 0 OR ECH_VAL_ECR IS NULL)");
                        condition.AppendLine($"AND ((ECH_DATE IS NOT NULL AND ECH_DATE < DATESERIAL({dateFinEcheance.Year}, {dateFinEcheance.Month}, {dateFinEcheance.Day}))");
                        condition.AppendLine($"OR (ECH_DATE IS NULL AND DATESERIAL(ECR_ANNEE, ECR_MOIS, LE_JOUR) < DATESERIAL({dateFinEcheance.Year}, {dateFinEcheance.Month}, {dateFinEcheance.Day}))))");
                        arrayWhereEcheance.Add(condition.ToString());
                    }
                    if ((filtre.Echeancier & BRIDATOEnumEchancier.Echeance1) == BRIDATOEnumEchancier.Echeance1)
                    {
                        var dateDebutEcheance = dateDuJour;
                        // Bucket 1 covers today through today+15 inclusive, because
                        // CreerConditionDate uses BETWEEN. With today D, a due date of D+15 still
                        // falls in this bucket.
                        var dateFinEcheance = dateDebutEcheance.AddDays(15);
                        arrayWhereEcheance.Add(CreerConditionDate(dateDebutEcheance, dateFinEcheance));
                    }
                    if ((filtre.Echeancier & BRIDATOEnumEchancier.Echeance2) == BRIDATOEnumEchancier.Echeance2)
                    {
                        // Bucket 2 is D+15 through D+30 with an inclusive BETWEEN, so in SQL a due
                        // date of exactly D+15 satisfies both bucket 1 and bucket 2 conditions.
                        var dateDebutEcheance = dateDuJour.AddDays(15);
                        var dateFinEcheance = dateDebutEcheance.AddDays(15);
                        arrayWhereEcheance.Add(CreerConditionDate(dateDebutEcheance, dateFinEcheance));
                    }
                    if ((filtre.Echeancier & BRIDATOEnumEchancier.Echeance3) == BRIDATOEnumEchancier.Echeance3)
                    {
                        // Bucket 3 is D+30 through D+45, built the same way from today's date.
                        var dateDebutEcheance = dateDuJour.AddDays(30);
                        var dateFinEcheance = dateDebutEcheance.AddDays(15);
                        arrayWhereEcheance.Add(CreerConditionDate(dateDebutEcheance, dateFinEcheance));
                    }
                    if ((filtre.Echeancier & BRIDATOEnumEchancier.Echeance4) == BRIDATOEnumEchancier.Echeance4)
                    {
                        // Bucket 4 is open-ended: the due date or the entry date is strictly after
                        // D+45, with the same not-lettered and no-ECH_VAL_ECR guards as the other
                        // buckets.
                        var dateDebutEcheance = dateDuJour.AddDays(45);
                        var condition = new StringBuilder();
                        condition.AppendLine($"(((LE_LET = '' AND LE_LET_PARTIEL = FALSE) OR LE_LET = '' OR LE_LET_PARTIEL = TRUE) AND (ECH_VAL_ECR = 0 OR ECH_VAL_ECR IS NULL) AND ((ECH_DATE > DATESERIAL({dateDebutEcheance.Year},{dateDebutEcheance.Month},{dateDebutEcheance.Day}))");
                        condition.AppendLine($"OR DATESERIAL(ECR_ANNEE, ECR_MOIS, LE_JOUR) > DATESERIAL({dateDebutEcheance.Year}, {dateDebutEcheance.Month}, {dateDebutEcheance.Day})))");
                        arrayWhereEcheance.Add(condition.ToString());
                    }

                    // Wraps the OR-ed buckets in one AND group. For example, Depasse with
                    // Echeance1 adds "AND (overdue OR bucket 1)", so a line passes if it fits
                    // either bucket.
                    constructeur.AppendLine(" AND (" + string.Join(" OR ", arrayWhereEcheance.ToArray()) + ")");
                }

                _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "ECRITURE", constructeur.ToString(), factures);

                // Adds payment dates. dansExercice true makes RecupererReglements query the
                // current tables, and codeReglement 0 makes it infer payments from lettering and
                // ECH_VAL_ECR.
                factures = RecupererReglements(factures, true, 0);
            }

            // The historical tables are read whenever the range starts before the year start. This
            // block can run in addition to the current-year block, and both feed the same list.
            if (filtre.DateEmissionDebut < dossier.DOS_DEB_EX0)
            {
                constructeur.Clear();

                // Every historical column is aliased to the name used by the current-year query,
                // so the same DonneesFacture mapping, grouping and amount rules apply. There is no
                // ECHEANCE join, and the optional status fields are forced to empty literals.
                constructeur.AppendLine("SELECT HISTO_ECRITURE.HE_CODE AS ECR_CODE, HE_GED AS ECR_GED, HE_ANNEE AS ECR_ANNEE, JNL_NATURE, HE_MOIS AS ECR_MOIS, HLE_JOUR AS LE_JOUR, HISTO_LIGNE_ECRITURE.HLE_LET AS LE_LET, HISTO_LIGNE_ECRITURE.HLE_LET_PARTIEL AS LE_LET_PARTIEL,");
                constructeur.AppendLine("HISTO_LIGNE_ECRITURE.HLE_CODE AS LE_CODE, CPT_LETTRABLE, HLE_FACTURE AS LE_FACTURE, HLE_PIECE AS LE_PIECE, HLE_DEB_ORG AS LE_DEB_ORG, HLE_CRE_ORG AS LE_CRE_ORG, HLE_REGL AS LE_REGL, HISTO_LIGNE_ECRITURE.CPT_CODE, CPT_LIB,");
                constructeur.AppendLine("HISTO_STATUT_PA.HSP_STATUT AS SP_STATUT, HISTO_STATUT_PA.HSP_DOC_PIC AS SP_DOC_PIC, HISTO_STATUT_PA.HSP_DATE AS SP_DATE, '' AS SP_MOTIF_REJET, '' AS SP_COMMENTAIRE");
                constructeur.AppendLine("FROM((((HISTO_LIGNE_ECRITURE INNER JOIN HISTO_ECRITURE ON HISTO_LIGNE_ECRITURE.HE_CODE = HISTO_ECRITURE.HE_CODE)");
                constructeur.AppendLine("INNER JOIN COMPTE ON COMPTE.CPT_CODE = HISTO_LIGNE_ECRITURE.CPT_CODE)");
                constructeur.AppendLine("INNER JOIN JOURNAL ON JOURNAL.JNL_CODE = HISTO_ECRITURE.JNL_CODE)");
                constructeur.AppendLine("LEFT JOIN HISTO_STATUT_PA ON HISTO_STATUT_PA.HE_CODE = HISTO_ECRITURE.HE_CODE)");

                constructeur.AppendLine($"WHERE JNL_NATURE = {(short)filtre.TypeFacture}");
                constructeur.AppendLine($"AND HE_GED <> ''");
                constructeur.AppendLine($"AND DATESERIAL(HE_ANNEE, HE_MOIS, HLE_JOUR) >= DATESERIAL({filtre.DateEmissionDebut.Year}, {filtre.DateEmissionDebut.Month}, {filtre.DateEmissionDebut.Day})");

                if (filtre.DateEmissionFin != null)
                {
                    constructeur.AppendLine($"AND DATESERIAL(HE_ANNEE, HE_MOIS, HLE_JOUR) <= DATESERIAL({((DateTime)filtre.DateEmissionFin).Year}, {((DateTime)filtre.DateEmissionFin).Month}, {((DateTime)filtre.DateEmissionFin).Day})");
                }

                // Same PA status restriction as the current-year query, applied to the
                // HISTO_STATUT_PA columns.
                constructeur.AppendLine(CreerConditionValidation(filtre, "HISTO_STATUT_PA.HSP_DOC_PIC", "HISTO_STATUT_PA.HSP_STATUT"));

                // Only the overdue flag is applied in SQL here, and it tests the entry date
                // because historical rows carry no schedule. The other buckets are applied in
                // memory further down, after schedules have been attached.
                if ((filtre.Echeancier & BRIDATOEnumEchancier.Depasse) == BRIDATOEnumEchancier.Depasse)
                {
                    var dateFinEcheance = DateTime.Today;
                    var conditionHisto = new StringBuilder();
                    conditionHisto.AppendLine("AND ((HLE_LET = '' AND HLE_LET_PARTIEL = FALSE) OR HLE_LET = '' OR HLE_LET_PARTIEL = TRUE)");
                    conditionHisto.AppendLine($"AND DATESERIAL(HE_ANNEE, HE_MOIS, HLE_JOUR) < DATESERIAL({dateFinEcheance.Year}, {dateFinEcheance.Month}, {dateFinEcheance.Day}) ");

                    constructeur.AppendLine(conditionHisto.ToString());
                }

                // Historical rows go into their own list so they can be completed with schedules
                // before being merged into factures.
                List<DonneesFacture> facturesHisto = new List<DonneesFacture>();
                _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "HISTO_ECRITURE", constructeur.ToString(), facturesHisto);

                // Les échéances des lignes historisées non lettrées sont lues dans la compta en cours
                List<DonneesFacture> echeancesHisto = new List<DonneesFacture>();
                // Distinct, non-empty tiers accounts of the historical rows. Schedules for these
                // accounts are then read from the current tables.
                List<string> comptesHisto = facturesHisto.Select(x => x.CPT_CODE).Distinct().Where(c => !string.IsNullOrEmpty(c)).ToList();
                if (comptesHisto.Count > 0)
                {
                    var lignesEcheances = new List<DonneesFacture>();

                    // Accounts are sent in IN lists of 200, with single quotes doubled. For
                    // example, 450 accounts give three queries of 200, 200 and 50.
                    int batchSize = 200;
                    for (int i = 0; i < comptesHisto.Count; i += batchSize)
                    {
                        var batch = comptesHisto.Skip(i).Take(batchSize);
                        var inClause = string.Join(",", batch.Select(c => "'" + c.Replace("'", "''") + "'"));

                        constructeur.Clear();
                        constructeur.AppendLine("SELECT LIGNE_ECRITURE.LE_CODE, LIGNE_ECRITURE.CPT_CODE, LIGNE_ECRITURE.LE_FACTURE, LIGNE_ECRITURE.LE_PIECE, ECHEANCE.ECH_CODE, ECHEANCE.ECH_DATE, ECHEANCE.ECH_MONTANT, ECHEANCE.ECH_REGL, ECHEANCE.ECH_VAL_ECR " + (BridgeActif ? ",ECHEANCE.ECH_DATE_REGL_EXTERNE,LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE" : ""));
                        constructeur.AppendLine("FROM (ECHEANCE INNER JOIN LIGNE_ECRITURE ON ECHEANCE.LE_CODE = LIGNE_ECRITURE.LE_CODE)");
                        constructeur.AppendLine("WHERE LIGNE_ECRITURE.CPT_CODE IN (" + inClause + ")");

                        var lignes = new List<DonneesFacture>();
                        _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "ECRITURE", constructeur.ToString(), lignes);
                        lignesEcheances.AddRange(lignes);
                    }

                    // Schedule rows are indexed by "account|invoice number", and rows without an
                    // invoice number are indexed by "account|piece". A schedule row that has an
                    // invoice number is reachable only through the first lookup.
                    var echeancesParFacture = lignesEcheances.Where(e => !string.IsNullOrEmpty(e.LE_FACTURE)).ToLookup(e => e.CPT_CODE + "|" + e.LE_FACTURE);
                    var echeancesParPiece = lignesEcheances.Where(e => string.IsNullOrEmpty(e.LE_FACTURE) && !string.IsNullOrEmpty(e.LE_PIECE))
                        .ToLookup(e => e.CPT_CODE + "|" + e.LE_PIECE);

                    // Only unlettered historical lines get schedules. Each matching schedule
                    // produces a new row from CreerEcheanceFacture, while the original historical
                    // row stays in facturesHisto as well.
                    foreach (var ligneHisto in facturesHisto)
                    {
                        if (string.IsNullOrEmpty(ligneHisto.LE_LET))
                        {
                            IEnumerable<DonneesFacture> ech;
                            if (!string.IsNullOrEmpty(ligneHisto.LE_FACTURE))
                            {
                                ech = echeancesParFacture[ligneHisto.CPT_CODE + "|" + ligneHisto.LE_FACTURE];
                            }
                            else if (!string.IsNullOrEmpty(ligneHisto.LE_PIECE))
                            {
                                ech = echeancesParPiece[ligneHisto.CPT_CODE + "|" + ligneHisto.LE_PIECE];
                            }
                            else
                            {
                                ech = Enumerable.Empty<DonneesFacture>();
                            }

                            foreach (var echeance in ech)
                            {
                                echeancesHisto.Add(CreerEcheanceFacture(ligneHisto, echeance));
                            }
                        }
                    }
                }

                // Historical rows and their schedule rows are merged, then given payment dates
                // from the historical tables (dansExercice false), before being added to the
                // current-year rows.
                factures.AddRange(RecupererReglements(facturesHisto.Concat(echeancesHisto).ToList(), false, 0));
            }

            // Tiers account prefix for the type: F for purchases, C otherwise. It marks which
            // lines of an entry carry the invoice header and its schedules.
            string clefTiers = filtre.TypeFacture == BRIDATOEnumTypeFacture.Achat ? "F" : "C";
            var res = new List<Facture>();
            var facturesParTiers = new Dictionary<string, List<Facture>>();
            // Rows are grouped per entry, keyed by code and year so that codes coming from
            // different years do not merge. The bool sort puts tiers lines first, and GroupBy
            // keeps that order inside each group, so the facture exists before tax and amount
            // lines are read.
            var lignesParEcriture = factures.OrderByDescending(T => T.CPT_CODE.StartsWith(clefTiers)).GroupBy(T => T.ECR_CODE + "_" + T.ECR_ANNEE);
            // BAP/BAE rows and the validator threshold are loaded once for all rows, then filtered
            // per schedule, instead of being queried per invoice.
            var donneesBAPBAEPrechargees = RecupererBapBae(factures);
            int seuilValidateursBapBaePreCharge = GetParametreCompta().PAR_SEUIL_VALIDATEURS_BAP_BAE;
            foreach (var lignesEcriture in lignesParEcriture)
            {
                // validTiers reflects the last tiers line seen in the entry. It passes when no
                // tiers filter is set or when the account label equals the filter text exactly.
                var validTiers = false;
                Facture facture = null;
                DonneesFacture lastData = null;
                foreach (var ligne in lignesEcriture)
                {
                    try
                    {
                        if (ligne.CPT_CODE.StartsWith(clefTiers))
                        {
                            _ = ligne.ECH_DATE;
                            validTiers = (string.IsNullOrEmpty(filtre.Tiers) || ligne.CPT_LIB == filtre.Tiers);

                            // The facture is created from the first tiers line with a non-zero
                            // day. If no tiers line has a day, the entry yields no facture, and
                            // its other lines are ignored.
                            if (facture == null && ligne.LE_JOUR != 0)
                            {
                                facture = new Facture(ligne);
                            }

                            // lastData keeps the last tiers line. It is used for the fallback
                            // schedule and as the account key for the IBAN lookup, and it is
                            // always set whenever facture is non-null.
                            lastData = ligne;

                            // Each tiers row that has a due date adds one schedule. Because
                            // ECHEANCE is left-joined, an invoice with three schedules arrives as
                            // three tiers rows and gets three FactureEcheance entries.
                            if (ligne.ECH_DATE != DateTime.MinValue && facture != null)
                            {
                                facture.Echeances.Add(new FactureEcheance(ligne, FiltrerBapBaeParEcheanceOuLigneEcr(donneesBAPBAEPrechargees, ligne), seuilValidateursBapBaePreCharge));
                            }
                        }
                        else if (facture != null)
                        {
                            // Non-tiers lines only update the facture once it exists. Lines on
                            // accounts starting with 4 become TaxeDetail entries, and the 6, 7 and
                            // 2 prefixes adjust MontantHT.
                            if (ligne.CPT_CODE.StartsWith("4"))
                            {
                                facture.Taxe.Add(new TaxeDetail(ligne));
                            }
                            else if (ligne.CPT_CODE.StartsWith("6"))
                            {
                                // Lines on accounts starting with 6: for a sale with a negative
                                // credit, the debit is subtracted and the credit added; otherwise
                                // the debit is added and the credit subtracted. For example, a
                                // sale line with credit -50 gives -50, whereas the other branch
                                // would give +50.
                                if ((facture.Type == BRIDATOEnumTypeFacture.Vente) && (ligne.LE_CRE_ORG < 0))
                                {
                                    facture.MontantHT = facture.MontantHT - ligne.LE_DEB_ORG;
                                    facture.MontantHT = facture.MontantHT + ligne.LE_CRE_ORG;
                                }
                                else
                                {
                                    facture.MontantHT = facture.MontantHT + ligne.LE_DEB_ORG;
                                    facture.MontantHT = facture.MontantHT - ligne.LE_CRE_ORG;
                                }
                            }
                            else if (ligne.CPT_CODE.StartsWith("7"))
                            {
                                // Mirror rule for accounts starting with 7: for a purchase with a
                                // negative debit, the credit is subtracted and the debit added;
                                // otherwise the credit is added and the debit subtracted. For
                                // example, credit 200 gives +200.
                                if ((facture.Type == BRIDATOEnumTypeFacture.Achat) && (ligne.LE_DEB_ORG < 0))
                                {
                                    facture.MontantHT = facture.MontantHT - ligne.LE_CRE_ORG;
                                    facture.MontantHT = facture.MontantHT + ligne.LE_DEB_ORG;
                                }
                                else
                                {
                                    facture.MontantHT = facture.MontantHT + ligne.LE_CRE_ORG;
                                    facture.MontantHT = facture.MontantHT - ligne.LE_DEB_ORG;
                                }
                            }
                            else if (ligne.CPT_CODE.StartsWith("2"))
                            {
                                // Accounts starting with 2 always add the debit and subtract the
                                // credit, whatever the invoice type.
                                facture.MontantHT = facture.MontantHT - ligne.LE_CRE_ORG;
                                facture.MontantHT = facture.MontantHT + ligne.LE_DEB_ORG;
                            }
                        }
                    }
                    catch (Exception exEcriture)
                    {
                        // An exception on one line is logged, and processing continues with the
                        // next line of the same entry, so the facture may be built from the
                        // remaining lines.
                        BRIDATOLog.Log(BRIDATOEnumLogMetier.SUIVI_FACTURES, BRIDATOEnumLogClasse.APPLICATION, $"Parcours des lignes d'écriture : {exEcriture.Message}");
                    }
                }

                if (facture != null)
                {
                    // S'il y a aucune échéance on doit construire une échéance pour la facture
                    if (facture.Echeances.Count() == 0)
                    {
                        // An invoice with no dated schedule still gets exactly one schedule, built
                        // from the last tiers line, so every returned facture has at least one
                        // FactureEcheance.
                        facture.Echeances.Add(new FactureEcheance(lastData, FiltrerBapBaeParEcheanceOuLigneEcr(donneesBAPBAEPrechargees, lastData), seuilValidateursBapBaePreCharge));
                    }

                    // When historical rows are involved, the buckets are applied again in memory
                    // because the historical schedules were attached after the SQL ran. The rule
                    // is applied to every facture of the call, current-year ones included.
                    if (filtre.DateEmissionDebut < dossier.DOS_DEB_EX0 && filtre.Echeancier != 0)
                    {
                        var dateDuJour = DateTime.Today;

                        facture.Echeances = facture.Echeances.Where(echeance =>
                        {
                            // In-memory bounds with today D: overdue before D; bucket 1 from D to
                            // D+15 inclusive; bucket 2 after D+15 up to D+30; bucket 3 after D+30
                            // up to D+45; bucket 4 after D+45. For example, a due date of D+15
                            // lands only in bucket 1 here.
                            if ((filtre.Echeancier & BRIDATOEnumEchancier.Depasse) == BRIDATOEnumEchancier.Depasse && echeance.DateEcheance < dateDuJour)
                                return true;

                            if ((filtre.Echeancier & BRIDATOEnumEchancier.Echeance1) == BRIDATOEnumEchancier.Echeance1 &&
                                    echeance.DateEcheance >= dateDuJour && echeance.DateEcheance <= dateDuJour.AddDays(15))
                                return true;

                            if ((filtre.Echeancier & BRIDATOEnumEchancier.Echeance2) == BRIDATOEnumEchancier.Echeance2 &&
                                    echeance.DateEcheance > dateDuJour.AddDays(15) && echeance.DateEcheance <= dateDuJour.AddDays(30))
                                return true;

                            if ((filtre.Echeancier & BRIDATOEnumEchancier.Echeance3) == BRIDATOEnumEchancier.Echeance3 &&
                                    echeance.DateEcheance > dateDuJour.AddDays(30) && echeance.DateEcheance <= dateDuJour.AddDays(45))
                                return true;

                            if ((filtre.Echeancier & BRIDATOEnumEchancier.Echeance4) == BRIDATOEnumEchancier.Echeance4 && echeance.DateEcheance > dateDuJour.AddDays(45))
                                return true;

                            return false;
                        }).ToList();

                        // An invoice whose schedules all fall outside the selected buckets is
                        // skipped entirely: it is neither returned nor sorted.
                        if (!facture.Echeances.Any())
                        {
                            continue;
                        }
                    }

                    // When no payment type is requested, every invoice passes. Otherwise at least
                    // one schedule must carry the requested type.
                    var passeFiltreReglement = !estUnPaiementOuUnEcheancier || facture.Echeances.Any(T => T.TypeReglement == filtre.TypeReglement);
                    // Tiers, payment type, validation status and payment rules must all pass for
                    // the invoice to be returned.
                    if (passeFiltreReglement && validTiers && BRIDATOReglesFiltreFacture.PasseFiltreValidation(facture, filtre) && BRIDATOReglesFiltreFacture.PasseFiltrePaiement(facture, filtre))
                    {
                        res.Add(facture);

                        // On fait le regroupement des factures par tiers pour récupérer les IBAN en une seule requête
                        if (facture.Type == BRIDATOEnumTypeFacture.Achat && !string.IsNullOrEmpty(lastData?.CPT_CODE))
                        {
                            // Purchase invoices are grouped by their tiers account so that a
                            // single query can fetch every IBAN afterwards.
                            if (!facturesParTiers.TryGetValue(lastData.CPT_CODE, out var listeFactures))
                            {
                                listeFactures = new List<Facture>();
                                facturesParTiers.Add(lastData.CPT_CODE, listeFactures);
                            }

                            listeFactures.Add(facture);
                        }
                    }

                    // Schedules are sorted by due date, so callers receive them in chronological
                    // order.
                    facture.Echeances.Sort((a, b) => DateTime.Compare(a.DateEcheance, b.DateEcheance));
                }
            }

            // Récupérer les informations des IBAN pour chaque tiers
            foreach (var cle in RecupererIbansTiers(facturesParTiers.Keys.ToList()))
            {
                // Every invoice of an account receives the IBAN found for that account. Accounts
                // absent from the result keep whatever Iban the Facture already had.
                if (facturesParTiers.TryGetValue(cle.Key, out var listeFactures))
                {
                    foreach (Facture facture in listeFactures)
                    {
                        facture.Tier.Iban = cle.Value;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Créer une condition sur les dates.
        /// </summary>
        /// <param name="dateDebutEcheance">La date de début.</param>
        /// <param name="dateFinEcheance">La date de fin.</param>
        /// <returns>La condition sur les dates.</returns>
        private string CreerConditionDate(DateTime dateDebutEcheance, DateTime dateFinEcheance)
        {
            StringBuilder constructeur = new StringBuilder();

            constructeur.Clear();
            // Bucket condition shared by buckets 1 to 3. It uses unqualified column names, so it
            // only fits queries where those names are unambiguous, as in the current-year invoice
            // query.
            constructeur.AppendLine("(((LE_LET = '' AND LE_LET_PARTIEL = FALSE) OR LE_LET = '' OR LE_LET_PARTIEL = TRUE) AND (ECH_VAL_ECR = 0 OR ECH_VAL_ECR IS NULL)");
            // A line with a schedule is tested on its due date, and a line without one is tested
            // on its entry date, both with inclusive BETWEEN bounds.
            constructeur.AppendLine($"AND ((ECH_DATE IS NOT NULL AND ECH_DATE BETWEEN DATESERIAL({dateDebutEcheance.Year}, {dateDebutEcheance.Month}, {dateDebutEcheance.Day}) AND DATESERIAL({dateFinEcheance.Year}, {dateFinEcheance.Month}, {dateFinEcheance.Day}))");
            constructeur.AppendLine($"OR (ECH_DATE IS NULL AND DATESERIAL(ECR_ANNEE, ECR_MOIS, LE_JOUR) BETWEEN DATESERIAL({dateDebutEcheance.Year}, {dateDebutEcheance.Month}, {dateDebutEcheance.Day}) AND DATESERIAL({dateFinEcheance.Year}, {dateFinEcheance.Month}, {dateFinEcheance.Day}))))");

            return constructeur.ToString();
        }

        /// <summary>
        /// Construit la condition sur le statut Plateforme Agréée demandé par le client (toutes factures, non transmises, validations/rejets).
        /// </summary>
        /// <param name="filtre">Le filtre en cours.</param>
        /// <param name="champDocPic">Expression SQL représentant l'UUID du document chez la plateforme agréée.</param>
        /// <param name="champStatut">Expression SQL représentant le statut de la facture.</param>
        /// <returns>La condition SQL à joindre à la requête, ou une chaîne vide si aucun filtre Plateforme Agréée n'est demandé.</returns>
        private static string CreerConditionValidation(FiltreFacture filtre, string champDocPic, string champStatut)
        {
            // Two independent requests: FacturesNonPA selects lines without a platform UUID, and a
            // non-empty ValidationsPA selects lines with a UUID and a listed status.
            bool demandeFactureAvecStatut = filtre.FacturesNonPA;
            bool demandeValidation = filtre.ValidationsPA.Count > 0;

            if (!demandeFactureAvecStatut && !demandeValidation)
            {
                // With neither request, the empty string adds nothing to the query, and all
                // statuses are kept.
                return string.Empty;
            }

            string whereUUIDPic = $"({champDocPic} IS NOT NULL AND {champDocPic} <> '')";

            var conditions = new List<string>();
            if (demandeFactureAvecStatut)
            {
                conditions.Add($"({champDocPic} IS NULL OR {champDocPic} = '')");
            }

            if (demandeValidation)
            {
                // Statuses are written as their integer enum values. For example, two selected
                // statuses give "IN (x,y)" with their numeric values.
                var conditionStatut = new List<string>{
                    $"{champStatut} IN (" + string.Join(",", filtre.ValidationsPA.Select(v => (int)v)) + ")",
                };

                // Asking for PriseEnCharge also matches a null status or any status without its
                // own dedicated filter box. For example, with only PriseEnCharge selected, the
                // condition becomes: UUID present AND (status IN (PriseEnCharge) OR status IS NULL
                // OR status NOT IN (dedicated statuses)).
                if (filtre.ValidationsPA.Contains(BRIDATOEnumStatutFacture.PriseEnCharge))
                {
                    var statutsAvecCaseDediee = string.Join(",", BRIDATOReglesFiltreFacture.StatutsAvecCaseDediee(filtre.TypeFacture).Select(s => (int)s));
                    conditionStatut.Add($"{champStatut} IS NULL OR {champStatut} NOT IN ({statutsAvecCaseDediee})");
                }

                conditions.Add($"({whereUUIDPic} AND (" + string.Join(" OR ", conditionStatut) + "))");
            }

            // The parts are OR-ed and prefixed with AND so the result can follow the date
            // conditions directly. With both requests, a line passes if it has no UUID or has a
            // UUID with a matching status.
            return $"AND ({string.Join(" OR ", conditions)})";
        }

        /// <summary>
        /// Créer une échéance pour une facture.
        /// </summary>
        /// <param name="histo">Les données de l'écriture de l'historique.</param>
        /// <param name="ech">Les données de l'échéance.</param>
        /// <returns>Une facture écheance.</returns>
        private DonneesFacture CreerEcheanceFacture(DonneesFacture histo, DonneesFacture ech)
        {
            // Builds a row that combines the header, amounts, lettering and PA status of the
            // historical line with the line code and schedule fields of the current-year schedule.
            // LE_CODE comes from the schedule row, so later payment and BAP/BAE lookups use the
            // current-table line code.
            var ligne = new DonneesFacture
            {
                CPT_CODE = histo.CPT_CODE,
                CPT_LIB = histo.CPT_LIB,
                ECR_ANNEE = histo.ECR_ANNEE,
                ECR_CODE = histo.ECR_CODE,
                ECR_GED = histo.ECR_GED,
                ECR_MOIS = histo.ECR_MOIS,
                JNL_NATURE = histo.JNL_NATURE,
                LE_CODE = ech.LE_CODE,
                LE_CRE_ORG = histo.LE_CRE_ORG,
                LE_DEB_ORG = histo.LE_DEB_ORG,
                LE_FACTURE = histo.LE_FACTURE,
                LE_JOUR = histo.LE_JOUR,
                LE_LET = histo.LE_LET,
                LE_LET_PARTIEL = histo.LE_LET_PARTIEL,
                LE_PIECE = histo.LE_PIECE,
                LE_REGL = histo.LE_REGL,
                SP_DATE = histo.SP_DATE,
                SP_DOC_PIC = histo.SP_DOC_PIC,
                SP_STATUT = histo.SP_STATUT,
                SP_MOTIF_REJET = histo.SP_MOTIF_REJET,
                SP_COMMENTAIRE = histo.SP_COMMENTAIRE,
                ECH_DATE = ech.ECH_DATE,
                ECH_MONTANT = ech.ECH_MONTANT,
                ECH_REGL = ech.ECH_REGL,
                ECH_VAL_ECR = ech.ECH_VAL_ECR,
            };

            // 8.2.6 (coloriage évolué, bridge BAP/BAE) : on conserve les dates de règlement externe quand le bridge est actif.
            if (BridgeActif)
            {
                // External payment dates are copied only when the bridge columns exist, which
                // matches the queries that select them only in that case.
                ligne.ECH_DATE_REGL_EXTERNE = ech.ECH_DATE_REGL_EXTERNE;
                ligne.LE_DATE_REGL_EXTERNE = ech.LE_DATE_REGL_EXTERNE;
            }

            return ligne;
        }

        /// <summary>
        /// Trie les factures soit par date d'emission, soit par libelle du compte, soit par numero de facture.
        /// </summary>
        /// <param name="factures">Les Factures.</param>
        /// <returns>Les factures triés.</returns>
        private static IEnumerable<Facture> OrdonnerFactures(IEnumerable<Facture> factures)
        {
            // OrderBy and ThenBy are stable, so invoices with the same date, label and number keep
            // their input order, which puts basket invoices before accounting invoices.
            return factures.OrderBy(T => T.DateEmission).ThenBy(T => T.LibelleCompte).ThenBy(T => T.NumeroFacture);
        }

        #endregion

        #region MÉTHODES PUBLIQUES

        /// <summary>
        /// Récupère la liste des factures de la paniere et de la compta.
        /// </summary>
        /// <param name="filtre">Les paramètres du filtre de la requête.</param>
        /// <returns>Une liste de facture.</returns>
        public IEnumerable<Facture> RecupererFactures(FiltreFacture filtre)
        {
            // Basket documents have no tiers, payment type or schedule to filter on, so they are
            // read only when none of those filters is set. Otherwise only accounting invoices are
            // returned.
            var facturesPaniere = Enumerable.Empty<Facture>();
            if (string.IsNullOrEmpty(filtre.Tiers)
                && filtre.TypeReglement == BRIDATOEnumTypeReglement.AucunReglement
                && filtre.Echeancier == BRIDATOEnumEchancier.AucunEcheancier)
            {
                facturesPaniere = RecupererFacturesPaniere(filtre);
            }

            // Accounting invoices are always read, whatever filters are set.
            var facturesCompta = RecupererFacturesCompta(filtre);

            var factures = facturesPaniere.Concat(facturesCompta);
            if (filtre.TypesDocument != null && filtre.TypesDocument.Count > 0)
            {
                // Filters by document type. An invoice without a TypeDocument counts as "Facture",
                // so selecting "Facture" also keeps invoices that have no type set.
                factures = factures.Where(f => filtre.TypesDocument.Contains(f.TypeDocument ?? "Facture"));
            }

            // Concat and Where are deferred: the type filter and the ordering run when the caller
            // enumerates the result, over lists that are already loaded.
            return OrdonnerFactures(factures);
        }

        /// <summary>
        /// Récupère une facture.
        /// </summary>
        /// <param name="code">Le code de la facture.</param>
        /// <param name="sourceFacture">La source de la facture : 0 = Facture non intégrée.</param>
        /// <param name="dateEmission">La date d'émission.</param>
        /// <returns>Une facture.</returns>
        public Facture RecupererFacture(long code, BRIDATOEnumSourceFacture sourceFacture, DateTime dateEmission)
        {
            // For an unintegrated invoice, the code is a basket document id. For any other source,
            // it is an accounting entry code looked up in current or historical tables according
            // to dateEmission.
            if (sourceFacture == BRIDATOEnumSourceFacture.FactureNonIntegree)
            {
                return RecupererFacturePaniere(code);
            }

            return RecupererFactureCompta(code, dateEmission);
        }

        /// <summary>
        /// Récupère une facture dans la table paniere doc.
        /// </summary>
        /// <param name="id">L'identifiant du document.</param>
        /// <returns>Une facture.</returns>
        private Facture RecupererFacturePaniere(long id)
        {
            var document = MetierIDepot.recupDocument(id);
            var facture = new Facture(document);
            // The invoice type is changed only when the document has a type record and its family
            // maps to an invoice type. Otherwise the type set by the Facture constructor stays.
            if (document?.oType_idepot != null && Enum.IsDefined(typeof(BRIDATOEnumTypeFacture), (BRIDATOEnumTypeFacture) document.oType_idepot.idId))
            {
                BRIDATOEnumTypeFacture? typeFacture = BRIDATOAttributFamilleTypeIDepot.RecupererTypeFacture((BRIDATOEnumFamilleType) document.oType_idepot.iType);

                if (typeFacture != null)
                {
                    facture.Type = (BRIDATOEnumTypeFacture) typeFacture;
                }
            }

            // Single-document version of the batch Factur-X step: the one stored XML of this
            // document is parsed into the facture, and a parse failure is only logged.
            if (EstDocumentElectroniqueIDepot(document))
            {
                var metierFactureX = new BRIDATOTablePaniere_facturex(_cnxDia);
                var xmlMemorise = metierFactureX.RecupererParDocument(document.idId);
                if (xmlMemorise != null && !string.IsNullOrWhiteSpace(xmlMemorise.s))
                {
                    try
                    {
                        using (var lecteurFactureX = new BRIDATOLecteurFactureX())
                        {
                            lecteurFactureX.Alimenter(facture, xmlMemorise.s);
                        }
                    }
                    catch (Exception ex)
                    {
                        BRIDATOLog.Log(BRIDATOEnumLogMetier.SUIVI_FACTURES, BRIDATOEnumLogClasse.APPLICATION, $"SUIVI FACTURES : détail Factur-X PDOC_ID={document.idId} non analysable : {ex.Message}");
                    }
                }
            }

            // On va voir en base locale
            if (facture.Tier.Siren != null)
            {
                // The tiers found by SIREN replaces the one from the document only when it has a
                // real id, meaning neither null nor "0".
                var tierBDD = RecupererInfoTierParSiren(facture.Tier.Siren);

                // "0" and null both mean that no tiers was found, which is the same test used
                // further down to decide whether a tiers is resolved.
                if (tierBDD.Id != null && tierBDD.Id != "0")
                {
                    facture.Tier = tierBDD;
                }
            }

            if (facture.Tier.CEE != null)
            {
                // The VAT number is tried only when the SIREN lookup did not already resolve a
                // tiers.
                if (!(facture.Tier.Id != null && facture.Tier.Id != "0"))
                {
                    var tierBDD = RecupererInfoTierParTVAIntra(facture.Tier.CEE);

                    // The number is tried as given first. If nothing is found, a value containing
                    // "FR" is retried without its first two characters, and a value without "FR"
                    // is retried with "FR" prepended. For example, FR12345678901 is retried as
                    // 12345678901, and 12345678901 as FR12345678901.
                    if (tierBDD.Id != null && tierBDD.Id != "0")
                    {
                        facture.Tier = tierBDD;
                    }
                    else if (facture.Tier.CEE.Contains("FR"))
                    {
                        // In both retry branches the tiers is replaced with the retry result even
                        // if that result is empty. The reset below then clears it.
                        tierBDD = RecupererInfoTierParTVAIntra(facture.Tier.CEE.Substring(2));
                        facture.Tier = tierBDD;
                    }
                    else
                    {
                        tierBDD = RecupererInfoTierParTVAIntra("FR" + facture.Tier.CEE);
                        facture.Tier = tierBDD;
                    }
                }
            }

            // A tiers still unresolved is replaced by a blank BRIDATOEntiteTier, which discards
            // any tiers data taken from the XML that matched nothing in the base.
            if (facture.Tier.Id == "0" || facture.Tier.Id == null)
            {
                facture.Tier = new BRIDATOEntiteTier();
            }

            // Sets the PA status and icon for this single invoice by reusing the list method with
            // one invoice and its document.
            RenseignerTypeIconePourPaniere(new List<Facture>{ facture }, new []{ document });

            return facture;
        }

        /// <summary>
        /// Récupère une facture dans la compta.
        /// </summary>
        /// <param name="code">Le code de la facture.</param>
        /// <param name="dateEmission">La date d'émission de la facture.</param>
        /// <param name="codeReglement">Le code du règlement, s'il en existe on ne va pas rechercher les règlements à partir des lettrages.</param>
        /// <returns>Une facture.</returns>
        private Facture RecupererFactureCompta(long code, DateTime dateEmission, long codeReglement = 0)
        {
            StringBuilder constructeur = new StringBuilder();

            List<DonneesFacture> factures = new List<DonneesFacture>();

            bool dansExercice = false;

            // The entry's date decides which table family is read. The flag is also passed to
            // RecupererReglements and sets FactureHistorique.
            if (DateDansExercice(dateEmission))
            {
                dansExercice = true;

                // 8.2.6 (coloriage évolué, bridge BAP/BAE) : selon que le bridge est actif ou pas, on demande les colonnes de
                //      règlement supplémentaires ECHEANCE.ECH_DATE_REGL_EXTERNE et LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE.
                constructeur.AppendLine("SELECT ECRITURE.ECR_CODE, ECR_GED, ECR_ANNEE, JNL_NATURE, ECR_MOIS, LE_JOUR, LIGNE_ECRITURE.LE_LET, LIGNE_ECRITURE.LE_LET_PARTIEL,");
                // Besides the list-query columns, this query reads the VAT data and the four bank
                // labels: tiers and dossier banks for both the schedule and the line.
                constructeur.AppendLine("LIGNE_ECRITURE.LE_CODE, LE_FACTURE, LE_PIECE, LE_DEB_ORG, LE_CRE_ORG, LE_REGL, LIGNE_ECRITURE.CPT_CODE, CPT_LIB, CPT_TYPE_TVA,");
                constructeur.AppendLine("LIGNE_ECRITURE.TVA_CODE, ECHEANCE.ECH_CODE, ECHEANCE.ECH_DATE, ECHEANCE.ECH_MONTANT, ECHEANCE.ECH_VAL_ECR, ECHEANCE.ECH_REGL,");
                constructeur.AppendLine("BANQUE_TIERS.BQE_LIB AS ECH_BQE_TIERS_LIBELLE, ECHEANCE.ECH_BQE_DOSSIER, BANQUE_DOSSIER.BQE_LIB AS ECH_BQE_DOSSIER_LIBELLE,");
                constructeur.AppendLine("BANQUE_TIERS_LIGNE.BQE_LIB AS LE_BQE_TIERS_LIBELLE, LIGNE_ECRITURE.LE_BQE_DOSSIER, BANQUE_DOSSIER_LIGNE.BQE_LIB AS LE_BQE_DOSSIER_LIBELLE, " + (BridgeActif ? "ECHEANCE.ECH_DATE_REGL_EXTERNE,LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE," : "") + "");
                constructeur.AppendLine("STATUT_PA.SP_STATUT, STATUT_PA.SP_DATE, STATUT_PA.SP_DOC_PIC, " + SelectionChampStatutPa("STATUT_PA", "SP_MOTIF_REJET") + ", " + SelectionChampStatutPa("STATUT_PA", "SP_COMMENTAIRE"));
                // BANQUE is joined four times under different aliases. Every join past the first
                // three is a LEFT JOIN, so missing banks, VAT or status do not drop the line.
                constructeur.AppendLine("FROM (((((((((LIGNE_ECRITURE INNER JOIN ECRITURE ON LIGNE_ECRITURE.ECR_CODE = ECRITURE.ECR_CODE)");
                constructeur.AppendLine("INNER JOIN COMPTE ON COMPTE.CPT_CODE = LIGNE_ECRITURE.CPT_CODE)");
                constructeur.AppendLine("INNER JOIN JOURNAL ON JOURNAL.JNL_CODE = ECRITURE.JNL_CODE)");
                constructeur.AppendLine("LEFT JOIN TVA ON LIGNE_ECRITURE.TVA_CODE = TVA.TVA_CODE)");
                constructeur.AppendLine("LEFT JOIN ECHEANCE ON ECHEANCE.LE_CODE = LIGNE_ECRITURE.LE_CODE)");
                constructeur.AppendLine("LEFT JOIN BANQUE AS BANQUE_TIERS ON ECHEANCE.ECH_BQE_TIERS = BANQUE_TIERS.BQE_CODE)");
                constructeur.AppendLine("LEFT JOIN BANQUE AS BANQUE_DOSSIER ON ECHEANCE.ECH_BQE_DOSSIER = BANQUE_DOSSIER.BQE_CODE)");
                constructeur.AppendLine("LEFT JOIN BANQUE AS BANQUE_TIERS_LIGNE ON LIGNE_ECRITURE.LE_BQE_TIERS = BANQUE_TIERS_LIGNE.BQE_CODE)");
                constructeur.AppendLine("LEFT JOIN BANQUE AS BANQUE_DOSSIER_LIGNE ON LIGNE_ECRITURE.LE_BQE_DOSSIER = BANQUE_DOSSIER_LIGNE.BQE_CODE)");
                constructeur.AppendLine("LEFT JOIN STATUT_PA ON STATUT_PA.ECR_CODE = ECRITURE.ECR_CODE");
                constructeur.AppendFormat("WHERE ECRITURE.ECR_CODE = {0}", code);
                // Sorting by account code descending puts tiers lines (letters) before numbered
                // accounts in usual collations, so the Facture below is created from a tiers row.
                constructeur.AppendLine(" ORDER BY LIGNE_ECRITURE.CPT_CODE DESC");

                _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "ECRITURE", constructeur.ToString(), factures);
            }
            else
            {
                // Historical version: columns are aliased to current names, ECHEANCE is joined
                // directly on the historical line code, and only the schedule's external payment
                // date is requested when the bridge is active.
                constructeur.AppendLine("SELECT HISTO_ECRITURE.HE_CODE AS ECR_CODE, HE_GED AS ECR_GED, HE_ANNEE AS ECR_ANNEE, JNL_NATURE, HE_MOIS AS ECR_MOIS, HLE_JOUR AS LE_JOUR, HISTO_LIGNE_ECRITURE.HLE_LET AS LE_LET, HISTO_LIGNE_ECRITURE.HLE_LET_PARTIEL AS LE_LET_PARTIEL,");
                constructeur.AppendLine("HISTO_LIGNE_ECRITURE.HLE_CODE AS LE_CODE, HLE_FACTURE AS LE_FACTURE, HLE_REGL AS LE_REGL , HLE_PIECE AS LE_PIECE, HLE_DEB_ORG AS LE_DEB_ORG, HLE_CRE_ORG AS LE_CRE_ORG, HISTO_LIGNE_ECRITURE.CPT_CODE, CPT_LIB,");
                constructeur.AppendLine("CPT_TYPE_TVA, HISTO_LIGNE_ECRITURE.TVA_CODE, TVA.TVA_TAUX, ECHEANCE.ECH_CODE, ECHEANCE.ECH_DATE, ECHEANCE.ECH_MONTANT, ECHEANCE.ECH_VAL_ECR, ECHEANCE.ECH_REGL" + (BridgeActif ? ", ECHEANCE.ECH_DATE_REGL_EXTERNE" : "") + "");
                constructeur.AppendLine("FROM(((((HISTO_LIGNE_ECRITURE INNER JOIN HISTO_ECRITURE ON HISTO_LIGNE_ECRITURE.HE_CODE = HISTO_ECRITURE.HE_CODE)");
                constructeur.AppendLine("INNER JOIN COMPTE ON COMPTE.CPT_CODE = HISTO_LIGNE_ECRITURE.CPT_CODE)");
                constructeur.AppendLine("INNER JOIN JOURNAL ON JOURNAL.JNL_CODE = HISTO_ECRITURE.JNL_CODE)");
                constructeur.AppendLine("LEFT JOIN TVA ON HISTO_LIGNE_ECRITURE.TVA_CODE = TVA.TVA_CODE)");
                constructeur.AppendLine("LEFT JOIN ECHEANCE ON ECHEANCE.LE_CODE = HISTO_LIGNE_ECRITURE.HLE_CODE)");
                constructeur.AppendFormat("WHERE HISTO_ECRITURE.HE_CODE = {0}", code);
                constructeur.AppendLine(" ORDER BY HISTO_LIGNE_ECRITURE.CPT_CODE DESC");

                List<DonneesFacture> lignesHisto = new List<DonneesFacture>();
                _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "HISTO_ECRITURE", constructeur.ToString(), lignesHisto);

                // Les lignes historisées non lettrées sont complétées avec leurs échéances lues dans la compta en cours
                List<string> listeTiersHisto = lignesHisto.Select(x => x.CPT_CODE).Distinct().Where(c => !string.IsNullOrEmpty(c)).ToList();
                // Completion runs only when at least one historical line is unlettered, since
                // lettered lines never receive schedules.
                if (listeTiersHisto.Count > 0 && lignesHisto.Any(T => string.IsNullOrEmpty(T.LE_LET)))
                {
                    var lignesEcheances = new List<DonneesFacture>();

                    int batchSize = 200;
                    for (int i = 0; i < listeTiersHisto.Count; i += batchSize)
                    {
                        var batch = listeTiersHisto.Skip(i).Take(batchSize);
                        // Same batching as in the list path: 200 accounts per IN list, with single
                        // quotes doubled. This query also brings the schedule's bank labels.
                        var inClause = string.Join(",", batch.Select(c => "'" + c.Replace("'", "''") + "'"));

                        constructeur.Clear();
                        constructeur.AppendLine("SELECT LIGNE_ECRITURE.LE_CODE, LIGNE_ECRITURE.CPT_CODE, LIGNE_ECRITURE.LE_FACTURE, LIGNE_ECRITURE.LE_PIECE, ECHEANCE.ECH_CODE, ECHEANCE.ECH_DATE, ECHEANCE.ECH_MONTANT, ECHEANCE.ECH_REGL, ECHEANCE.ECH_VAL_ECR, BANQUE_TIERS.BQE_LIB AS ECH_BQE_TIERS_LIBELLE, ECHEANCE.ECH_BQE_DOSSIER, BANQUE_DOSSIER.BQE_LIB AS ECH_BQE_DOSSIER_LIBELLE " + (BridgeActif ? ",ECHEANCE.ECH_DATE_REGL_EXTERNE,LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE" : ""));
                        constructeur.AppendLine("FROM (((ECHEANCE INNER JOIN LIGNE_ECRITURE ON ECHEANCE.LE_CODE = LIGNE_ECRITURE.LE_CODE)");
                        constructeur.AppendLine("LEFT JOIN BANQUE AS BANQUE_TIERS ON ECHEANCE.ECH_BQE_TIERS = BANQUE_TIERS.BQE_CODE)");
                        constructeur.AppendLine("LEFT JOIN BANQUE AS BANQUE_DOSSIER ON ECHEANCE.ECH_BQE_DOSSIER = BANQUE_DOSSIER.BQE_CODE)");
                        // Only tiers accounts (F or C) are searched, because schedules are
                        // attached to tiers lines.
                        constructeur.AppendLine("WHERE LIGNE_ECRITURE.CPT_CODE IN (" + inClause + ") AND (LIGNE_ECRITURE.CPT_CODE LIKE 'F%' OR LIGNE_ECRITURE.CPT_CODE LIKE 'C%')");

                        var lignes = new List<DonneesFacture>();
                        _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "ECRITURE", constructeur.ToString(), lignes);
                        lignesEcheances.AddRange(lignes);
                    }

                    var echeancesParFacture = lignesEcheances.Where(e => !string.IsNullOrEmpty(e.LE_FACTURE)).ToLookup(e => e.CPT_CODE + "|" + e.LE_FACTURE);
                    var echeancesParPiece = lignesEcheances.Where(e => string.IsNullOrEmpty(e.LE_FACTURE) && !string.IsNullOrEmpty(e.LE_PIECE))
                        .ToLookup(e => e.CPT_CODE + "|" + e.LE_PIECE);

                    // Each unlettered historical line is replaced by one row per matching
                    // schedule. Lines that are lettered or have no match are kept unchanged, so no
                    // original row is lost.
                    var lignesCompletees = new List<DonneesFacture>();
                    foreach (var ligneHisto in lignesHisto)
                    {
                        IEnumerable<DonneesFacture> echeances;
                        if (!string.IsNullOrEmpty(ligneHisto.LE_FACTURE))
                        {
                            echeances = echeancesParFacture[ligneHisto.CPT_CODE + "|" + ligneHisto.LE_FACTURE];
                        }
                        else if (!string.IsNullOrEmpty(ligneHisto.LE_PIECE))
                        {
                            echeances = echeancesParPiece[ligneHisto.CPT_CODE + "|" + ligneHisto.LE_PIECE];
                        }
                        else
                        {
                            echeances = Enumerable.Empty<DonneesFacture>();
                        }

                        bool echeanceAjoutee = false;
                        foreach (var echeance in echeances)
                        {
                            if (string.IsNullOrEmpty(ligneHisto.LE_LET))
                            {
                                // The bank labels are copied after CreerEcheanceFacture because
                                // that method does not carry them over from the schedule row.
                                var ligneEcheance = CreerEcheanceFacture(ligneHisto, echeance);
                                ligneEcheance.ECH_BQE_TIERS_LIBELLE = echeance.ECH_BQE_TIERS_LIBELLE;
                                ligneEcheance.ECH_BQE_DOSSIER = echeance.ECH_BQE_DOSSIER;
                                ligneEcheance.ECH_BQE_DOSSIER_LIBELLE = echeance.ECH_BQE_DOSSIER_LIBELLE;
                                lignesCompletees.Add(ligneEcheance);
                                echeanceAjoutee = true;
                            }
                        }

                        if (!echeanceAjoutee)
                        {
                            lignesCompletees.Add(ligneHisto);
                        }
                    }

                    // The completed list replaces the historical rows, so a line with schedules
                    // now appears only through its schedule rows.
                    lignesHisto = lignesCompletees;
                }

                factures.AddRange(lignesHisto);
            }

            // On va récupérer les dossier à partir des code dossier de banque
            if (factures.Count() > 0)
            {
                // Collects dossier bank codes whose label is still missing, keyed by code, so each
                // bank is looked up once. The schedule's code wins over the line's code when both
                // are set.
                Dictionary<int, string> dicoDossier = new Dictionary<int, string>();

                foreach (var donnee in factures)
                {
                    int codeBanqueDossier = donnee.ECH_BQE_DOSSIER != 0 ? donnee.ECH_BQE_DOSSIER : donnee.LE_BQE_DOSSIER;

                    if (((string.IsNullOrEmpty(donnee.ECH_BQE_DOSSIER_LIBELLE) && donnee.ECH_BQE_DOSSIER != 0) ||
                        (string.IsNullOrEmpty(donnee.LE_BQE_DOSSIER_LIBELLE) && donnee.LE_BQE_DOSSIER != 0)) &&
                        !dicoDossier.ContainsKey(codeBanqueDossier))
                    {
                        dicoDossier.Add(codeBanqueDossier, "");
                    }
                }

                if (dicoDossier.Count > 0)
                {
                    List<DonneesFacture> banques = new List<DonneesFacture>();

                    constructeur.Clear();
                    constructeur.AppendLine("SELECT BQE_CODE AS ECH_BQE_DOSSIER, BQE_LIB AS ECH_BQE_DOSSIER_LIBELLE");
                    constructeur.AppendLine("FROM BANQUE");
                    constructeur.AppendFormat("WHERE BQE_CODE IN ({0})", string.Join(",", dicoDossier.Keys));

                    // Bank labels are read from the C_COMMUN base, not the accounting base, in one
                    // IN query over all collected codes.
                    _wscompta.Selects<DonneesFacture>("C_COMMUN", "BANQUE", constructeur.ToString(), banques);

                    foreach (var donnee in banques)
                    {
                        if (dicoDossier.ContainsKey(donnee.ECH_BQE_DOSSIER))
                        {
                            dicoDossier[donnee.ECH_BQE_DOSSIER] = donnee.ECH_BQE_DOSSIER_LIBELLE;
                        }
                    }

                    // Fills the missing labels: the schedule label first, and the line label only
                    // when the schedule has no code or already has a label.
                    foreach (var donnee in factures)
                    {
                        if (string.IsNullOrEmpty(donnee.ECH_BQE_DOSSIER_LIBELLE) && donnee.ECH_BQE_DOSSIER != 0)
                        {
                            if (dicoDossier.ContainsKey(donnee.ECH_BQE_DOSSIER))
                            {
                                donnee.ECH_BQE_DOSSIER_LIBELLE = dicoDossier[donnee.ECH_BQE_DOSSIER];
                            }
                        }
                        else if (string.IsNullOrEmpty(donnee.LE_BQE_DOSSIER_LIBELLE) && donnee.LE_BQE_DOSSIER != 0)
                        {
                            if (dicoDossier.ContainsKey(donnee.LE_BQE_DOSSIER))
                            {
                                donnee.LE_BQE_DOSSIER_LIBELLE = dicoDossier[donnee.LE_BQE_DOSSIER];
                            }
                        }
                    }
                }

                // Payment dates are added last, after bank labels. A non-zero codeReglement skips
                // the inference from lettering.
                factures = RecupererReglements(factures, dansExercice, codeReglement);
            }

            // BAP/BAE rows and the validator threshold are loaded once and shared by every
            // schedule of this invoice.
            var facturesBapBae = RecupererBapBae(factures);
            int seuilValidateursBapBae = GetParametreCompta().PAR_SEUIL_VALIDATEURS_BAP_BAE;

            var facture = new Facture();
            DonneesFacture lastData = null;
            foreach (var data in factures)
            {
                // Code 0 means no facture has been built yet, so the first row, a tiers row given
                // the account ordering, creates it.
                if (facture.Code == 0)
                {
                    facture = new Facture(data);
                }

                // Any row with a non-zero status sets the platform UUID, so when rows differ the
                // last such row wins.
                if (data.SP_STATUT != 0)
                {
                    facture.UuidFacturePic = data.SP_DOC_PIC;
                }

                facture.FactureHistorique = !dansExercice;

                // A TaxeDetail is added only for tiers lines that carry a VAT regime. Regime "D"
                // means Debit, and any other value means Encaissement.
                if (!string.IsNullOrEmpty(data.CPT_TYPE_TVA))
                {
                    if (data.CPT_CODE.StartsWith("F") || data.CPT_CODE.StartsWith("C"))
                    {
                        facture.Taxe.Add(new TaxeDetail(data));

                        // régime TVA globale - en-tête facture
                        facture.RegimeTVA = data.CPT_TYPE_TVA.Equals("D") ? BRIDATOEnumTypeRegimeTVA.Debit : BRIDATOEnumTypeRegimeTVA.Encaissement;
                    }
                }

                // Tiers rows drive tiers information, bank labels and schedules.
                // RecupererInfoFacture is called on the facture for each such row.
                if (data.CPT_CODE.StartsWith("C") || data.CPT_CODE.StartsWith("F"))
                {
                    RecupererInfoFacture(facture);

                    // When neither the schedule nor the line has a tiers bank label, the row's
                    // BQE_LIB is taken from the tiers' bank label.
                    if (string.IsNullOrEmpty(data.ECH_BQE_TIERS_LIBELLE) && string.IsNullOrEmpty(data.LE_BQE_TIERS_LIBELLE))
                    {
                        data.BQE_LIB = facture.Tier.LibelleBqe;
                    }

                    // Remaining dossier bank codes without a label are resolved one by one through
                    // the base class.
                    if (data.ECH_BQE_DOSSIER > 0 && string.IsNullOrEmpty(data.ECH_BQE_DOSSIER_LIBELLE) && string.IsNullOrEmpty(data.LE_BQE_DOSSIER_LIBELLE))
                    {
                        data.ECH_BQE_DOSSIER_LIBELLE = GetLibelleBanqueDossierDeEcheance(data.ECH_BQE_DOSSIER);
                    }

                    // Without any schedule dossier bank label, the line's dossier label is set to
                    // the default dossier bank label from the base class.
                    if (string.IsNullOrEmpty(data.ECH_BQE_DOSSIER_LIBELLE))
                    {
                        data.LE_BQE_DOSSIER_LIBELLE = GetLibelleBanqueDossier();
                    }

                    lastData = data;

                    // Each dated tiers row adds a schedule together with its own BAP/BAE subset.
                    if (data.ECH_DATE != DateTime.MinValue)
                    {
                        facture.Echeances.Add(new FactureEcheance(data, FiltrerBapBaeParEcheanceOuLigneEcr(facturesBapBae, data), seuilValidateursBapBae));
                    }
                }

                // Single-invoice HT rule: accounts starting with 6 or 2 add debit minus credit,
                // and accounts starting with 7 add credit minus debit. For example, a 6xx debit of
                // 100 plus a 7xx credit of 30 gives 130. Unlike the list path, there are no sign
                // special cases here.
                if (data.CPT_CODE.StartsWith("6"))
                {
                    facture.MontantHT -= data.LE_CRE_ORG;
                    facture.MontantHT += data.LE_DEB_ORG;
                }
                else if (data.CPT_CODE.StartsWith("7"))
                {
                    facture.MontantHT += data.LE_CRE_ORG;
                    facture.MontantHT -= data.LE_DEB_ORG;
                }
                else if (data.CPT_CODE.StartsWith("2"))
                {
                    facture.MontantHT -= data.LE_CRE_ORG;
                    facture.MontantHT += data.LE_DEB_ORG;
                }
            }

            // S'il y a aucune échéance on doit construire une écheance pour la facture
            if (facture.Echeances.Count() == 0)
            {
                // Fallback schedule from the last tiers row when none was dated, so the single
                // invoice also always has at least one schedule.
                facture.Echeances.Add(new FactureEcheance(lastData, FiltrerBapBaeParEcheanceOuLigneEcr(facturesBapBae, lastData), seuilValidateursBapBae));
            }

            // The GED document comment is fetched only when there is a GED id. Any failure is
            // ignored, and Commentaire is left unset.
            if (facture.IdentifiantGed > 0)
            {
                var metierDA = new BRIDATOMetierGed(_cnxDia);
                try
                {
                    var document = metierDA.RecupererDocument(facture.IdentifiantGed);
                    facture.Commentaire = document.oDocument?.sComment;
                }
                catch
                {
                }
            }

            // Schedules are returned in chronological order.
            facture.Echeances.Sort((a, b) => DateTime.Compare(a.DateEcheance, b.DateEcheance));

            return facture;
        }

        /// <summary>
        /// Récupère les informations sur le règlement.
        /// </summary>
        /// <param name="donneesFactures">Les données de la facture.</param>
        /// <returns>La liste des données de la facture mis à jour avec les informations sur le règlement si elles existent..</returns>
        private List<DonneesFacture> RecupererReglements(List<DonneesFacture> donneesFactures, bool dansExercice, long codeReglement)
        {
            StringBuilder constructeur = new StringBuilder();

            List<long> listeCodeEcriturePaye = new List<long>();
            List<long> listeCodeEcriturePayeParEcheance = new List<long>();

            // With no explicit payment code, each row is sorted into one of two lists: fully
            // lettered rows without a schedule link give their line code, and rows whose schedule
            // points to a payment entry (ECH_VAL_ECR) give that entry code.
            if (codeReglement == 0)
            {
                foreach (var facture in donneesFactures)
                {
                    if ((!facture.LE_LET_PARTIEL && !string.IsNullOrEmpty(facture.LE_LET)) || facture.ECH_VAL_ECR != 0)
                    {
                        if (facture.ECH_VAL_ECR != 0)
                        {
                            listeCodeEcriturePayeParEcheance.Add(facture.ECH_VAL_ECR);
                        }
                        else
                        {
                            listeCodeEcriturePaye.Add(facture.LE_CODE);
                        }
                    }
                }
            }

            // Nothing is queried when no row is paid and no payment code is given. The input list
            // is then returned unchanged.
            if (listeCodeEcriturePaye.Count() > 0 || listeCodeEcriturePayeParEcheance.Count() > 0 || codeReglement != 0)
            {
                if (codeReglement == 0)
                {
                    if (dansExercice)
                    {
                        // Self-join: L1 is the counterpart line (the payment) and L2 the invoice
                        // line sharing its account and letter. E1 supplies the payment's year and
                        // month, and L1 its day.
                        constructeur.AppendLine("SELECT E1.ECR_CODE, E1.ECR_ANNEE AS ECR_ANNEE_PAIEMENT, E1.ECR_MOIS AS ECR_MOIS_PAIEMENT, L1.LE_JOUR AS LE_JOUR_PAIEMENT,");
                        constructeur.AppendLine("L2.LE_CODE, L1.LE_LET, L1.CPT_CODE");
                        constructeur.AppendLine("FROM ((((( LIGNE_ECRITURE L1 INNER JOIN ECRITURE E1 ON L1.ECR_CODE = E1.ECR_CODE)");
                        constructeur.AppendLine("INNER JOIN JOURNAL J1 ON E1.JNL_CODE = J1.JNL_CODE)");
                        constructeur.AppendLine("LEFT JOIN LIGNE_ECRITURE L2 ON");
                        constructeur.AppendLine("L1.CPT_CODE = L2.CPT_CODE");
                        constructeur.AppendLine("AND L1.LE_LET = L2.LE_LET");
                        constructeur.AppendLine("AND L1.LE_CODE <> L2.LE_CODE)");
                        constructeur.AppendLine("LEFT JOIN ECRITURE E2 ON L2.ECR_CODE = E2.ECR_CODE)");
                        constructeur.AppendLine("LEFT JOIN JOURNAL J2 ON E2.JNL_CODE = J2.JNL_CODE)");
                        constructeur.AppendLine("WHERE (");

                        if (listeCodeEcriturePaye.Count() > 0)
                        {
                            // Lettering case: L1 must be on an account and letter of the paid
                            // lines, and L2 must be one of the paid lines, so each result row
                            // pairs a payment with the invoice line it settles.
                            constructeur.AppendFormat(" (L1.CPT_CODE IN (SELECT CPT_CODE FROM LIGNE_ECRITURE WHERE LE_CODE IN ({0}))", string.Join(", ", listeCodeEcriturePaye.ToArray()));
                            constructeur.AppendFormat(" AND L1.LE_LET IN (SELECT LE_LET FROM LIGNE_ECRITURE WHERE LE_CODE IN ({0}))", string.Join(", ", listeCodeEcriturePaye.ToArray()));
                            constructeur.AppendFormat(" AND L2.LE_CODE IN ({0}))", string.Join(", ", listeCodeEcriturePaye.ToArray()));
                        }

                        if (listeCodeEcriturePayeParEcheance.Count() > 0)
                        {
                            if (listeCodeEcriturePaye.Count() > 0)
                            {
                                constructeur.AppendLine("OR");
                            }

                            // Schedule case: the payment entry is the one referenced by
                            // ECH_VAL_ECR, so E1 is matched on its code directly.
                            constructeur.AppendFormat(" (E1.ECR_CODE IN ({0}))", string.Join(", ", listeCodeEcriturePayeParEcheance.ToArray()));
                        }

                        constructeur.AppendLine(")");
                        // Only payment lines on tiers accounts, in journals other than natures 1
                        // and 2, are kept.
                        constructeur.AppendLine(" AND (L1.CPT_CODE LIKE 'F%' OR L1.CPT_CODE LIKE 'C%')");
                        constructeur.AppendLine("AND J1.JNL_NATURE <> 1 AND J1.JNL_NATURE <> 2");
                        // Ascending date order matters: when several payments match one row, each
                        // later assignment overwrites the previous one, so the row ends up with
                        // the latest payment date.
                        constructeur.AppendLine("ORDER BY DATESERIAL(E1.ECR_ANNEE, E1.ECR_MOIS, L1.LE_JOUR) ASC");
                    }
                    else
                    {
                        constructeur.AppendLine("SELECT E1.HE_CODE AS ECR_CODE, E1.HE_ANNEE AS ECR_ANNEE_PAIEMENT, E1.HE_MOIS AS ECR_MOIS_PAIEMENT, L1.HLE_JOUR AS LE_JOUR_PAIEMENT,");
                        constructeur.AppendLine("L2.HLE_CODE AS LE_CODE, L1.HLE_LET AS LE_LET, L1.CPT_CODE");
                        constructeur.AppendLine("FROM ((((( HISTO_LIGNE_ECRITURE L1 INNER JOIN HISTO_ECRITURE E1 ON L1.HE_CODE = E1.HE_CODE)");
                        constructeur.AppendLine("INNER JOIN JOURNAL J1 ON E1.JNL_CODE = J1.JNL_CODE)");
                        constructeur.AppendLine("LEFT JOIN HISTO_LIGNE_ECRITURE L2 ON");
                        constructeur.AppendLine("L1.CPT_CODE = L2.CPT_CODE");
                        constructeur.AppendLine("AND L1.HLE_LET = L2.HLE_LET");
                        constructeur.AppendLine("AND L1.HLE_CODE <> L2.HLE_CODE)");
                        constructeur.AppendLine("LEFT JOIN HISTO_ECRITURE E2 ON L2.HE_CODE = E2.HE_CODE)");
                        constructeur.AppendLine("LEFT JOIN JOURNAL J2 ON E2.JNL_CODE = J2.JNL_CODE)");
                        constructeur.AppendLine("WHERE (");

                        if (listeCodeEcriturePaye.Count() > 0)
                        {
                            constructeur.AppendFormat(" (L1.CPT_CODE IN (SELECT CPT_CODE FROM HISTO_LIGNE_ECRITURE WHERE HLE_CODE IN ({0}))", string.Join(", ", listeCodeEcriturePaye.ToArray()));
                            constructeur.AppendFormat(" AND L1.HLE_LET IN (SELECT HLE_LET FROM HISTO_LIGNE_ECRITURE WHERE HLE_CODE IN ({0}))", string.Join(", ", listeCodeEcriturePaye.ToArray()));
                            constructeur.AppendFormat(" AND L2.HLE_CODE IN ({0}))", string.Join(", ", listeCodeEcriturePaye.ToArray()));
                        }

                        if (listeCodeEcriturePayeParEcheance.Count() > 0)
                        {
                            if (listeCodeEcriturePaye.Count() > 0)
                            {
                                constructeur.AppendLine("OR");
                            }

                            constructeur.AppendFormat(" (E1.HE_CODE IN ({0}))", string.Join(", ", listeCodeEcriturePayeParEcheance.ToArray()));
                        }

                        constructeur.AppendLine(")");
                        constructeur.AppendLine(" AND (L1.CPT_CODE LIKE 'F%' OR L1.CPT_CODE LIKE 'C%')");
                        constructeur.AppendLine("AND J1.JNL_NATURE <> 1 AND J1.JNL_NATURE <> 2");
                        constructeur.AppendLine("ORDER BY DATESERIAL(E1.HE_ANNEE, E1.HE_MOIS, L1.HLE_JOUR) ASC");
                    }
                }

                var donneesReglement = new List<DonneesFacture>();
                _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), dansExercice ? "ECRITURE" : "HISTO_ECRITURE", constructeur.ToString(), donneesReglement);

                // Every payment is checked against every row, so the cost grows with payments
                // times rows.
                foreach (var reglement in donneesReglement.ToList())
                {
                    donneesFactures = donneesFactures.Select(e =>
                    {
                        // A row is stamped when it is fully lettered with the same letter and
                        // account as the payment and either has no schedule or an unlinked
                        // schedule, or when its schedule's ECH_VAL_ECR equals the payment's entry
                        // code.
                        var doitModifier =
                            // Lignes lettrées manuellement (lettrage simple via le LE_LET sur la ligne)
                            (!e.LE_LET_PARTIEL && !string.IsNullOrEmpty(e.LE_LET) && reglement.LE_LET == e.LE_LET && reglement.CPT_CODE == e.CPT_CODE && (e.ECH_CODE <= 0 || e.ECH_VAL_ECR == 0))
                            // Échéances réglées via ECHEANCE.ECH_VAL_ECR
                            || (e.ECH_VAL_ECR != 0 && e.ECH_VAL_ECR == reglement.ECR_CODE);

                        if (doitModifier)
                        {
                            e.ECR_ANNEE_PAIEMENT = reglement.ECR_ANNEE_PAIEMENT;
                            e.ECR_MOIS_PAIEMENT = reglement.ECR_MOIS_PAIEMENT;
                            e.LE_JOUR_PAIEMENT = reglement.LE_JOUR_PAIEMENT;
                        }

                        return e;
                    }).ToList();
                }
            }

            // Select returns the same objects, so the rows passed in are updated in place as well
            // as returned.
            return donneesFactures;
        }

        /// <summary>
        /// Récupère les tiers utilisés dans la table ligne écriture et historique ligne écriture.
        /// </summary>
        /// <returns>Une liste de tiers.</returns>
        public IEnumerable<string> RecupererTiers(BRIDATOEnumTypeFacture typeFacture)
        {
            StringBuilder constructeur = new StringBuilder();

            // Distinct account labels used on any line, current or historical. Vente selects C
            // accounts, and every other type selects F accounts, sorted by label.
            constructeur.AppendLine("SELECT DISTINCT COMPTE.CPT_LIB");
            constructeur.AppendLine("FROM ((COMPTE LEFT JOIN HISTO_LIGNE_ECRITURE ON COMPTE.CPT_CODE = HISTO_LIGNE_ECRITURE.CPT_CODE)");
            constructeur.AppendLine("LEFT JOIN LIGNE_ECRITURE ON COMPTE.CPT_CODE = LIGNE_ECRITURE.CPT_CODE)");
            constructeur.AppendLine("WHERE (HISTO_LIGNE_ECRITURE.CPT_CODE IS NOT NULL");
            constructeur.AppendLine("OR LIGNE_ECRITURE.CPT_CODE IS NOT NULL)");

            if (typeFacture == BRIDATOEnumTypeFacture.Vente)
                constructeur.AppendLine("AND COMPTE.CPT_CODE LIKE 'C%'");
            else
                constructeur.AppendLine("AND COMPTE.CPT_CODE LIKE 'F%'");

            constructeur.AppendLine("ORDER BY COMPTE.CPT_LIB");

            return _wscompta.SelectsUnChamp(_wscompta.NomBaseCompta(), "COMPTE", constructeur.ToString());
        }

        /// <summary>
        /// Récupère le montant à régler.
        /// </summary>
        /// <param name="dateEmissionDebut">La date de début d'émission de la facture.</param>
        /// <param name="dateEmissionFin">La date de fin d'émission de la facture.</param>
        /// <param name="tiers">Le nom du tiers.</param>
        /// <param name="typeReglement">Le type de règlement.</param>
        /// <param name="statutsFacture">Les statuts que l'on doit prendre en compte.</param>
        /// <param name="typeFacture">Le type de facture (Achat ou Vente).</param>
        /// <returns>Le montant à régler.</returns>
        public FactureMontantARegler RecupererMontantARegler(
            DateTime dateEmissionDebut = default,
            DateTime? dateEmissionFin = default,
            string tiers = "",
            BRIDATOEnumTypeReglement typeReglement = BRIDATOEnumTypeReglement.AucunReglement,
            List<BRIDATOEnumStatutFacture> statutsFacture = null,
            BRIDATOEnumTypeFacture? typeFacture = null)
        {
            Dictionary<int, double> achat = null;
            Dictionary<int, double> vente = null;

            // A null typeFacture computes both purchases and sales. A given type computes only
            // that side, and the other side stays an empty FactureTypeMontant.
            if (!typeFacture.HasValue || typeFacture.Value == BRIDATOEnumTypeFacture.Achat)
            {
                achat = RecupererMontantTotalARegler(BRIDATOEnumTypeFacture.Achat, dateEmissionDebut, dateEmissionFin, tiers, typeReglement, statutsFacture);
            }

            if (!typeFacture.HasValue || typeFacture.Value == BRIDATOEnumTypeFacture.Vente)
            {
                vente = RecupererMontantTotalARegler(BRIDATOEnumTypeFacture.Vente, dateEmissionDebut, dateEmissionFin, tiers, typeReglement, statutsFacture);
            }

            // Keys missing from a side's dictionary read as zero. When the amounts step was
            // skipped by the status rule, only the total and overdue amounts are present, both
            // zero.
            var facture = new FactureMontantARegler
            {
                Achat = achat != null ? new FactureTypeMontant
                {
                    Montant = achat.ContainsKey(_MONTANT_TOTAL) ? achat[_MONTANT_TOTAL] : 0,
                    MontantRetard = achat.ContainsKey(_MONTANT_RETARD) ? achat[_MONTANT_RETARD] : 0,
                    MontantEcheancierUn = achat.ContainsKey(_MONTANT_ECHEANCIER_UN) ? achat[_MONTANT_ECHEANCIER_UN] : 0,
                    MontantEcheancierDeux = achat.ContainsKey(_MONTANT_ECHEANCIER_DEUX) ? achat[_MONTANT_ECHEANCIER_DEUX] : 0,
                    MontantEcheancierTrois = achat.ContainsKey(_MONTANT_ECHEANCIER_TROIS) ? achat[_MONTANT_ECHEANCIER_TROIS] : 0,
                    MontantEcheancierQuatre = achat.ContainsKey(_MONTANT_ECHEANCIER_QUATRE) ? achat[_MONTANT_ECHEANCIER_QUATRE] : 0,
                    NombreEnRetard = achat.ContainsKey(_NOMBRE_EN_RETARD) ? Convert.ToInt32(achat[_NOMBRE_EN_RETARD]) : 0,
                } : new FactureTypeMontant(),
                Vente = vente != null ? new FactureTypeMontant
                {
                    Montant = vente.ContainsKey(_MONTANT_TOTAL) ? vente[_MONTANT_TOTAL] : 0,
                    MontantRetard = vente.ContainsKey(_MONTANT_RETARD) ? vente[_MONTANT_RETARD] : 0,
                    MontantEcheancierUn = vente.ContainsKey(_MONTANT_ECHEANCIER_UN) ? vente[_MONTANT_ECHEANCIER_UN] : 0,
                    MontantEcheancierDeux = vente.ContainsKey(_MONTANT_ECHEANCIER_DEUX) ? vente[_MONTANT_ECHEANCIER_DEUX] : 0,
                    MontantEcheancierTrois = vente.ContainsKey(_MONTANT_ECHEANCIER_TROIS) ? vente[_MONTANT_ECHEANCIER_TROIS] : 0,
                    MontantEcheancierQuatre = vente.ContainsKey(_MONTANT_ECHEANCIER_QUATRE) ? vente[_MONTANT_ECHEANCIER_QUATRE] : 0,
                    NombreEnRetard = vente.ContainsKey(_NOMBRE_EN_RETARD) ? Convert.ToInt32(vente[_NOMBRE_EN_RETARD]) : 0,
                } : new FactureTypeMontant(),
            };

            return facture;
        }

        /// <summary>
        /// Récupère la somme de tous les virements dans l'exercice en cours de la trésorerie.
        /// </summary>
        /// <returns>La somme de tous les virements dans l'exercice en cours de la trésorerie.</returns>
        private double RecuperMontantTresorerie()
        {
            double montant;

            // Range from the start of the current year to one year after its end date.
            var dateDebut = GetDossier().DOS_DEB_EX0;
            var dateFin = GetDossier().DOS_FIN_EX0.AddYears(1);

            // Dossiers published on the web take their treasury balance from the iCompte métier.
            // The others sum debit minus credit in pivot currency over the listed account
            // patterns.
            if (dossier.DOS_PUBLI_WEB)
            {
                var metierICompte = new ACDiCompteMetier(_cnxDia);
                montant = metierICompte.RecupererSoldeTresorerie(dateDebut, dateFin);
            }
            else
            {
                StringBuilder constructeur = new StringBuilder();
                constructeur.AppendLine("SELECT");
                constructeur.AppendLine("SUM(LE_DEB_PIV - LE_CRE_PIV) AS MontantTresorerie");
                constructeur.AppendLine("FROM ECRITURE E INNER JOIN LIGNE_ECRITURE LE ON E.ECR_CODE = LE.ECR_CODE");
                constructeur.AppendLine("WHERE");
                constructeur.AppendFormat(" (DATESERIAL(ECR_ANNEE, ECR_MOIS, LE_JOUR) BETWEEN DATESERIAL({0},{1},{2}) AND DATESERIAL({3},{4},{5})) ", dateDebut.Year, dateDebut.Month, dateDebut.Day, dateFin.Year, dateFin.Month, dateFin.Day);
                constructeur.AppendLine(" AND ((CPT_CODE LIKE \'512%\' OR CPT_CODE LIKE \'514%\' OR CPT_CODE LIKE \'53%\')");
                constructeur.AppendLine("OR (CPT_CODE LIKE \'59%\' OR (CPT_CODE BETWEEN \'50%\' AND \'508~\')))");
                // Entries whose reference is SIMU_REP or SIMU_EXT are excluded from both sums.
                constructeur.AppendLine("AND ((ECR_REF <> 'SIMU_REP') and (ECR_REF <> 'SIMU_EXT'))");

                montant = _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "ECRITURE", constructeur.ToString());

                constructeur.Clear();
                constructeur.AppendLine("SELECT");
                constructeur.AppendLine("SUM(HLE_DEB_PIV - HLE_CRE_PIV) AS MontantTresorerie");
                constructeur.AppendLine("FROM HISTO_ECRITURE E INNER JOIN HISTO_LIGNE_ECRITURE LE ON E.HE_CODE = LE.HE_CODE");
                constructeur.AppendLine("WHERE");
                // The historical query ends at dateFin.Year - 1 with dateFin's month and day,
                // which is DOS_FIN_EX0's own date rather than one year later.
                constructeur.AppendFormat(" (DATESERIAL(HE_ANNEE, HE_MOIS, HLE_JOUR) BETWEEN DATESERIAL({0},{1},{2}) AND DATESERIAL({3},{4},{5})) ", dateDebut.Year, dateDebut.Month, dateDebut.Day, dateFin.Year - 1, dateFin.Month, dateFin.Day);
                constructeur.AppendLine(" AND ((CPT_CODE LIKE \'512%\' OR CPT_CODE LIKE \'514%\' OR CPT_CODE LIKE \'53%\')");
                constructeur.AppendLine("OR (CPT_CODE LIKE \'59%\' OR (CPT_CODE BETWEEN \'50%\' AND \'508~\')))");
                constructeur.AppendLine(" AND ((HE_REF <> 'SIMU_REP') and (HE_REF <> 'SIMU_EXT'))");

                // The historical sum is added to the current-year sum to give one treasury amount.
                montant += _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "HISTO_ECRITURE", constructeur.ToString());
            }

            return montant;
        }

        /// <summary>
        /// Récupère le montant total à régler en fonction de plusieurs critères.
        /// </summary>
        /// <param name="typeFacture">Le type de facture Achat pour F ou Vente pour C.</param>
        /// <param name="dateEmissionDebut">La date de début d'émission de la facture dans la BDD Compta.</param>
        /// <param name="dateEmissionFin">La date de fin d'émission de la facture.</param>
        /// <param name="tiers">Le nom du tiers.</param>
        /// <param name="statutsFacture">Les statuts que l'on doit prendre en compte.</param>
        /// <returns>Le montant total à régler et NbEnRetard.</returns>
        private Dictionary<int, double> RecupererMontantTotalARegler(BRIDATOEnumTypeFacture typeFacture,
            DateTime dateEmissionDebut = default,
            DateTime? dateEmissionFin = default,
            string tiers = "",
            BRIDATOEnumTypeReglement typeReglement = BRIDATOEnumTypeReglement.AucunReglement,
            List<BRIDATOEnumStatutFacture> statutsFacture = null)
        {
            // Tiers prefix for the requested type. It restricts the historical schedule lookup
            // below to the same side.
            var clefTiers = typeFacture == BRIDATOEnumTypeFacture.Achat ? "F" : "C";

            StringBuilder constructeur = new StringBuilder();
            var montant = 0d;
            var MontantEnRetard = 0d;

            // Codes of partially lettered lines. The amounts already settled on them are
            // subtracted from the total at the end.
            var ligneEcr = new HashSet<long>();

            Dictionary<int, double> res = new Dictionary<int, double>();

            // The shared bucket totals are reset to zero at each call, so computing purchases and
            // then sales does not mix the two sides.
            montantsEcheancier = new Dictionary<int, double>
            {
                {_MONTANT_ECHEANCIER_UN, 0},
                {_MONTANT_ECHEANCIER_DEUX, 0},
                {_MONTANT_ECHEANCIER_TROIS, 0},
                {_MONTANT_ECHEANCIER_QUATRE, 0},
            };

            // The amounts are computed when statuses are null, include NonTransmis, or omit
            // Encaissee with a count other than one. For example, {Encaissee} or any single other
            // status skips the work and returns zeros, while an empty list or two statuses without
            // Encaissee run it.
            if (statutsFacture == null || statutsFacture.Contains(BRIDATOEnumStatutFacture.NonTransmis) || (!statutsFacture.Contains(BRIDATOEnumStatutFacture.Encaissee) && statutsFacture.Count != 1))
            {
                constructeur.AppendLine("SELECT LE_DEB_ORG, LE_CRE_ORG, ECHEANCE.ECH_MONTANT, LE_LET_PARTIEL, LIGNE_ECRITURE.LE_CODE, ECHEANCE.ECH_DATE, ECR_ANNEE, ECR_MOIS, LE_JOUR, LE_REGL, ECH_REGL, LIGNE_ECRITURE.ECR_CODE, JOURNAL.JNL_NATURE");
                constructeur.AppendLine("FROM ((((LIGNE_ECRITURE INNER JOIN ECRITURE ON LIGNE_ECRITURE.ECR_CODE = ECRITURE.ECR_CODE)");
                constructeur.AppendLine("INNER JOIN JOURNAL ON JOURNAL.JNL_CODE = ECRITURE.JNL_CODE)");
                constructeur.AppendLine("LEFT JOIN ECHEANCE ON ECHEANCE.LE_CODE = LIGNE_ECRITURE.LE_CODE)");
                constructeur.AppendLine("INNER JOIN COMPTE ON LIGNE_ECRITURE.CPT_CODE = COMPTE.CPT_CODE)");
                constructeur.AppendLine($"WHERE JNL_NATURE = {(short)typeFacture}");
                constructeur.AppendLine($"AND ECR_GED <> ''");
                // Open lines only: unlettered or partially lettered lines whose schedule, if any,
                // is not linked to a payment entry.
                constructeur.AppendLine("AND (((LE_LET = '' OR LE_LET IS NULL) OR (LE_LET_PARTIEL = True AND LE_LET <> '')) AND (ECHEANCE.ECH_VAL_ECR = 0 OR ECHEANCE.ECH_VAL_ECR IS NULL))");
                constructeur.AppendLine("AND (LIGNE_ECRITURE.CPT_CODE LIKE 'F%' OR LIGNE_ECRITURE.CPT_CODE LIKE 'C%')");
                constructeur.AppendLine($"AND DATESERIAL(ECR_ANNEE, ECR_MOIS, LE_JOUR) >= DATESERIAL({dateEmissionDebut.Year}, {dateEmissionDebut.Month}, {dateEmissionDebut.Day})");

                if (dateEmissionFin != null)
                {
                    constructeur.AppendLine($"AND DATESERIAL(ECR_ANNEE, ECR_MOIS, LE_JOUR) <= DATESERIAL({((DateTime)dateEmissionFin).Year}, {((DateTime)dateEmissionFin).Month}, {((DateTime)dateEmissionFin).Day})");
                }

                if (!string.IsNullOrEmpty(tiers))
                {
                    // The tiers is matched with LIKE on the account label, with double quotes
                    // doubled. Any wildcard characters in the name therefore act as a pattern.
                    constructeur.AppendLine("AND COMPTE.CPT_LIB LIKE \"" + tiers.Replace("\"", "\"\"") + "\"");
                }

                var data = new List<DonneesFacture>();
                _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "ECRITURE", constructeur.ToString(), data);

                constructeur.Clear();
                // Historical open lines, aliased to current names so the same calculations apply.
                // No schedule is joined here.
                constructeur.AppendLine("SELECT HLE_DEB_ORG AS LE_DEB_ORG, HLE_CRE_ORG AS LE_CRE_ORG, HLE_LET_PARTIEL AS LE_LET_PARTIEL, HISTO_LIGNE_ECRITURE.HLE_CODE AS LE_CODE,");
                constructeur.AppendLine("HE_ANNEE AS ECR_ANNEE, HE_MOIS AS ECR_MOIS, HLE_JOUR AS LE_JOUR, HLE_REGL AS LE_REGL, HISTO_LIGNE_ECRITURE.HE_CODE AS ECR_CODE, JOURNAL.JNL_NATURE,");
                constructeur.AppendLine("HISTO_LIGNE_ECRITURE.CPT_CODE AS CPT_CODE, HISTO_LIGNE_ECRITURE.HLE_FACTURE AS LE_FACTURE, HISTO_LIGNE_ECRITURE.HLE_PIECE AS LE_PIECE");
                constructeur.AppendLine("FROM (((HISTO_LIGNE_ECRITURE INNER JOIN HISTO_ECRITURE ON HISTO_LIGNE_ECRITURE.HE_CODE = HISTO_ECRITURE.HE_CODE)");
                constructeur.AppendLine("INNER JOIN JOURNAL ON JOURNAL.JNL_CODE = HISTO_ECRITURE.JNL_CODE)");
                constructeur.AppendLine("INNER JOIN COMPTE ON HISTO_LIGNE_ECRITURE.CPT_CODE = COMPTE.CPT_CODE)");
                constructeur.AppendLine($"WHERE JNL_NATURE = {(short)typeFacture}");
                constructeur.AppendLine($"AND HE_GED <> ''");
                constructeur.AppendLine("AND (((HLE_LET = '' OR HLE_LET IS NULL) OR (HLE_LET_PARTIEL = True AND HLE_LET <> ''))");
                constructeur.AppendLine("AND (HISTO_LIGNE_ECRITURE.CPT_CODE LIKE 'F%' OR HISTO_LIGNE_ECRITURE.CPT_CODE LIKE 'C%'))");
                constructeur.AppendLine($"AND DATESERIAL(HE_ANNEE, HE_MOIS, HLE_JOUR) >= DATESERIAL({dateEmissionDebut.Year}, {dateEmissionDebut.Month}, {dateEmissionDebut.Day})");

                if (dateEmissionFin != null)
                {
                    constructeur.AppendLine($"AND DATESERIAL(HE_ANNEE, HE_MOIS, HLE_JOUR) <= DATESERIAL({((DateTime)dateEmissionFin).Year}, {((DateTime)dateEmissionFin).Month}, {((DateTime)dateEmissionFin).Day})");
                }

                if (!string.IsNullOrEmpty(tiers))
                {
                    constructeur.AppendLine("AND COMPTE.CPT_LIB LIKE \"" + tiers.Replace("\"", "\"\"") + "\"");
                }

                var histo = new List<DonneesFacture>();
                _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "HISTO_ECRITURE", constructeur.ToString(), histo);

                // Historical rows are added to the same list as current rows and are counted like
                // them.
                data.AddRange(histo.ToList());

                // When the range starts before the year, every historical row also gets one extra
                // row per matching current-year schedule, with no lettering check, built with the
                // same account|invoice and account|piece keys as the invoice list.
                if (dateEmissionDebut < dossier.DOS_DEB_EX0 && histo.Count > 0)
                {
                    var listeTiersHisto = histo.Select(x => x.CPT_CODE).Distinct().Where(c => !string.IsNullOrEmpty(c)).ToList();

                    if (listeTiersHisto.Count > 0)
                    {
                        // Préparer les échéances et lignes de lettrage (comme dans RecupererFactureCompta)
                        var lignesHisto = new List<DonneesFacture>();

                        int batchSize = 200;
                        for (int i = 0; i < listeTiersHisto.Count; i += batchSize)
                        {
                            var batch = listeTiersHisto.Skip(i).Take(batchSize);
                            var inClause = string.Join(",", batch.Select(c => "'" + c.Replace("'", "''") + "'"));

                            constructeur.Clear();
                            constructeur.AppendLine("SELECT LIGNE_ECRITURE.LE_CODE, LIGNE_ECRITURE.CPT_CODE, LIGNE_ECRITURE.LE_FACTURE, LIGNE_ECRITURE.LE_PIECE, LIGNE_ECRITURE.LE_LET_PARTIEL, ECHEANCE.ECH_DATE, ECHEANCE.ECH_MONTANT, ECHEANCE.ECH_REGL, ECHEANCE.ECH_VAL_ECR " + (BridgeActif ? ",ECHEANCE.ECH_DATE_REGL_EXTERNE,LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE" : "") + "");
                            constructeur.AppendLine("FROM (ECHEANCE INNER JOIN LIGNE_ECRITURE ON ECHEANCE.LE_CODE = LIGNE_ECRITURE.LE_CODE)");
                            // The schedule lookup is limited to the requested side's account
                            // prefix, on top of the account list.
                            constructeur.AppendLine("WHERE LIGNE_ECRITURE.CPT_CODE IN (" + inClause + ") AND LIGNE_ECRITURE.CPT_CODE LIKE '" + clefTiers + "%'");

                            var lignes = new List<DonneesFacture>();
                            _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "ECRITURE", constructeur.ToString(), lignes);
                            lignesHisto.AddRange(lignes);
                        }

                        var echeancesParFacture = lignesHisto.Where(e => !string.IsNullOrEmpty(e.LE_FACTURE)).ToLookup(e => e.CPT_CODE + "|" + e.LE_FACTURE);
                        var echeancesParPiece = lignesHisto.Where(e => string.IsNullOrEmpty(e.LE_FACTURE) && !string.IsNullOrEmpty(e.LE_PIECE))
                            .ToLookup(e => e.CPT_CODE + "|" + e.LE_PIECE);

                        foreach (var ligneHisto in histo)
                        {
                            IEnumerable<DonneesFacture> ech;
                            if (!string.IsNullOrEmpty(ligneHisto.LE_FACTURE))
                            {
                                ech = echeancesParFacture[ligneHisto.CPT_CODE + "|" + ligneHisto.LE_FACTURE];
                            }
                            else if (!string.IsNullOrEmpty(ligneHisto.LE_PIECE))
                            {
                                ech = echeancesParPiece[ligneHisto.CPT_CODE + "|" + ligneHisto.LE_PIECE];
                            }
                            else
                            {
                                ech = Enumerable.Empty<DonneesFacture>();
                            }

                            foreach (var echeance in ech)
                            {
                                data.Add(CreerEcheanceFacture(ligneHisto, echeance));
                            }
                        }
                    }
                }

                // Rows are grouped by entry code only. Each group decides whether an entry counts
                // as one row or as several scheduled rows.
                var lignesParEcriture = data.GroupBy(T => T.ECR_CODE);
                // The overdue counter is a shared field reset here. RecupererEcheanceEnRetard
                // increments it while the groups are walked.
                _factureEnRetard = 0;
                foreach (var lignesEcriture in lignesParEcriture)
                {
                    // Only the first row of each entry counts towards the overdue invoice count.
                    // premiereLigne is cleared after the first row.
                    var premiereLigne = true;

                    foreach (var ligne in lignesEcriture)
                    {
                        // Each partially lettered line code is recorded once. The HashSet makes
                        // the Contains check redundant but harmless.
                        if (ligne.LE_LET_PARTIEL && !ligneEcr.Contains(ligne.LE_CODE))
                        {
                            ligneEcr.Add(ligne.LE_CODE);
                        }

                        // Payment-type codes are turned into single characters. Empty or
                        // multi-character values fail TryParse and leave '\0', which matches no
                        // type except one whose value is zero.
                        _ = char.TryParse(ligne.ECH_REGL?.ToString(), out var ECH_REGL);
                        _ = char.TryParse(ligne.LE_REGL?.ToString(), out var LE_REGL);

                        // Single-row entry: the schedule's type is used when the row has a due
                        // date, otherwise the line's type. Its amount always goes into the total,
                        // but overdue and bucket amounts only when the type matches or no type is
                        // requested.
                        if (lignesEcriture.Count() == 1)
                        {
                            var isRegl = ligne.ECH_DATE != DateTime.MinValue;

                            if ((isRegl && ECH_REGL == (char)typeReglement) || (!isRegl && LE_REGL == (char)typeReglement) || typeReglement == BRIDATOEnumTypeReglement.AucunReglement)
                            {
                                MontantEnRetard += RecupererEcheanceEnRetard(ligne, true);
                                RecupererMontantEcheanceInterval(ligne);
                            }

                            montant += CalculerMontant(ligne);
                        }
                        else if (lignesEcriture.Count() > 1 && ligne.ECH_DATE != DateTime.MinValue)
                        {
                            if (ECH_REGL == (char)typeReglement || (typeReglement == BRIDATOEnumTypeReglement.AucunReglement))
                            {
                                // Every matching scheduled row adds to the overdue amount, but the
                                // overdue invoice count is raised at most once per entry.
                                MontantEnRetard += RecupererEcheanceEnRetard(ligne, premiereLigne);
                                RecupererMontantEcheanceInterval(ligne);
                            }

                            montant += CalculerMontant(ligne);
                        }

                        premiereLigne = false;
                    }
                }

                // The overdue count is stored among the amounts as a double under its own key.
                res.Add(_NOMBRE_EN_RETARD, _factureEnRetard); // Nombre de factures
                // Bucket totals are merged into the result. Their keys are not yet present at this
                // point, so they are simply added.
                foreach (var index in montantsEcheancier)
                {
                    var cl = index.Key;
                    var val = index.Value;
                    if (res.ContainsKey(cl))
                    {
                        res[cl] += val;
                    }
                    else
                    {
                        res.Add(cl, val);
                    }
                }

                // Récupérer les lignes lettrées partiellement pour enlever du total les montants déjà réglés.
                if (ligneEcr.Count > 0)
                {
                    // For partially lettered lines, the payment lines sharing their account and
                    // letter are read in batches of 200 codes with the same self-join as
                    // RecupererReglements.
                    List<DonneesFacture> lettrages = new List<DonneesFacture>();

                    int batchSize = 200;
                    for (int i = 0; i < ligneEcr.Count; i += batchSize)
                    {
                        var batch = ligneEcr.Skip(i).Take(batchSize).ToList();

                        constructeur.Clear();
                        constructeur.AppendLine("SELECT L1.LE_DEB_ORG, L1.LE_CRE_ORG,");
                        constructeur.AppendLine("L2.LE_CODE");
                        constructeur.AppendLine("FROM ((((( LIGNE_ECRITURE L1 INNER JOIN ECRITURE E1 ON L1.ECR_CODE = E1.ECR_CODE)");
                        constructeur.AppendLine("INNER JOIN JOURNAL J1 ON E1.JNL_CODE = J1.JNL_CODE)");
                        constructeur.AppendLine("LEFT JOIN LIGNE_ECRITURE L2 ON");
                        constructeur.AppendLine("L1.CPT_CODE = L2.CPT_CODE");
                        constructeur.AppendLine("AND L1.LE_LET = L2.LE_LET");
                        constructeur.AppendLine("AND L1.LE_CODE <> L2.LE_CODE)");
                        constructeur.AppendLine("LEFT JOIN ECRITURE E2 ON L2.ECR_CODE = E2.ECR_CODE)");
                        constructeur.AppendLine("LEFT JOIN JOURNAL J2 ON E2.JNL_CODE = J2.JNL_CODE)");
                        constructeur.AppendLine("WHERE");

                        string clefCodes = string.Join(", ", batch);
                        constructeur.AppendFormat(" (L1.CPT_CODE IN (SELECT CPT_CODE FROM LIGNE_ECRITURE WHERE LE_CODE IN ({0}))", clefCodes);
                        constructeur.AppendFormat(" AND L1.LE_LET IN (SELECT LE_LET FROM LIGNE_ECRITURE WHERE LE_CODE IN ({0}))", clefCodes);
                        constructeur.AppendFormat(" AND L2.LE_CODE IN ({0}))", clefCodes);
                        constructeur.AppendLine(" AND (L1.CPT_CODE LIKE 'F%' OR L1.CPT_CODE LIKE 'C%')");
                        constructeur.AppendLine("AND J1.JNL_NATURE <> 1 AND J1.JNL_NATURE <> 2");
                        constructeur.AppendLine("ORDER BY DATESERIAL(E1.ECR_ANNEE, E1.ECR_MOIS, L1.LE_JOUR) ASC");

                        var lignes = new List<DonneesFacture>();
                        _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "ECRITURE", constructeur.ToString(), lignes);
                        lettrages.AddRange(lignes);
                    }

                    foreach (var lettrage in lettrages)
                    {
                        // Each payment line reduces the total by its debit, or by its credit when
                        // the debit is zero. For example, an invoice of 1000 with a 400 partial
                        // payment leaves 600.
                        montant -= lettrage.LE_DEB_ORG != 0 ? lettrage.LE_DEB_ORG : lettrage.LE_CRE_ORG;
                    }
                }
            }

            // Total and overdue amounts are always added, even when the status rule skipped the
            // calculation, in which case both are zero.
            res.Add(_MONTANT_TOTAL, montant); // Montant total à régler
            res.Add(_MONTANT_RETARD, MontantEnRetard); // Montant en retard

            return res;
        }

        /// <summary>
        /// Récupère les échéances qui sont en retard.
        /// </summary>
        /// <param name="facture">La Facture ou bien une autre ligne d'écriture que la facture.</param>
        /// <param name="estUneFacture">Si c'est une facture alors on incrémente le nombre de facture modélisant le nombre de facture en retard.</param>
        /// <returns>Les échéances de la factures qui sont en retard.</returns>
        private double RecupererEcheanceEnRetard(DonneesFacture facture, bool estUneFacture = true)
        {
            var MontantRetard = 0d;

            var dateDuJour = DateTime.Today;

            // A line is overdue when its due date is before today. Without a due date, its entry
            // date is used, and the year, month and day must then form a valid date or the
            // DateTime constructor throws.
            if ((facture.ECH_DATE != DateTime.MinValue && facture.ECH_DATE < dateDuJour) ||
                (facture.ECH_DATE == DateTime.MinValue && (new DateTime(facture.ECR_ANNEE, facture.ECR_MOIS, facture.LE_JOUR) < dateDuJour)))
            {
                MontantRetard += CalculerMontant(facture);

                if (estUneFacture)
                {
                    // The count goes up only for lines flagged as counting an invoice, so later
                    // schedules of the same entry add money but not another invoice.
                    _factureEnRetard++;
                }
            }

            return MontantRetard;
        }

        /// <summary>
        /// Répartit le montant de l'échéance dans les tranches de l'échéancier.
        /// </summary>
        /// <param name="echeance">L'échéance de la facture.</param>
        private void RecupererMontantEcheanceInterval(DonneesFacture echeance)
        {
            var dateDuJour = DateTime.Today;
            var dateEcheance = echeance.ECH_DATE;
            // A zero year gives DateTime.MinValue, which can never be on or after today, so such a
            // line falls in no bucket.
            var dateEcriture = (echeance.ECR_ANNEE != 0) ? new DateTime(echeance.ECR_ANNEE, echeance.ECR_MOIS, echeance.LE_JOUR) : DateTime.MinValue;
            var montant = CalculerMontant(echeance);

            // Buckets with today D: the first is D to D+15 inclusive, then (D+15, D+30], (D+30,
            // D+45] and after D+45. For example, a due date of D+20 adds to bucket two only, and
            // an overdue date adds to none.
            if ((dateEcheance > DateTime.MinValue && dateEcheance >= dateDuJour && dateEcheance <= dateDuJour.AddDays(15)) ||
                (dateEcheance == DateTime.MinValue && dateEcriture >= dateDuJour && dateEcriture <= dateDuJour.AddDays(15)))
            {
                montantsEcheancier[_MONTANT_ECHEANCIER_UN] += montant;
            }

            if ((dateEcheance > DateTime.MinValue && dateEcheance > dateDuJour.AddDays(15) && dateEcheance <= dateDuJour.AddDays(30)) ||
                (dateEcheance == DateTime.MinValue && dateEcriture > dateDuJour.AddDays(15) && dateEcriture <= dateDuJour.AddDays(30)))
            {
                montantsEcheancier[_MONTANT_ECHEANCIER_DEUX] += montant;
            }

            if ((dateEcheance > DateTime.MinValue && dateEcheance > dateDuJour.AddDays(30) && dateEcheance <= dateDuJour.AddDays(45)) ||
                (dateEcheance == DateTime.MinValue && dateEcriture > dateDuJour.AddDays(30) && dateEcriture <= dateDuJour.AddDays(45)))
            {
                montantsEcheancier[_MONTANT_ECHEANCIER_TROIS] += montant;
            }

            if ((dateEcheance > DateTime.MinValue && dateEcheance > dateDuJour.AddDays(45)) ||
                (dateEcheance == DateTime.MinValue && dateEcriture > dateDuJour.AddDays(45)))
            {
                montantsEcheancier[_MONTANT_ECHEANCIER_QUATRE] += montant;
            }
        }

        /// <summary>
        /// Calcul le montant de la facture.
        /// </summary>
        /// <param name="facture">La facture comptable.</param>
        /// <returns>Le montant de la facture.</returns>
        private double CalculerMontant(DonneesFacture facture)
        {
            var montant = 0d;

            // A non-zero schedule amount takes precedence. Otherwise the line's own debit or
            // credit is used with a sign that depends on the journal nature.
            if (facture.ECH_MONTANT == 0)
            {
                if (facture.JNL_NATURE == 2)
                {
                    // For journal nature 2, a line with no credit counts its debit as positive,
                    // otherwise its credit as negative. For example, debit 120 gives +120, and
                    // credit 80 gives -80.
                    montant += facture.LE_CRE_ORG == 0 ? facture.LE_DEB_ORG : -facture.LE_CRE_ORG;
                }
                else
                {
                    // For other natures the signs are reversed: a line with no debit counts its
                    // credit as positive, otherwise its debit as negative. For example, credit 80
                    // gives +80, and debit 120 gives -120.
                    montant += facture.LE_DEB_ORG == 0 ? facture.LE_CRE_ORG : -facture.LE_DEB_ORG;
                }
            }
            else
            {
                montant += facture.ECH_MONTANT;
            }

            return montant;
        }

        /// <summary>
        /// Récupère les informations sur la banque en fonction du numéro IBAN.
        /// </summary>
        /// <param name="iban">Le numéro IBAN de la banque.</param>
        /// <param name="facture">La facture.</param>
        public void RecupererInformationBanque(string iban, Facture facture)
        {
            var reglement = new Reglement();
            var data = new DonneesFacture();
            StringBuilder constructeur = new StringBuilder();
            constructeur.AppendLine("SELECT JNL_CODE, BQE_CODE");
            constructeur.AppendLine("FROM BANQUE");
            // The bank is looked up in the common base by the current dossier, cabinet and IBAN,
            // with double quotes doubled, and only one row is taken.
            constructeur.AppendFormat(" WHERE DOS_CODE = \"{0}\" AND CAB_CODE = \"{1}\" AND BQE_IBAN = \"{2}\" LIMIT 1",
                dossier.DOS_CODE?.Replace("\"", "\"\""), dossier.CAB_CODE?.Replace("\"", "\"\""), iban?.Replace("\"", "\"\""));

            _wscompta.Select("C_COMMUN", "BANQUE", constructeur.ToString(), data);

            // When no bank matches, the fields keep whatever DonneesFacture defaults to.
            // ControlePresenceInformationReglementFacture then checks for a zero bank code and an
            // empty journal.
            reglement.CodeBanque = data.BQE_CODE;
            reglement.CodeJournal = data.JNL_CODE;

            constructeur.Clear();
            constructeur.AppendLine("SELECT JNL_CF0 FROM JOURNAL");
            // The treasury account is the JNL_CF0 value of the bank's journal, read from the
            // accounting base.
            constructeur.AppendFormat(" WHERE JNL_CODE = \"{0}\"", reglement.CodeJournal?.Replace("\"", "\"\""));

            reglement.CompteDeTresorerie = _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "JOURNAL", constructeur.ToString());

            // The Reglement object on the facture is replaced entirely, even if the lookups found
            // nothing.
            facture.Reglement = reglement;
        }

        /// <summary>
        /// Récupère le code pays, le nom du fournisseur et le numéro Siret.
        /// </summary>
        /// <param name="facture">La facture.</param>
        public void RecupererInformationTier(Facture facture)
        {
            if (facture.Type == BRIDATOEnumTypeFacture.Achat)
            {
                // The supplier account is the first Taxe entry on an F or C account. In
                // RecupererFactureCompta such entries come from tiers lines with a VAT regime, so
                // this must run after the invoice has been loaded that way.
                string compteFournisseur = facture.Taxe.Select(c => c.CodeCompte).Where(c => c.StartsWith("F") || c.StartsWith("C")).FirstOrDefault();

                if (!string.IsNullOrEmpty(compteFournisseur))
                {
                    var data = new DonneesFacture();
                    StringBuilder constructeur = new StringBuilder();
                    constructeur.AppendLine("SELECT B.BQE_IBAN, T.TIER_RS, B.BQE_LIB, T.TIER_PRENOM, T.TIER_SIREN, T.TIER_NIC,T.TIER_NUM_VOIE, T.TIER_NAT_VOIE, T.TIER_POSTAL, T.TIER_BUREAU,T.TIER_TEL ,T.TIER_ADR_EMAIL, T.TIER_APE, T.TIER_CPLT, T.TIER_HAMEAU, T.TIER_FAX");
                    constructeur.AppendLine("FROM TIERS AS T INNER JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
                    constructeur.AppendFormat(" WHERE T.CPT_CODE = \"{0}\"", compteFournisseur.Replace("\"", "\"\""));

                    // Reads the tiers and its bank through an inner join, so a tiers without a
                    // bank code yields no data.
                    _wscompta.Select(_wscompta.NomBaseCompta(), "TIERS", constructeur.ToString(), data);

                    facture.Tier.Iban = data.BQE_IBAN;
                    facture.Tier.RaisonSociale = data.TIER_RS;
                    facture.Tier.LibelleBqe = data.BQE_LIB;
                    facture.Tier.Prenom = data.TIER_PRENOM;
                    // Siret is SIREN followed by NIC, joined as strings. For example, "111111111"
                    // and "00011" give "11111111100011".
                    facture.Tier.Siret = data.TIER_SIREN + data.TIER_NIC;
                    facture.Tier.NumeroVoie = data.TIER_NUM_VOIE;
                    facture.Tier.NatureVoie = data.TIER_NAT_VOIE;
                    facture.Tier.Postal = data.TIER_POSTAL;
                    facture.Tier.Bureau = data.TIER_BUREAU;
                    facture.Tier.Telephone = data.TIER_TEL;
                    facture.Tier.Mail = data.TIER_ADR_EMAIL;
                    facture.Tier.APE = data.TIER_APE;
                    facture.Tier.Complement = data.TIER_CPLT;
                    facture.Tier.Hameau = data.TIER_HAMEAU;
                    facture.Tier.Fax = data.TIER_FAX;
                    facture.Tier.CodeCompte = compteFournisseur;
                }
            }
        }

        /// <summary>
        /// Récupère l'IBAN, la raison sociale et le libellé de banque du fournisseur.
        /// </summary>
        /// <param name="facture">La facture.</param>
        public void RecupererInformationProd(Facture facture)
        {
            if (facture.Type == BRIDATOEnumTypeFacture.Achat)
            {
                // Lighter version of RecupererInformationTier that fills only the IBAN, company
                // name and bank label.
                string compteFournisseur = facture.Taxe.Select(c => c.CodeCompte).Where(c => c.StartsWith("F") || c.StartsWith("C")).FirstOrDefault();

                if (!string.IsNullOrEmpty(compteFournisseur))
                {
                    var data = new DonneesFacture();
                    StringBuilder constructeur = new StringBuilder();
                    constructeur.AppendLine("SELECT B.BQE_IBAN, T.TIER_RS, B.BQE_LIB");
                    constructeur.AppendLine("FROM TIERS AS T INNER JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
                    constructeur.AppendFormat(" WHERE T.CPT_CODE = \"{0}\"", compteFournisseur.Replace("\"", "\"\""));

                    _wscompta.Select(_wscompta.NomBaseCompta(), "TIERS", constructeur.ToString(), data);

                    facture.Tier.Iban = data.BQE_IBAN;
                    facture.Tier.RaisonSociale = data.TIER_RS;
                    facture.Tier.LibelleBqe = data.BQE_LIB;
                }
            }
        }

        /// <summary>
        /// Crée une écriture de règlement à partir des données saisies par l'utilisateur.
        /// </summary>
        /// <param name="ecriture">les données décrivant l'écriture de règlement à comptabiliser.</param>
        /// <returns>L'écriture de règlement.</returns>
        public BRIDATOEntiteEcriture CreerEcritureReglement(EcritureBanque ecriture)
        {
            // The payment date must be exactly dd/MM/yyyy in the invariant culture. Any other form
            // throws instead of posting an entry.
            if (!DateTime.TryParseExact(ecriture.DateReglement, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            {
                throw new Exception($"Date invalide : '{ecriture.DateReglement}'");
            }

            // A balanced two-line entry: the tiers account is debited and the treasury account
            // credited with the same amount. For example, 250 gives a debit of 250 and a credit of
            // 250 on the same day, label and piece.
            List<BRIDATOEntiteLigneEcriture> lignesEcriture = new List<BRIDATOEntiteLigneEcriture>{
                new BRIDATOEntiteLigneEcriture
                {
                    // Only the tiers line carries DateReglement, set to the current time when the
                    // entry is built.
                    Compte = ecriture.CompteFourniseur,
                    Jour = date.Day,
                    Libelle = ecriture.Libelle,
                    NumeroPiece = ecriture.PieceFacture,
                    Debit = ecriture.Montant,
                    DateReglement = DateTime.Now
                },
                new BRIDATOEntiteLigneEcriture
                {
                    Compte = ecriture.CompteTresorerie,
                    Jour = date.Day,
                    Libelle = ecriture.Libelle,
                    NumeroPiece = ecriture.PieceFacture,
                    Credit = ecriture.Montant
                },
            };

            // Year and month come from the payment date, and each line carries its day, so the
            // entry is dated on the payment day.
            return new BRIDATOEntiteEcriture() { Annee = date.Year, Mois = date.Month, Journal = ecriture.CodeJournal, LignesEcriture = lignesEcriture };
        }

        /// <summary>
        /// Lettre le règlement à la facture correspondante.
        /// </summary>
        /// <param name="ecritureReglement">L'écriture de règlement.</param>
        /// <param name="codeLigne">Le code de la ligne de l'écriture comptable de la facture.</param>
        /// <param name="codeEcheance">Le code de l'échéance de la facture comptable.</param>
        /// <param name="dateFacture">La date de la facture pour compression.</param>
        /// <param name="lettrageEncours">Le lettrage créé pour le lettrage partiel qu'il va falloir utiliser pour ajouter des règlements.</param>
        /// <param name="lettragePartiel">Le lettrage ne doit pas être total.</param>
        /// <returns>Les erreurs éventuelles du lettrage.</returns>
        public List<ErreurLettrage> LettrerReglementFacture(EcritureBanque ecritureReglement, int codeLigne, int codeEcheance, DateTime dateFacture, ref string lettrageEncours, bool lettragePartiel = false)
        {
            if (!DateTime.TryParseExact(ecritureReglement.DateReglement, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            {
                throw new Exception($"Date du règlement invalide: '{ecritureReglement.DateReglement}'");
            }

            StringBuilder constructeur = new StringBuilder();
            constructeur.AppendLine("SELECT E.ECR_CODE, LE_CODE");
            constructeur.AppendLine("FROM ECRITURE AS E INNER JOIN LIGNE_ECRITURE AS LE ON E.ECR_CODE = LE.ECR_CODE");
            constructeur.AppendLine("INNER JOIN JOURNAL AS J ON E.JNL_CODE = J.JNL_CODE");
            // Finds the unlettered supplier line of the payment entry just posted: an F account in
            // a nature-3 journal, with the same date and piece as the payment.
            constructeur.AppendLine(" WHERE LE.CPT_CODE LIKE 'F%' AND JNL_NATURE = 3");
            constructeur.AppendFormat(" AND E.ECR_ANNEE = {0} AND E.ECR_MOIS = {1} AND LE.LE_JOUR = {2} AND LE_PIECE = '{3}' AND LE_LET = ''", date.Year, date.Month, date.Day, ecritureReglement.PieceFacture?.Replace("'", "''"));

            var ligneEcriture = new DonneesFacture();
            _wscompta.Select(_wscompta.NomBaseCompta(), "ECRITURE", constructeur.ToString(), ligneEcriture);

            // Pairs the invoice line, dated with the invoice date, with the payment line, dated
            // with the payment date. The two codes must differ, or the dictionary initializer
            // throws on the duplicate key.
            Dictionary<int, DateTime> lignesLettrer = new Dictionary<int, DateTime>
            {
                { codeLigne, dateFacture },
                { ligneEcriture.LE_CODE, date },
            };

            List<ErreurLettrage> erreurs;

            // Partial lettering is used for multi-schedule payments or when requested, and the
            // letter passed through lettrageEncours lets the next payments reuse it.
            if (ecritureReglement.MultiEcheance | lettragePartiel)
            {
                erreurs = LettrerLignesPartiel(lignesLettrer, ecritureReglement.CompteFourniseur, ref lettrageEncours);
            }
            else
            {
                erreurs = LettrerLignes(lignesLettrer, ecritureReglement.CompteFourniseur);
            }

            // When a schedule is given, it is also linked to the payment entry, which is what
            // later makes its ECH_VAL_ECR point to that entry.
            if (codeEcheance != 0)
            {
                RelierEcheanceReglement(codeEcheance, (int)ligneEcriture.ECR_CODE);
            }

            return erreurs;
        }

        /// <summary>
        /// Récupère l'enregistrement statut_pa par un code écriture.
        /// </summary>
        /// <param name="codeEcriture">Le code de l'écriture.</param>
        /// <returns>L'enregistrement de statut_pa.</returns>
        public StatutPA RecupererStatutPaParEcriture(int codeEcriture)
        {
            StringBuilder constructeur = new StringBuilder();
            // The optional status fields go through SelectionChampStatutPa so the query still
            // works on bases without those columns.
            constructeur.AppendLine("SELECT SP_DOC_PIC, SP_DAA_ID, SP_STATUT, SP_DATE, ECR_CODE, ");
            constructeur.AppendLine($" {SelectionChampStatutPa("STATUT_PA", "SP_MOTIF_REJET")}, {SelectionChampStatutPa("STATUT_PA", "SP_COMMENTAIRE")}");
            constructeur.AppendLine("FROM STATUT_PA");
            constructeur.AppendLine($"WHERE ECR_CODE = {codeEcriture}");

            var donnees = new List<StatutPA>();
            _wscompta.Selects<StatutPA>(_wscompta.NomBaseCompta(), "STATUT_PA", constructeur.ToString(), donnees);

            // Returns the first status row of the entry, or null when the entry has none.
            return donnees.FirstOrDefault();
        }

        /// <summary>
        /// Détermine si une écriture a déjà été lettrée avec un journal de trésorerie ou non.
        /// </summary>
        /// <param name="codeEcriture">Le code de l'écriture.</param>
        /// <returns>Si une écriture a déjà été lettrée avec un journal de trésorerie ou non.</returns>
        public bool EstLettreeAvecJournalTresorerie(int codeEcriture)
        {
            StringBuilder constructeur = new StringBuilder();
            constructeur.AppendLine("SELECT COUNT(*) AS NB");
            constructeur.AppendLine("FROM ((((LIGNE_ECRITURE L1");
            constructeur.AppendLine("INNER JOIN ECRITURE E1 ON L1.ECR_CODE = E1.ECR_CODE)");
            constructeur.AppendLine("INNER JOIN JOURNAL J1 ON E1.JNL_CODE = J1.JNL_CODE)");
            constructeur.AppendLine("INNER JOIN LIGNE_ECRITURE L2 ON");
            constructeur.AppendLine("    L1.CPT_CODE = L2.CPT_CODE");
            constructeur.AppendLine("    AND L1.LE_LET = L2.LE_LET");
            constructeur.AppendLine("    AND L1.LE_CODE <> L2.LE_CODE)");
            constructeur.AppendLine("INNER JOIN ECRITURE E2 ON L2.ECR_CODE = E2.ECR_CODE)");
            // Counts lines of nature-3 journals that share account and letter with any line of the
            // given entry, ignoring empty letters.
            constructeur.AppendLine("WHERE L2.ECR_CODE = " + codeEcriture);
            constructeur.AppendLine("AND L1.LE_LET <> '' AND L1.LE_LET IS NOT NULL");
            constructeur.AppendLine("AND J1.JNL_NATURE = 3");

            // The current tables are checked first, and the historical tables only when nothing is
            // found there, with the same code used as a historical entry code.
            if ((int)_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", constructeur.ToString()) > 0)
            {
                return true;
            }

            constructeur.Clear();
            constructeur.AppendLine("SELECT COUNT(*) AS NB");
            constructeur.AppendLine("FROM ((((HISTO_LIGNE_ECRITURE L1");
            constructeur.AppendLine("INNER JOIN HISTO_ECRITURE E1 ON L1.HE_CODE = E1.HE_CODE)");
            constructeur.AppendLine("INNER JOIN JOURNAL J1 ON E1.JNL_CODE = J1.JNL_CODE)");
            constructeur.AppendLine("INNER JOIN HISTO_LIGNE_ECRITURE L2 ON");
            constructeur.AppendLine("    L1.CPT_CODE = L2.CPT_CODE");
            constructeur.AppendLine("    AND L1.HLE_LET = L2.HLE_LET");
            constructeur.AppendLine("    AND L1.HLE_CODE <> L2.HLE_CODE)");
            constructeur.AppendLine("INNER JOIN HISTO_ECRITURE E2 ON L2.HE_CODE = E2.HE_CODE)");
            constructeur.AppendLine("WHERE L2.HE_CODE = " + codeEcriture);
            constructeur.AppendLine("AND L1.HLE_LET <> '' AND L1.HLE_LET IS NOT NULL");
            constructeur.AppendLine("AND J1.JNL_NATURE = 3");

            return (int)_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "HISTO_LIGNE_ECRITURE", constructeur.ToString()) > 0;
        }

        /// <summary>
        /// Récupère le UUID facture pic par un code écriture.
        /// </summary>
        /// <param name="codeEcriture">Le code de l'écriture.</param>
        /// <returns>Le UUID facture PIC.</returns>
        public string RecupererUuidFacturePicParEcriture(int codeEcriture)
        {
            var statutPa = RecupererStatutPaParEcriture(codeEcriture);

            // Null when the entry has no status row.
            return statutPa?.SP_DOC_PIC;
        }

        /// <summary>
        /// Met à jour le statut Plateforme Agréée d'une facture par son UUID, en posant le code-motif normalisé et le commentaire libre.
        /// </summary>
        /// <param name="spDocPic">L'UUID de la facture côté Plateforme Agréée.</param>
        /// <param name="statut">Le nouveau statut de la facture.</param>
        /// <param name="codeMotif">Le code-motif normalisé de refus, ou <c>null</c> s'il n'y en a pas.</param>
        /// <param name="commentaire">Le commentaire libre saisi par le cabinet, ou <c>null</c> s'il n'y en a pas.</param>
        /// <returns>Si la mise à jour a réussi ou non.</returns>
        public bool MiseAjourStatutFacture(string spDocPic, BRIDATOEnumStatutFacture statut, string codeMotif, string commentaire)
        {
            // A blank UUID returns false without any query, so it never updates every row with an
            // empty UUID.
            if (string.IsNullOrWhiteSpace(spDocPic))
            {
                return false;
            }

            StringBuilder constructeur = new StringBuilder();

            constructeur.AppendLine("UPDATE STATUT_PA ");
            constructeur.AppendLine($"SET STATUT_PA.SP_STATUT = {(int) statut}, ");
            // SP_DATE is set to the base's NOW(). Each optional column is added with a leading
            // comma only if it exists, so the SET list stays valid in every combination.
            constructeur.Append("    STATUT_PA.SP_DATE = NOW()");

            if (ChampStatutPaExiste("SP_MOTIF_REJET", ref _champCodeMotifStatutPaExiste))
            {
                // A blank reason becomes NULL, so an update without a reason also clears a
                // previous one.
                constructeur.AppendLine(",").Append("    STATUT_PA.SP_MOTIF_REJET = " + ValeurSqlTexte(codeMotif));
            }

            if (ChampStatutPaExiste("SP_COMMENTAIRE", ref _champMemoStatutPaExiste))
            {
                constructeur.AppendLine(",").Append("    STATUT_PA.SP_COMMENTAIRE = " + ValeurSqlTexte(commentaire));
            }

            constructeur.AppendLine();
            // Rows are matched on the UUID, with double quotes doubled, so every status row with
            // that UUID is updated.
            constructeur.AppendLine("WHERE STATUT_PA.SP_DOC_PIC = \"" + spDocPic.Replace("\"", "\"\"") + "\" ");

            return _wscompta.Update(_wscompta.NomBaseCompta(), "STATUT_PA", constructeur.ToString());
        }

        /// <summary>
        /// Construit l'expression SQL d'un champ optionnel de <c>STATUT_PA</c> pour la lecture : colonne réelle si elle existe, chaîne vide sinon.
        /// </summary>
        /// <param name="aliasTable">L'alias SQL de la table <c>STATUT_PA</c> dans la requête.</param>
        /// <param name="nomChamp">Le nom du champ optionnel (<c>SP_MOTIF_REJET</c> ou <c>SP_COMMENTAIRE</c>).</param>
        /// <returns>L'expression SQL à insérer dans le <c>SELECT</c>.</returns>
        private string SelectionChampStatutPa(string aliasTable, string nomChamp)
        {
            // SP_MOTIF_REJET uses its own cache. Any other name is checked against the comment
            // cache, so only these two names are meant here.
            bool champExiste = nomChamp == "SP_MOTIF_REJET"
                ? ChampStatutPaExiste(nomChamp, ref _champCodeMotifStatutPaExiste)
                : ChampStatutPaExiste(nomChamp, ref _champMemoStatutPaExiste);

            // A missing column becomes an empty literal under the same alias, which keeps the
            // mapped field present but empty.
            return champExiste ? $"{aliasTable}.{nomChamp} AS {nomChamp}" : $"'' AS {nomChamp}";
        }

        /// <summary>
        /// Indique si un champ existe réellement sur <c>STATUT_PA</c> (résolution en cache).
        /// </summary>
        /// <param name="nomChamp">Le nom du champ à sonder.</param>
        /// <param name="valeurEnCache">La valeur mise en cache au premier appel.</param>
        /// <returns>Si le champ existe ou non.</returns>
        private bool ChampStatutPaExiste(string nomChamp, ref bool? valeurEnCache)
        {
            if (valeurEnCache.HasValue)
            {
                return valeurEnCache.Value;
            }

            try
            {
                // The probe query returns no rows because of WHERE 1=0. Only its success or
                // failure is used, to tell whether the column can be read.
                _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "STATUT_PA", "SELECT " + nomChamp + " FROM STATUT_PA WHERE 1=0");
                valeurEnCache = true;
            }
            catch
            {
                // Any exception, whatever its cause, is cached as false, and that answer then
                // holds for the rest of this object's life.
                valeurEnCache = false;
            }

            return valeurEnCache.Value;
        }

        /// <summary>
        /// Convertit une valeur texte en expression SQL : chaîne échappée et entourée d'apostrophes si renseignée, <c>NULL</c> sinon.
        /// </summary>
        /// <param name="valeur">La valeur texte, ou <c>null</c> si non renseignée.</param>
        /// <returns>L'expression SQL correspondante.</returns>
        private static string ValeurSqlTexte(string valeur)
        {
            if (string.IsNullOrWhiteSpace(valeur))
            {
                return "NULL";
            }

            // The value is trimmed and its single quotes doubled. For example, " l'avis " becomes
            // 'l''avis'.
            return "'" + valeur.Trim().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Positionne le type d'icône et le statut Plateforme Agréée des factures issues de la paniere.
        /// </summary>
        /// <remarks>
        /// Les statuts PA non encore comptabilisés sont lus en une seule requête puis appariés en mémoire par UUID.
        /// </remarks>
        private void RenseignerTypeIconePourPaniere(IList<Facture> factures, IEnumerable<BRIDATOEnrPaniere_doc> enregistrementsPaniere)
        {
            if (factures == null || enregistrementsPaniere == null)
            {
                return;
            }

            // Index of the basket records by idId. For duplicate ids the first record is kept.
            var panieresParId = enregistrementsPaniere
                .GroupBy(d => d.idId)
                .ToDictionary(g => g.Key, g => g.First());

            var statutsPa = new List<DonneesFacture>();
            // All statuses not yet linked to an entry (ECR_CODE 0 or less) are loaded once, then
            // matched in memory for each invoice.
            _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "STATUT_PA", "SELECT * FROM STATUT_PA WHERE ECR_CODE <= 0", statutsPa);

            foreach (Facture facture in factures)
            {
                // Only basket invoices whose record is in the index are processed. Accounting
                // invoices keep their icon and status untouched.
                if (facture.Source != BRIDATOEnumSourceFacture.FactureNonIntegree || !panieresParId.TryGetValue(facture.IdentifiantPaniere, out BRIDATOEnrPaniere_doc paniere))
                {
                    continue;
                }

                long idDocument = paniere.idId;
                // Icon precedence: a stored platform UUID wins, then a Factur-X document, and any
                // other document is shown as a PDF.
                if (EstFactureElectroniquePaLvc(idDocument, out string UuidPic))
                {
                    // The UUID is compared after trimming and ignoring case, since the two sources
                    // may differ in spacing or letter case.
                    DonneesFacture statut = statutsPa.Find(e => string.Equals(e.SP_DOC_PIC?.Trim(), UuidPic?.Trim(), StringComparison.OrdinalIgnoreCase));

                    if (statut != null)
                    {
                        // Status codes that are not defined in the enum are ignored, but the
                        // comment, reason and date are still copied.
                        if (Enum.IsDefined(typeof(BRIDATOEnumStatutFacture), statut.SP_STATUT))
                        {
                            facture.Statut = (BRIDATOEnumStatutFacture)statut.SP_STATUT;
                        }

                        facture.CommentaireStatut = statut.SP_COMMENTAIRE;
                        facture.CodeMotifStatut = statut.SP_MOTIF_REJET;
                        facture.DateSatut = statut.SP_DATE;
                    }

                    // The UUID and the PA icon are set even when no matching status row exists
                    // yet.
                    facture.UuidFacturePic = UuidPic;
                    facture.TypeIcone = BRIDATOEnumTypeFactureIcone.FactureElectroniquePaLvc;
                }
                else if (EstDocumentElectroniqueIDepot(paniere))
                {
                    facture.TypeIcone = BRIDATOEnumTypeFactureIcone.FactureElectroniqueIDepot;
                }
                else
                {
                    facture.TypeIcone = BRIDATOEnumTypeFactureIcone.FacturePdfIDepot;
                }
            }
        }

        /// <summary>
        /// Détermine si un document de la paniere a un UUID de plateforme agréée mémorisé pour l'adresse en cours.
        /// </summary>
        /// <returns>L'UUID du document si obtenu, sinon vide.</returns>
        private bool EstFactureElectroniquePaLvc(long pdocId, out string UuidPic)
        {
            UuidPic = "";
            if (pdocId <= 0)
            {
                return false;
            }

            // Without a connection or current address, no UUID can be looked up, so the document
            // is not treated as a PA invoice.
            if (_cnxDia == null || _cnxDia.adresseEnCours == null)
            {
                return false;
            }

            long adrIdReel = _cnxDia.adresseEnCours.idId;
            BRIDATOTablePaniere_pdp pdp = new BRIDATOTablePaniere_pdp(_cnxDia);
            // The stored UUID is looked up for this document and the current address only.
            BRIDATOEnrPaniere_pdp pdpMemorise = pdp.RecupererParDocument(pdocId, adrIdReel);
            if (pdpMemorise != null)
            {
                // UuidPic may be set to a blank value while the method still returns false, so
                // callers should rely on the return value.
                UuidPic = pdpMemorise.sUuidPic;
            }

            return pdpMemorise != null && !string.IsNullOrWhiteSpace(pdpMemorise.sUuidPic);
        }

        /// <summary>
        /// Détermine si un document de la paniere est une facture électronique (Factur-X) récupérée via iDépot.
        /// </summary>
        private bool EstDocumentElectroniqueIDepot(BRIDATOEnrPaniere_doc docPaniere)
        {
            // A value of 1 marks a Factur-X document. The record must not be null.
            return docPaniere.iFacturex == 1;
        }

        /// <summary>
        /// Met à jour l'écriture comptable lors du refus d'une facture reçue par PA en extournant l'écriture comptable.
        /// </summary>
        /// <param name="codeEcriture">Le code de l'écriture elle même.</param>
        public void TraitementFactureRefusee(int codeEcriture)
        {
            var ecriture = RecupererEcriture(codeEcriture);
            // The reversal copies the header and swaps debit and credit on every line, with
            // "Refusée - " added to the label. For example, a supplier line with credit 120
            // becomes a debit of 120.
            var ecritureExtourne = new BRIDATOEntiteEcriture(new Ecriture
            {
                ECR_ANNEE = ecriture.ECR_ANNEE,
                JNL_CODE = ecriture.JNL_CODE,
                ECR_MOIS = ecriture.ECR_MOIS,
                ECR_NOTE = ecriture.ECR_NOTE,
                ECR_STATUT = ecriture.ECR_STATUT,
                ECR_COL_ORG = ecriture.ECR_COL_ORG,
                ECR_COL_SAI = ecriture.ECR_COL_SAI,
                ECR_DATE_SAI = ecriture.ECR_DATE_SAI,
                ECR_DATE_ORG = ecriture.ECR_DATE_ORG,
                lignesEcriture = ecriture.lignesEcriture.Select(l => new LigneEcriture
                {
                    LE_LIB = ("Refusée - " + l.LE_LIB),
                    LE_JOUR = l.LE_JOUR,
                    LE_DEB_ORG = l.LE_CRE_ORG,
                    LE_CRE_ORG = l.LE_DEB_ORG,
                    CPT_CODE = l.CPT_CODE,
                }).ToList(),
            });

            // Any generation error stops the process before lettering, so lettering is never
            // attempted against an entry that was not created.
            if (GenererEcriture(ecritureExtourne, out var ecritureExtourneGenere).Count > 0)
            {
                throw new Exception("Une erreur s'est produite pendant la génération de l'écriture d'extourne");
            }

            // The first F line of the original and the first F line of the reversal are the pair
            // to letter. A missing one throws.
            var ligneF = RecupererLigneCompteDansEcriture(ecriture, "F");
            var ligneEF = RecupererLigneCompteDansEcriture(ecritureExtourneGenere, "F");

            if (ligneF == null || ligneEF == null)
            {
                throw new Exception("Impossible de récupérer la ligne d'écriture fournisseur");
            }

            // Both lines are lettered at the original entry's date, built from its year, month and
            // the supplier line's day.
            var dateF = new DateTime(ecriture.ECR_ANNEE, ecriture.ECR_MOIS, ligneF.LE_JOUR);
            Dictionary<int, DateTime> lignesLettrer = new Dictionary<int, DateTime>
            {
                { ligneF.LE_CODE, dateF },
                { ligneEF.LE_CODE, dateF },
            };

            // Si la ligne fournisseur est déjà lettrée on doit faire un lettrage partiel ou l'écriture ne s'opère pas correctement
            List<ErreurLettrage> erreurs;
            if (!string.IsNullOrEmpty(ligneF.LE_LET) || ligneF.LE_LET_PARTIEL)
            {
                // The existing letter is passed in so the partial lettering reuses it instead of
                // starting a new one.
                string lettrageEncours = ligneF.LE_LET;
                erreurs = LettrerLignesPartiel(lignesLettrer, ligneF.CPT_CODE, ref lettrageEncours);
            }
            else
            {
                erreurs = LettrerLignes(lignesLettrer, ligneF.CPT_CODE);
            }

            // Lettering errors throw, although the reversal entry has already been generated by
            // then.
            if (erreurs.Count > 0)
            {
                throw new Exception("Une erreur s'est produite pendant le lettrage");
            }
        }

        /// <summary>
        /// Permet de récupérer la ligne de compte d'une écriture comptable donnée.
        /// </summary>
        /// <param name="ecriture">L'écriture comptable.</param>
        /// <param name="lettreCpt">La lettre du compte à récupérer <c>F</c> pour Fournisseur <c>C</c> pour Client.</param>
        /// <returns>Une ligne d'écriture comptable contenant un compte de type <paramref name="lettreCpt"/>.</returns>
        public LigneEcriture RecupererLigneCompteDansEcriture(Ecriture ecriture, string lettreCpt)
        {
            // Only F and C are accepted. Any other letter throws before the lines are scanned.
            if (lettreCpt != "F" && lettreCpt != "C")
            {
                throw new Exception("Le deuxième argument est invalide il doit être égale à C ou F");
            }

            foreach (var ligne in ecriture.lignesEcriture)
            {
                // Returns the first line whose account starts with the letter, or null when there
                // is none.
                if (ligne.CPT_CODE.StartsWith(lettreCpt))
                {
                    return ligne;
                }
            }

            return null;
        }

        /// <summary>
        /// Contrôle la présence du RIB fournisseur pour la génération de l'écriture de règlement.
        /// </summary>
        /// <param name="bridaToFacture">la facture concernée par le règlement en cours de création.</param>
        /// <param name="bridaToEcriture">les données décrivant l'écriture de règlement.</param>
        /// <returns>La liste des blocages éventuels pour la comptabilisation automatique de l'écriture.</returns>
        public List<string> ControlePresenceInformationReglementFacture(Facture bridaToFacture, EcritureBanque bridaToEcriture)
        {
            var erreurs = new List<string>();

            // An unparsable date leaves DateTime.MinValue, which is before today, so it is
            // reported as a date earlier than today.
            DateTime.TryParseExact(bridaToEcriture.DateReglement, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateReglement);

            if (dateReglement < DateTime.Today)
            {
                erreurs.Add("Attention, la date de règlement ne peut pas être antérieure à la date du jour.");
            }

            // Bank, journal and treasury account are the three values set by
            // RecupererInformationBanque. Each missing one adds its own message.
            if (bridaToFacture.Reglement.CodeBanque == 0)
            {
                erreurs.Add("la banque n’est pas paramétrée pour ce compte, l’écriture de règlement n’a pas pu être comptabilisée.");
            }

            if (string.IsNullOrEmpty(bridaToFacture.Reglement.CodeJournal))
            {
                erreurs.Add("le journal n’est pas paramétré pour ce compte, l’écriture de règlement n’a pas pu être comptabilisée.");
            }

            if (string.IsNullOrEmpty(bridaToFacture.Reglement.CompteDeTresorerie))
            {
                erreurs.Add("le compte de trésorerie n’est pas renseigné sur ce journal, l’écriture de règlement n’a pas pu être comptabilisée.");
            }

            // A lettrable tiers account is required only for integrated invoices, and basket
            // invoices skip this check.
            if (!bridaToEcriture.CompteLettrable && bridaToFacture.Source != BRIDATOEnumSourceFacture.FactureNonIntegree)
            {
                erreurs.Add("le compte tiers n’est pas paramétré comme lettrable, l’écriture de règlement n’a pas pu être comptabilisée.");
            }

            return erreurs;
        }

        /// <summary>
        /// Contrôle les informations que doit remplir l'utilisateur pour la génération d'une écriture de règlement.
        /// </summary>
        /// <param name="bridaToEcriture">les données décrivant l'écriture de règlement.</param>
        /// <returns>La liste des blocages éventuels pour la comptabilisation automatique de l'écriture.</returns>
        public List<string> ControleInformationsReglement(EcritureBanque bridaToEcriture)
        {
            var erreurs = new List<string>();

            // Same parsing rule: an unreadable date becomes DateTime.MinValue and so fails both
            // the today check and the exercise check.
            DateTime.TryParseExact(bridaToEcriture.DateReglement, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateReglement);

            if (dateReglement < DateTime.Today)
            {
                erreurs.Add("la date de règlement ne peut pas être antérieure à la date du jour.");
            }

            // Multi-schedule payments need partial lettering to be enabled on the dossier, since
            // LettrerReglementFacture letters them partially.
            if (bridaToEcriture.MultiEcheance && !LettragePartielActifDossier())
            {
                erreurs.Add("le lettrage partiel et/ou l’échéancier ne sont pas activé sur ce dossier, l’écriture de règlement n’a pas pu être comptabilisée.");
            }

            if (!DateDansExercice(dateReglement))
            {
                erreurs.Add("la date d’exécution n’est pas comprise dans l’exercice de votre dossier, vérifier celle-ci pour pouvoir valider votre règlement.");
            }

            // A date on or before the last final edition date is refused.
            if (dateReglement <= DateEditionDefinitive())
            {
                erreurs.Add("l’édition définitive a été réalisée pour la date renseignée, le règlement ne peut pas être effectué.");
            }

            return erreurs;
        }

        /// <summary>
        /// Crée le message d'erreurs générique renvoyé au client ou en pop-up.
        /// </summary>
        /// <param name="erreurs">La liste des erreurs.</param>
        /// <returns>Le message d'erreurs.</returns>
        public string ConstruireMessageErreurs(List<string> erreurs)
        {
            // The header depends on the count. Each error becomes an HTML line with <br/> breaks,
            // ending with an invitation to contact the cabinet.
            var message = (erreurs.Count > 1) ? "Plusieurs erreurs bloquent l'enregistrement automatique de l'écriture de règlement :<br/>" : "Cette erreur bloque l'enregistrement automatique de l'écriture de règlement :<br/>";

            foreach (var erreur in erreurs)
            {
                message += "- Attention, " + erreur + "<br/>";
            }

            message += "<br/>Veuillez contacter votre cabinet ";

            return message;
        }

        /// <summary>
        /// S'assure que la références et le libellé de l'écriture ne sont pas trop longs pour l'écriture dans les bases de données.
        /// </summary>
        /// <param name="ecriture">Les données décrivant l'écriture de règlement.</param>
        public void TroncageFormatEcriture(EcritureBanque ecriture)
        {
            if (!string.IsNullOrEmpty(ecriture.PieceFacture) && ecriture.PieceFacture.Length > 16)
            {
                // Keeps the last 16 characters of a longer piece. For example,
                // ABCDEFGHIJKLMNOPQRST becomes EFGHIJKLMNOPQRST.
                ecriture.PieceFacture = ecriture.PieceFacture.Substring(ecriture.PieceFacture.Length - 16);
            }

            // The label is "name note", trimmed and cut to its first 50 characters. When both
            // parts are empty, the label is an empty string.
            var nom = $"{ecriture.NomTier} {ecriture.Note}".Trim();
            if (nom.Length > 50)
            {
                nom = nom.Substring(0, 50);
            }

            ecriture.Libelle = nom;
        }

        /// <summary>
        /// Lance les contrôles sur l'écriture comptable de règlement.
        /// </summary>
        /// <param name="ecriture">l'écriture comptable de règlement.</param>
        /// <returns>La liste des blocages éventuels pour la comptabilisation automatique de l'écriture.</returns>
        public List<string> ControleEcritureReglement(BRIDATOEntiteEcriture ecriture)
        {
            var erreurs = new List<string>();

            var message = "";

            // The generic entry checks of the base class run first, and their error codes are then
            // turned into payment messages.
            var erreursEcriture = ControlerEcriture(ecriture);
            if (erreursEcriture.Count > 0)
            {
                var codesErreurs = erreursEcriture.Select(e => e.Erreur).ToHashSet();

                // Journal-blocked and final-edition codes each give a specific message. When none
                // of the three known codes is present, every raw description is returned instead.
                var controleDate = codesErreurs.Contains(BRIDATOEnumErreursEcriture.DateNonCompriseNM1);
                var controleJournal = codesErreurs.Contains(BRIDATOEnumErreursEcriture.JournalBloque);
                var controleDateEditionDef = codesErreurs.Contains(BRIDATOEnumErreursEcriture.DateAnterieurEditionDef);

                if (controleDate)
                {
                    message = "Attention, la date d’exécution n’est pas comprise dans l’exercice de votre dossier, vérifier celle-ci pour pouvoir valider votre règlement.";
                }

                if (controleJournal)
                {
                    erreurs.Add("le journal de trésorerie est bloqué pour la date renseignée, le règlement ne peut pas être effectué.");
                }

                if (controleDateEditionDef)
                {
                    erreurs.Add("l’édition définitive a été réalisée pour la date renseignée, le règlement ne peut pas être effectué.");
                }

                if (!controleDate && !controleJournal && !controleDateEditionDef)
                {
                    foreach (var erreur in erreursEcriture)
                    {
                        erreurs.Add(erreur.Description);
                    }
                }

                if (erreurs.Count > 0)
                {
                    message += (erreurs.Count > 1) ? "Plusieurs erreurs empêchent d’effectuer le règlement par Qonto, veuillez contacter votre cabinet :<br/>" : "Une erreur empêche le règlement via Qonto. Veuillez contacter votre cabinet :<br/>";

                    foreach (var erreur in erreurs)
                    {
                        message += erreur + "<br/>";
                    }
                }
            }

            // The caller receives only this list of messages.
            return erreurs;
        }

        /// <summary>
        /// Construit l'écriture comptable de règlement puis lance les contrôles sur celle-ci.
        /// </summary>
        /// <param name="ecriture">les données pour la construction de l'écriture comptable.</param>
        /// <returns>La liste des blocages éventuels pour la comptabilisation automatique de l'écriture.</returns>
        public List<string> ControleEcritureReglementAvantPaiement(EcritureBanque ecriture)
        {
            // Récupération des données du règlement.
            var facture = new Facture();
            RecupererInformationBanque(ecriture.Iban, facture);
            // An incomplete bank setup returns no errors here. The missing items are reported
            // instead by ControlePresenceInformationReglementFacture.
            if (facture.Reglement.CodeBanque == 0 || string.IsNullOrEmpty(facture.Reglement.CodeJournal) || string.IsNullOrEmpty(facture.Reglement.CompteDeTresorerie))
            {
                return new List<string>();
            }

            // The caller's ecriture is modified: journal, treasury account, piece and label are
            // set before the entry is built.
            ecriture.CodeJournal = facture.Reglement.CodeJournal;
            ecriture.CompteTresorerie = facture.Reglement.CompteDeTresorerie;

            TroncageFormatEcriture(ecriture);

            // The checked entry is built exactly as it would be posted, so the checks match the
            // later posting.
            return ControleEcritureReglement(CreerEcritureReglement(ecriture));
        }

        /// <summary>
        /// Met à jour la date et l'heure du paiement automatique d'une échéance, avec l'horodate courante comme date de règlement externe.
        /// </summary>
        /// <param name="CodeEcheance">Le code de l'échéance.</param>
        /// <returns>Si la mise à jour a réussi ou non.</returns>
        public bool MiseAjourValeurReglementEcheance(int CodeEcheance)
            => MiseAjourValeurReglementEcheance(CodeEcheance, DateTime.Now);

        /// <summary>
        /// Met à jour la date et l'heure du paiement automatique d'une échéance, avec la date de règlement fournie.
        /// </summary>
        /// <param name="CodeEcheance">Le code de l'échéance.</param>
        /// <param name="dateReglement">La date de règlement externe (avec heure).</param>
        /// <returns>Si la mise à jour a réussi ou non.</returns>
        public bool MiseAjourValeurReglementEcheance(int CodeEcheance, DateTime dateReglement)
        {
            string dateReglementStr = dateReglement.ToString("yyyy-MM-dd HH:mm:ss");
            StringBuilder constructeur = new StringBuilder();
            constructeur.AppendLine("UPDATE ECHEANCE");
            // The timestamp is written as a quoted text value in year-month-day hour:minute:second
            // form.
            constructeur.AppendLine("SET ECH_DATE_REGL_EXTERNE = '" + dateReglementStr + "'");
            constructeur.AppendLine($"WHERE ECH_CODE = {CodeEcheance};");

            // Only the given schedule is updated. The result is the Update call's success flag.
            return _wscompta.Update(_wscompta.NomBaseCompta(), "ECHEANCE", constructeur.ToString());
        }

        /// <summary>
        /// Met à jour la date et l'heure du paiement d'une ligne d'écriture non échéancée, avec l'horodate courante comme date de règlement externe.
        /// </summary>
        /// <param name="CodeLigneEcriture">Le code de la ligne d'écriture.</param>
        /// <returns>Si la mise à jour a réussi ou non.</returns>
        public bool MiseAjourValeurReglementLigneEcriture(int CodeLigneEcriture)
            => MiseAjourValeurReglementLigneEcriture(CodeLigneEcriture, DateTime.Now);

        /// <summary>
        /// Met à jour la date et l'heure du paiement d'une ligne d'écriture non échéancée, avec la date de règlement fournie.
        /// </summary>
        /// <param name="CodeLigneEcriture">Le code de la ligne d'écriture.</param>
        /// <param name="dateReglement">La date de règlement externe (avec heure).</param>
        /// <returns>Si la mise à jour a réussi ou non.</returns>
        public bool MiseAjourValeurReglementLigneEcriture(int CodeLigneEcriture, DateTime dateReglement)
        {
            string dateReglementStr = dateReglement.ToString("yyyy-MM-dd HH:mm:ss");
            StringBuilder constructeur = new StringBuilder();
            constructeur.AppendLine("UPDATE LIGNE_ECRITURE");
            // Same update on a line without a schedule, keyed by its line code.
            constructeur.AppendLine("SET LE_DATE_REGL_EXTERNE = '" + dateReglementStr + "'");
            constructeur.AppendLine($"WHERE LE_CODE = {CodeLigneEcriture};");

            return _wscompta.Update(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", constructeur.ToString());
        }

        /// <summary>
        /// Annule le règlement automatique d'une échéance, en remettant la date de règlement externe à NULL.
        /// </summary>
        /// <param name="CodeEcheance">Le code de l'échéance.</param>
        /// <returns>Si la mise à jour a réussi ou non.</returns>
        public bool AnnulerReglementEcheance(int CodeEcheance)
        {
            StringBuilder constructeur = new StringBuilder();
            constructeur.AppendLine("UPDATE ECHEANCE");
            // Setting the column to NULL is what cancels an external payment, so the row no longer
            // shows as paid externally.
            constructeur.AppendLine("SET ECH_DATE_REGL_EXTERNE = NULL");
            constructeur.AppendLine($"WHERE ECH_CODE = {CodeEcheance};");

            return _wscompta.Update(_wscompta.NomBaseCompta(), "ECHEANCE", constructeur.ToString());
        }

        /// <summary>
        /// Annule le règlement automatique d'une ligne d'écriture non échéancée, en remettant la date de règlement externe à NULL.
        /// </summary>
        /// <param name="CodeLigneEcriture">Le code de la ligne d'écriture.</param>
        /// <returns>Si la mise à jour a réussi ou non.</returns>
        public bool AnnulerReglementLigneEcriture(int CodeLigneEcriture)
        {
            StringBuilder constructeur = new StringBuilder();
            constructeur.AppendLine("UPDATE LIGNE_ECRITURE");
            // Same cancellation for a line without a schedule.
            constructeur.AppendLine("SET LE_DATE_REGL_EXTERNE = NULL");
            constructeur.AppendLine($"WHERE LE_CODE = {CodeLigneEcriture};");

            return _wscompta.Update(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", constructeur.ToString());
        }

        #region MÉTHODES INTERNES

        /// <summary>
        /// 9.2.6 (coloriage évolué, bridge BAP/BAE) : recupere l'ensemble des BAP/BAE de la compta liees aux
        /// echeances et lignes d'ecritures des factures fournies, en une seule requete (WHERE ECH_CODE IN (...)
        /// OR (ECH_CODE = 0 AND LE_CODE IN (...))).
        /// </summary>
        /// <param name="donneesFactures">Les donnees de l'ensemble des factures utilisees pour le coloriage.</param>
        /// <returns>La liste des BAP/BAE des factures fournies (vide si la lecture échoue, l'erreur étant journalisée).</returns>
        private List<DonneesBAP_BAE> RecupererBapBae(IEnumerable<DonneesFacture> donneesFactures)
        {
            var resultat = new List<DonneesBAP_BAE>();

            // Schedule codes are collected first. Lines on tiers accounts without a schedule are
            // looked up by their line code instead.
            var listeCodeEcheance = donneesFactures.Select(T => T.ECH_CODE).Where(T => T != 0).Distinct().ToList();
            var listeCodeLigneSansEcheance = donneesFactures.Where(T => T.ECH_CODE == 0 && (T.CPT_CODE.StartsWith("F") || T.CPT_CODE.StartsWith("C"))).Select(T => T.LE_CODE).Where(T => T != 0).Distinct().ToList();

            var conditions = new List<string>();
            if (listeCodeEcheance.Count > 0)
            {
                conditions.Add("ECH_CODE IN (" + string.Join(",", listeCodeEcheance) + ")");
            }

            if (listeCodeLigneSansEcheance.Count > 0)
            {
                conditions.Add("(ECH_CODE = 0 AND LE_CODE IN (" + string.Join(",", listeCodeLigneSansEcheance) + "))");
            }

            // Without any code, no query is sent and the empty list is returned.
            if (conditions.Count == 0)
            {
                return resultat;
            }

            try
            {
                var constructeur = new StringBuilder();
                constructeur.AppendLine("SELECT BAP_BAE_CODE, ECH_CODE, LE_CODE, BAP_BAE_DATE_VALIDATION, BAP_BAE_VALIDATEUR, BAP_BAE_AUTOMATIQUE");
                constructeur.AppendLine("FROM BAP_BAE");
                constructeur.AppendLine("WHERE " + string.Join(" OR ", conditions));

                _wscompta.Selects<DonneesBAP_BAE>(_wscompta.NomBaseCompta(), "BAP_BAE", constructeur.ToString(), resultat);
            }
            catch (Exception ex)
            {
                // A read failure is logged, and the method carries on with an empty list, so
                // invoices are shown without validations instead of failing.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.SUIVI_FACTURES, BRIDATOEnumLogClasse.ERREUR, $"RecupererBapBae, récupération des BAP/BAE : {ex.Message}");
            }

            return resultat;
        }

        /// <summary>
        /// 9.2.6 (coloriage évolué, bridge BAP/BAE) : filtre la liste des BAP/BAE pré-chargée pour une facture en
        /// ne gardant que ceux qui la concernent : liés à l'une de ses échéances quand l'échéance existe, sinon liés à
        /// sa seule ligne d'écriture.
        /// </summary>
        /// <param name="listeBapBae">La liste des BAP/BAE de la compta préchargée par <see cref="RecupererBapBae"/>.</param>
        /// <param name="ligne">La ligne de donnees de la facture (une échéance renseignée, ou une ligne sans échéance).</param>
        /// <returns>Les BAP/BAE concernant cette ligne (peut être vide).</returns>
        private static List<DonneesBAP_BAE> FiltrerBapBaeParEcheanceOuLigneEcr(List<DonneesBAP_BAE> listeBapBae, DonneesFacture ligne)
        {
            if (ligne.ECH_CODE != 0)
            {
                // A schedule gets the BAP/BAE rows of its own schedule code. A line without a
                // schedule gets only rows with no schedule and its line code.
                return listeBapBae.Where(l => l.ECH_CODE == ligne.ECH_CODE).ToList();
            }

            return listeBapBae.Where(l => l.ECH_CODE == 0 && l.LE_CODE == ligne.LE_CODE).ToList();
        }

        /// <summary>
        /// 9.2.6 (coloriage évolué) : condition WHERE identifiant dans BAP_BAE une échéance (par ECH_CODE)
        /// ou, à défaut, une ligne d'écriture non échéancée (ECH_CODE à 0 et LE_CODE).
        /// </summary>
        private static string ConditionBapBae(long codeLigneEcriture, long codeEcheance)
        {
            if (codeEcheance <= 0)
            {
                // A non-positive schedule code targets the line. For example, (123, 0) gives
                // "ECH_CODE = 0 AND LE_CODE = 123", and (123, 45) gives "ECH_CODE = 45".
                return $"ECH_CODE = 0 AND LE_CODE = {codeLigneEcriture}";
            }

            return $"ECH_CODE = {codeEcheance}";
        }

        /// <summary>
        /// 9.2.6 (coloriage évolué) : pose un coloriage manuel sur une ligne non échéancée ou une échéance, en
        /// ajoutant un nouvel enregistrement BAP_BAE (date de validation, collaborateur, manuel).
        /// </summary>
        /// <returns><c>True</c> si l'ajout a réussi, <c>False</c> sinon (paramètre manquant ou déjà présent).</returns>
        public bool AjouterBapBae(long codeLigneEcriture, long codeEcheance, string codeCollaborateur)
        {
            // Both codes non-positive, or no collaborator, returns false without touching the
            // base.
            if ((codeLigneEcriture <= 0 && codeEcheance <= 0) || string.IsNullOrEmpty(codeCollaborateur))
            {
                return false;
            }

            var constructeur = new StringBuilder();
            constructeur.AppendLine("SELECT COUNT(*) AS NB");
            constructeur.AppendLine("FROM BAP_BAE");
            constructeur.AppendLine("WHERE " + ConditionBapBae(codeLigneEcriture, codeEcheance));
            constructeur.AppendLine("AND BAP_BAE_VALIDATEUR = " + ValeurSqlTexte(codeCollaborateur));

            // A collaborator can mark the same target only once. An existing row returns false
            // instead of inserting a duplicate.
            if ((int)_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "BAP_BAE", constructeur.ToString()) > 0)
            {
                return false;
            }

            var construction = new StringBuilder();
            construction.AppendLine("INSERT INTO BAP_BAE");
            construction.AppendLine("(ECH_CODE, LE_CODE, BAP_BAE_DATE_VALIDATION, BAP_BAE_VALIDATEUR, BAP_BAE_AUTOMATIQUE)");
            construction.AppendLine("VALUES");
            // Negative codes are stored as 0, the date is the base's NOW(), and 0 marks the row as
            // manual.
            construction.AppendLine($"({Math.Max(codeEcheance, 0L)}, {Math.Max(codeLigneEcriture, 0L)}, NOW(), {ValeurSqlTexte(codeCollaborateur)}, 0)");

            return _wscompta.Update(_wscompta.NomBaseCompta(), "BAP_BAE", construction.ToString());
        }

        /// <summary>
        /// 9.2.6 (coloriage évolué) : enlève le coloriage manuel du collaborateur sur une ligne non échéancée ou
        /// une échéance, en supprimant son/ses BAP/BAE.
        /// </summary>
        /// <returns><c>True</c> si la suppression a réussi, <c>False</c> sinon.</returns>
        public bool SupprimerBapBae(long codeLigneEcriture, long codeEcheance, string codeCollaborateur)
        {
            if ((codeLigneEcriture <= 0 && codeEcheance <= 0) || string.IsNullOrEmpty(codeCollaborateur))
            {
                return false;
            }

            var constructeur = new StringBuilder();
            // Deletes every row of this collaborator on the target, so the marks of other
            // collaborators stay.
            constructeur.AppendLine("DELETE FROM BAP_BAE");
            constructeur.AppendLine("WHERE " + ConditionBapBae(codeLigneEcriture, codeEcheance));
            constructeur.AppendLine("AND BAP_BAE_VALIDATEUR = " + ValeurSqlTexte(codeCollaborateur) + ";");

            return _wscompta.Update(_wscompta.NomBaseCompta(), "BAP_BAE", constructeur.ToString());
        }

        /// <summary>
        /// Détermine si la facture portant cet UUID est connue de <c>STATUT_PA</c> sans avoir encore été comptabilisée
        /// (<c>ECR_CODE</c> non renseigné ou inférieur ou égal à 0).
        /// </summary>
        public bool EstFactureNonComptabiliseePA(string uuidFacturePic)
        {
            if (string.IsNullOrWhiteSpace(uuidFacturePic))
            {
                return false;
            }

            var donnees = new DonneesFacture();
            // Only the first matching row is read, with the UUID's single quotes doubled.
            _wscompta.Select(_wscompta.NomBaseCompta(), "STATUT_PA", "SELECT SP_DOC_PIC, ECR_CODE FROM STATUT_PA WHERE SP_DOC_PIC = '" + uuidFacturePic.Replace("'", "''") + "'", donnees);

            // True when a status row exists and its ECR_CODE is not positive, which means the
            // invoice is known to the platform but has no entry yet.
            return !string.IsNullOrEmpty(donnees.SP_DOC_PIC) && !(donnees.ECR_CODE > 0);
        }

        /// <summary>
        /// Récupère les IBAN des tiers fournisseurs des factures d'achat.
        /// </summary>
        /// <param name="comptesTiers">La liste des comptes tiers à récupérer</param>
        /// <returns>La liste des comptes tiers avec leurs IBANs associés</returns>
        public Dictionary<string, string> RecupererIbansTiers(List<string> comptesTiers)
        {
            Dictionary<string, string> ibansTiers = new Dictionary<string, string>();

            if (comptesTiers == null || comptesTiers.Count == 0)
            {
                return ibansTiers;
            }

            // Empty codes and duplicates are removed before building the query, and an empty
            // result returns early.
            comptesTiers = comptesTiers.Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList();

            if (comptesTiers.Count == 0)
            {
                return ibansTiers;
            }

            var constructeur = new StringBuilder();
            List<DonneesFacture> lignes = new List<DonneesFacture>();

            // Account codes are sent in double quotes with inner double quotes doubled, all in one
            // IN list.
            string valeurs = string.Join(",", comptesTiers.Select(c => "\"" + c.Replace("\"", "\"\"") + "\""));

            constructeur.AppendLine(" SELECT T.CPT_CODE, B.BQE_IBAN");
            constructeur.AppendLine(" FROM TIERS AS T INNER JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
            constructeur.AppendFormat(" WHERE T.CPT_CODE IN ({0})", valeurs);

            _wscompta.Selects<DonneesFacture>(_wscompta.NomBaseCompta(), "TIERS", constructeur.ToString(), lignes);

            foreach (var ligne in lignes)
            {
                if (!string.IsNullOrEmpty(ligne.CPT_CODE))
                {
                    // If an account has several bank rows, the last one read overwrites the
                    // earlier ones.
                    ibansTiers[ligne.CPT_CODE] = ligne.BQE_IBAN;
                }
            }

            return ibansTiers;
        }
        #endregion

        #endregion
    }
}
