/*
 * Reads and writes accounting data in a compta database through _wscompta. Dates become SQL
 * literals whose syntax depends on whether that database runs on MySQL. Automatic BAP_BAE
 * validation rows are added to or removed from one account's open due dates and lines. VAT
 * declarations are read and their amounts recomputed from their CERFA lines, with credit carried
 * from one declaration to the next. Open items per client or supplier account become chronological
 * lists with a running balance. RecupererDeclarationsTVA calls RecupererLignesCerfa for each
 * declaration, and RecupererEncours passes its rows to TraiterEtGrouperOperations, which uses
 * ExtraireDateReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
using BRIDATO.DiaClient.Metier.ComptabilitePublie;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Metier.Comptabilite;

public partial class BRIDATOMetierComptabilite : BRIDATO.SQL.BRIDATOMetier
{

        private const string COMPTE_ATTENTE = "471";
        private const string AUTEUR_ACCES_CLIENT = "#ACCESCLI";
        private const string AUTEUR_CLIENT_API = "le client";
        /// <summary>
        /// Every query in this class goes through this object, against the database named by
        /// NomBaseCompta().
        /// </summary>
        protected BRIDATOWebServiceCompta _wscompta;
        private readonly BRIDATOSynchronisationICompte _icompte;
        private readonly string _codeCabinet;
        private readonly string _codeDossier;
        private Journal journal;
        private List<BRIDATOEntiteJournalRecuperation> journaux;
        private List<RacineCycle> racinesCycles;
        private List<SectionAnalytique> sectionAnaHierachise;
        private List<TVA> listeTva;
        private List<ComptePeriodique> comptesPeriodiques;
        private CompteComptable compte;
        private CleRepartition _cleRepartition;
        private List<LigneRepartition> _lignesRepartitions;
        public EnrDossierCompta dossier;
        private ParametreCompta parametreCompta;
        private CabinetParametre cabinetParametre;
        private PlanClassement planClassement;
        private readonly BRIDATOBddDiaClientCnx _cnxDia;
        private List<FonctionProduction> fonctionsICompta;
        private List<FonctionProduction> _fonctionsCompta;
        private List<FonctionDesactiverProduction> _fonctionDesactiver;
        private List<FonctionSecuriteProduction> _fonctionSecurite;

        private const string TABLE_ECRITURE_SUPPRIMEE = "ECRITURE_SUPPRIMEE";

        /// <summary>
        /// When EstMoteurMysql reports false, the date becomes a #MM/dd/yyyy HH:mm:ss# literal;
        /// otherwise it becomes a quoted 'yyyy-MM-dd HH:mm:ss' string. The invariant culture keeps
        /// the separators fixed whatever the machine locale.
        /// </summary>
        private string DateSql(DateTime date)
        {
            if (!_wscompta.EstMoteurMysql(_wscompta.NomBaseCompta()))
                return "#" + date.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#";
            return "'" + date.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";
        }

        /// <summary>
        /// The three arguments are SQL expressions, not values, so the date is rebuilt for each
        /// row. For MySQL, mois 3 and jour 5 add 2 months and 4 days to January 1 of annee, giving
        /// the 5th of March.
        /// </summary>
        private string DateDepuisColonnesSql(string annee, string mois, string jour)
        {
            if (!_wscompta.EstMoteurMysql(_wscompta.NomBaseCompta()))
                return "DATESERIAL(" + annee + ", " + mois + ", " + jour + ")";

            return "(MAKEDATE(" + annee + ", 1) + INTERVAL (" + mois + " - 1) MONTH + INTERVAL (" + jour + " - 1) DAY)";
        }

        /// <summary>
        /// Runs two INSERT ... SELECT statements flagged BAP_BAE_AUTOMATIQUE = 1, which is the flag
        /// SupprimerBapBaeAutomatiqueSurCompte later targets. The validation date written is the
        /// piece date built from the year, month and day columns, not the current time. Each insert
        /// skips rows that already have an automatic BAP_BAE row, so a repeated call adds no second
        /// automatic row.
        /// </summary>
        public void AppliquerBapBaeAutomatiqueSurCompte(string cptCode, DateTime debutExerciceN, string validateur)
        {
            // The escaped values are concatenated into the SQL text, with the account code and
            // validator placed inside single quotes.
            string vCpt = SqlEscape(cptCode);
            string vValidateur = SqlEscape(validateur);
            string vDebut = DateSql(debutExerciceN);
            string vDatePiece = DateDepuisColonnesSql("ECRITURE.ECR_ANNEE", "ECRITURE.ECR_MOIS", "LIGNE_ECRITURE.LE_JOUR");

            // Due dates of the account's lines that fall on or after the exercise start, have
            // ECH_VAL_ECR at 0, and have no settlement flag or external settlement date.
            _wscompta.Insert(_wscompta.NomBaseCompta(), "BAP_BAE",
                "INSERT INTO BAP_BAE (ECH_CODE, BAP_BAE_VALIDATEUR, BAP_BAE_DATE_VALIDATION, BAP_BAE_AUTOMATIQUE) " +
                "SELECT ECHEANCE.ECH_CODE, '" + vValidateur + "', " + vDatePiece + ", 1 " +
                "FROM ((ECHEANCE INNER JOIN LIGNE_ECRITURE ON ECHEANCE.LE_CODE = LIGNE_ECRITURE.LE_CODE) " +
                "INNER JOIN ECRITURE ON LIGNE_ECRITURE.ECR_CODE = ECRITURE.ECR_CODE) " +
                "WHERE LIGNE_ECRITURE.CPT_CODE = '" + vCpt + "' AND " +
                "ECHEANCE.ECH_DATE >= " + vDebut + " AND " +
                "ECHEANCE.ECH_VAL_ECR = 0 AND " +
                "(ECHEANCE.ECH_REGL_BRIDGE IS NULL OR ECHEANCE.ECH_REGL_BRIDGE = 0) AND " +
                "(ECHEANCE.ECH_DATE_REGL_EXTERNE IS NULL OR ECHEANCE.ECH_DATE_REGL_EXTERNE = 0) AND " +
                "NOT EXISTS (SELECT 1 FROM BAP_BAE WHERE BAP_BAE.ECH_CODE = ECHEANCE.ECH_CODE AND BAP_BAE.BAP_BAE_AUTOMATIQUE <> 0)", "");

            // Lines that have no ECHEANCE at all, so a line never receives both a line-level and a
            // due-date-level row. With no due date available, the piece date is compared to the
            // exercise start, and journals whose nature is 3 are left out.
            _wscompta.Insert(_wscompta.NomBaseCompta(), "BAP_BAE",
                "INSERT INTO BAP_BAE (LE_CODE, BAP_BAE_VALIDATEUR, BAP_BAE_DATE_VALIDATION, BAP_BAE_AUTOMATIQUE) " +
                "SELECT LIGNE_ECRITURE.LE_CODE, '" + vValidateur + "', " + vDatePiece + ", 1 " +
                "FROM ((LIGNE_ECRITURE INNER JOIN ECRITURE ON LIGNE_ECRITURE.ECR_CODE = ECRITURE.ECR_CODE) " +
                "INNER JOIN JOURNAL ON ECRITURE.JNL_CODE = JOURNAL.JNL_CODE) " +
                "WHERE LIGNE_ECRITURE.CPT_CODE = '" + vCpt + "' AND " +
                vDatePiece + " >= " + vDebut + " AND " +
                "JOURNAL.JNL_NATURE <> 3 AND " +
                "LIGNE_ECRITURE.LE_VAL_ECR = 0 AND " +
                "(LIGNE_ECRITURE.LE_REGL_BRIDGE IS NULL OR LIGNE_ECRITURE.LE_REGL_BRIDGE = 0) AND " +
                "(LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE IS NULL OR LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE = 0) AND " +
                "NOT EXISTS (SELECT 1 FROM ECHEANCE WHERE ECHEANCE.LE_CODE = LIGNE_ECRITURE.LE_CODE) AND " +
                "NOT EXISTS (SELECT 1 FROM BAP_BAE WHERE BAP_BAE.LE_CODE = LIGNE_ECRITURE.LE_CODE AND BAP_BAE.BAP_BAE_AUTOMATIQUE <> 0)", "");
        }

        /// <summary>
        /// Uses the same filters as AppliquerBapBaeAutomatiqueSurCompte, but deletes only rows
        /// whose BAP_BAE_AUTOMATIQUE is nonzero. Non-automatic validations on the same due dates or
        /// lines stay in place.
        /// </summary>
        public void SupprimerBapBaeAutomatiqueSurCompte(string cptCode, DateTime debutExerciceN)
        {
            string vCpt = SqlEscape(cptCode);
            string vDebut = DateSql(debutExerciceN);
            string vDatePiece = DateDepuisColonnesSql("ECRITURE.ECR_ANNEE", "ECRITURE.ECR_MOIS", "LIGNE_ECRITURE.LE_JOUR");

            _wscompta.Delete(_wscompta.NomBaseCompta(), "BAP_BAE",
                "DELETE FROM BAP_BAE WHERE BAP_BAE_AUTOMATIQUE <> 0 AND ECH_CODE IN " +
                "(SELECT ECHEANCE.ECH_CODE FROM ECHEANCE INNER JOIN LIGNE_ECRITURE ON ECHEANCE.LE_CODE = LIGNE_ECRITURE.LE_CODE " +
                "WHERE LIGNE_ECRITURE.CPT_CODE = '" + vCpt + "' AND ECHEANCE.ECH_DATE >= " + vDebut + " AND ECHEANCE.ECH_VAL_ECR = 0 AND " +
                "(ECHEANCE.ECH_REGL_BRIDGE IS NULL OR ECHEANCE.ECH_REGL_BRIDGE = 0) AND " +
                "(ECHEANCE.ECH_DATE_REGL_EXTERNE IS NULL OR ECHEANCE.ECH_DATE_REGL_EXTERNE = 0))");

            _wscompta.Delete(_wscompta.NomBaseCompta(), "BAP_BAE",
                "DELETE FROM BAP_BAE WHERE BAP_BAE_AUTOMATIQUE <> 0 AND LE_CODE IN " +
                "(SELECT LIGNE_ECRITURE.LE_CODE FROM ((LIGNE_ECRITURE INNER JOIN ECRITURE ON LIGNE_ECRITURE.ECR_CODE = ECRITURE.ECR_CODE) " +
                "INNER JOIN JOURNAL ON ECRITURE.JNL_CODE = JOURNAL.JNL_CODE) " +
                "WHERE LIGNE_ECRITURE.CPT_CODE = '" + vCpt + "' AND " + vDatePiece + " >= " + vDebut +
                " AND JOURNAL.JNL_NATURE <> 3 AND LIGNE_ECRITURE.LE_VAL_ECR = 0 AND " +
                "(LIGNE_ECRITURE.LE_REGL_BRIDGE IS NULL OR LIGNE_ECRITURE.LE_REGL_BRIDGE = 0) AND " +
                "(LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE IS NULL OR LIGNE_ECRITURE.LE_DATE_REGL_EXTERNE = 0))");
        }

        /// <summary>
        /// The only check is the order of the dates: when both are given and the start is later
        /// than the end, a single DatesInvalides error is returned. A missing date gives no error,
        /// and an empty list means no error was found.
        /// </summary>
        public List<ErreurDeclarationTVA> ControlerDeclarationTVA( DateTime? dateDebutExercice,  DateTime? dateFinExercice)
        {
            var erreurs = new List<ErreurDeclarationTVA>();

            if (dateDebutExercice.HasValue && dateFinExercice.HasValue &&
                dateDebutExercice.GetValueOrDefault() > dateFinExercice.GetValueOrDefault())
            {
                erreurs.Add(new ErreurDeclarationTVA(
                    BRIDATO.DiaClient.Metier.Comptabilite.Enums.API.BRIDATOEnumErreursDeclarationTVA.DatesInvalides,
                    "Les dates saisies sont invalides."));
                return erreurs;
            }

            return erreurs;
        }

        /// <summary>
        /// Récupère les déclarations de TVA pour les dates demandées
        /// </summary>
        public List<BRIDATOEntiteDeclarationTVA> RecupererDeclarationsTVA( DateTime dateDebut,  DateTime dateFinExercice)
        {
            var declarations = new List<BRIDATOEntiteDeclarationTVA>();

            // Year and month are packed into one comparable key: month 3 of year N becomes
            // N*100+3. Because a month is below 100, these keys sort chronologically, and CT_ANNEE
            // and CT_MOIS are compared with the same key.
            int anneeDebut = dateDebut.Year * 100 + dateDebut.Month;
            int anneeFin = dateFinExercice.Year * 100 + dateFinExercice.Month;

            // BETWEEN includes both end months. The chronological ORDER BY matters because the
            // loop below carries credit from one declaration to the next in list order.
            string requeteCerfa = $@"SELECT 
                CT_CODE AS Code,
                CT_ANNEE AS Annee,
                CT_MOIS AS Mois,
                CT_EDITE AS Edite,
                CT_TRANSMIS AS Teletransmis,
                CT_COMPTA AS Comptabilise,
                CT_GROUPE AS Groupe,
                CT_REMB AS RemboursementDemandeRaw,
                CT_DOS_REG AS Regime,
                CT_DAA_ID AS DaaId,
        
                CT_CUM_CA_HT AS HorsTaxe,
                CT_CUM_CA_TVA AS CumulCaTVA,
                CT_CUM_F_HT AS CumulFournisseurHT,
                CT_CUM_F_TVA AS CumulFournisseurTVA,
        
                CT_DEJA_DECL_TVA AS ReportCredit
                FROM CERFA_TVA 
                WHERE (CT_ANNEE * 100 + CT_MOIS) BETWEEN {anneeDebut} AND {anneeFin}
                ORDER BY CT_ANNEE, CT_MOIS";

            _wscompta.Selects(_wscompta.NomBaseCompta(), "CERFA_TVA", requeteCerfa, declarations);

            // Holds the credit left to carry after the last declaration that had lines. It is
            // reset to 0 whenever a declaration ends with an amount to pay.
            double reportPrecedent = 0;
            foreach (var decl in declarations)
            {
                var lignes = RecupererLignesCerfa(decl.Code);

                // A declaration without lines keeps the amounts read from CERFA_TVA and leaves
                // reportPrecedent untouched.
                if (lignes != null && lignes.Count > 0)
                {
                    // The totals read from CERFA_TVA are replaced by values that TVAUtils computes
                    // from the lines, regime and group. They are rounded to whole units away from
                    // zero, so 2.5 becomes 3 and -2.5 becomes -3.
                    decl.HorsTaxe = Math.Round(TVAUtils.CalculerHtCollecte(lignes, decl.Regime, decl.Groupe),MidpointRounding.AwayFromZero);
                    decl.CumulCaTVA = Math.Round(TVAUtils.CalculerTvaCollectee(lignes, decl.Regime, decl.Groupe),MidpointRounding.AwayFromZero);
                    decl.TvaAntDed = Math.Round(TVAUtils.CalculerTvaAntDed(lignes, decl.Groupe),MidpointRounding.AwayFromZero);
                    decl.CumulFournisseurTVA = Math.Round(TVAUtils.CalculerTvaDeductible(lignes, decl.Regime, decl.Groupe),MidpointRounding.AwayFromZero);

                    double report = TVAUtils.CalculerReportCredit(lignes, decl.Regime, decl.Groupe);
                    // When the lines give no credit to carry but the previous declaration left a
                    // positive amount, that amount is used as this declaration's report.
                    if (report == 0 && reportPrecedent > 0) report = reportPrecedent;

                    decl.ReportCredit = Math.Round(report,MidpointRounding.AwayFromZero);

                    // Example: collected 1000, TvaAntDed 0, deductible 600 and report 100 give
                    // 300, so APayer is 300 and AReporter is 0.
                    double soldeTva = decl.CumulCaTVA + decl.TvaAntDed - decl.CumulFournisseurTVA - decl.ReportCredit;

                    if (soldeTva >= 0)
                    {
                        decl.APayer = (decimal)Math.Round(soldeTva, MidpointRounding.AwayFromZero);
                        decl.AReporter = 0;
                        reportPrecedent = 0;
                    }
                    else
                    {
                        // A negative balance is a credit. Example: a balance of -250 with a refund
                        // request of 100 leaves AReporter at 150, which becomes reportPrecedent
                        // for the next declaration.
                        decl.APayer = 0;
                        double creditTotal = Math.Abs(soldeTva);
                        double remboursementDemande = TVAUtils.CalculerRemboursementDemande(lignes, decl.Regime, decl.Groupe);
                        double aReporter = creditTotal - remboursementDemande;
                        // A refund equal to or larger than the credit leaves nothing to carry, so
                        // AReporter is clamped to 0.
                        decl.AReporter = aReporter > 0 ? Math.Round(aReporter,MidpointRounding.AwayFromZero) : 0;
                        reportPrecedent = decl.AReporter;
                    }
                }
            }

            return declarations;
        }

        /// <summary>
        /// Récupère les lignes de détail d'un CERFA par son code
        /// </summary>
        private List<LigneCerfaTvaCompta> RecupererLignesCerfa(int codeCerfa)
        {
            var lignes = new List<LigneCerfaTvaCompta>();

            string requeteLignes = $@"SELECT 
                LCT_CODE AS LCT_CODE, 
                LCT_REF AS LCT_REF, 
                LCT_HT AS LCT_HT, 
                LCT_TVA AS LCT_TVA, 
                LCT_TEXTE AS LCT_TEXTE, 
                CT_CODE AS CT_CODE 
                FROM LIGNE_CERFA_TVA 
                WHERE CT_CODE = {codeCerfa}";

            _wscompta.Selects(_wscompta.NomBaseCompta(), "LIGNE_CERFA_TVA", requeteLignes, lignes);

            return lignes;
        }

        /// <summary>
        /// Contrôle des erreurs pour le bloc Encours
        /// </summary>
        public List<ErreurRecuperationEncours> ControlerEncours(FiltreEncours filtre, TypeEncours type)
        {
            // The expected prefix comes from the type parameter: 'C' for Clients and 'F'
            // otherwise. Only the first character of CptDebut is checked, without regard to case,
            // and CptFin is not checked. Errors accumulate, so one call can return both an account
            // error and a date error.
            var erreurs = new List<ErreurRecuperationEncours>();

            char prefixeAttendu = type == TypeEncours.Clients ? 'C' : 'F';

            if (!string.IsNullOrEmpty(filtre.CptDebut) && filtre.CptDebut.ToUpperInvariant()[0] != prefixeAttendu)
            {
                erreurs.Add(new ErreurRecuperationEncours(
                    BRIDATOEnumErreursEncours.ComptesInvalides,
                    $"Le compte de début doit commencer par '{prefixeAttendu}'."));
            }

            if (filtre.DateEmissionFin.HasValue)
            {
                if (!DateDansExercice(filtre.DateEmissionFin.Value))
                {
                    erreurs.Add(new ErreurRecuperationEncours(
                        BRIDATOEnumErreursEncours.DatesInvalides,
                        "La date d'émission de fin ne peut pas être en dehors de l'exercice en cours ou N+1."));
                }
            }

            return erreurs;
        }

        /// <summary>
        /// Récupère les encours des clients ou des fournisseurs
        /// </summary>
        public Dictionary<string, BRIDATOEntiteEncoursCompte> RecupererEncours(FiltreEncours filtre)
        {

            // The exercise from GetDossier bounds the query: DOS_DEB_EX0 is the lower date. When
            // no DateEmissionFin is given, the upper date is DOS_FIN_EX0 plus one year.
            var dossier = GetDossier(null);
            var dateFinLimite = filtre.DateEmissionFin ?? dossier.DOS_FIN_EX0.AddYears(1);

            // Without explicit bounds, the range runs from the letter alone ("C" or "F") to that
            // letter followed by twelve Z characters.
            var prefixe = !string.IsNullOrEmpty(filtre.CptDebut) ? filtre.CptDebut :
                          (filtre.TypeEncours == TypeEncours.Clients ? "C" : "F");

            var compteFin = !string.IsNullOrEmpty(filtre.CptFin) ? filtre.CptFin :
                            (filtre.TypeEncours == TypeEncours.Clients ? "CZZZZZZZZZZZZ" : "FZZZZZZZZZZZZ");

            string requete = ConstruireRequeteEncours(prefixe, compteFin, dossier.DOS_DEB_EX0, dateFinLimite);

            var nouvelleCollection = new List<Encours>();
            _wscompta.Selects(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", requete, nouvelleCollection);

            // An empty result returns an empty dictionary without running the grouping.
            if (!nouvelleCollection.Any())
                return new Dictionary<string, BRIDATOEntiteEncoursCompte>();

            return TraiterEtGrouperOperations(nouvelleCollection);
        }

        /// <summary>
        /// Relit la source du WS pour réaliser le filtrage des numéros de compte, le tri Date/ordre d'apparition
        /// et générer un historique
        /// </summary>
        /// <param name="donneesBrutes"></param>
        /// <returns></returns>
        private Dictionary<string, BRIDATO.DiaClient.Metier.Comptabilite.Entites.API.BRIDATOEntiteEncoursCompte> TraiterEtGrouperOperations(List<Encours> donneesBrutes)
        {

            // Only the first row for each LE_CODE is kept, so a line that appears several times in
            // the result counts once in the balance.
            var donneesUniques = donneesBrutes
                .GroupBy(x => x.LE_CODE)
                .Select(g => g.First())
                .ToList();

            var dictionnaireResultat = new Dictionary<string, Entites.API.BRIDATOEntiteEncoursCompte>();

            var groupesParCompte = donneesUniques.GroupBy(d => d.CPT_CODE);

            foreach (var groupeCompte in groupesParCompte)
            {
                string code = groupeCompte.Key;
                List<OperationEncoursIntermediaire> operationsIntermediaires = new List<OperationEncoursIntermediaire>();

                foreach (var ligne in groupeCompte)
                {
                    // The DateTime constructor throws if the year, month and day columns do not
                    // form a valid date.
                    DateTime dateCalculee = new DateTime(ligne.ECR_ANNEE, ligne.ECR_MOIS, ligne.LE_JOUR);
                    // dateTri keeps the piece date even when the displayed date is later replaced
                    // by a date read from the label. This keeps the running balance ordered by
                    // piece date.
                    DateTime dateTri = dateCalculee;

                    string libelle = ligne.LE_LIB;
                    // For lines from ANouveau journals, a leading dd/MM/yyyy in the label replaces
                    // the displayed date and is removed from the label. The bool result is not
                    // used here.
                    if (ligne.JNL_NATURE == (int)BRIDATOEnumJournalNature.ANouveau) ExtraireDateReport(ref libelle, ref dateCalculee);

                    // Amounts are rounded to cents before the net impact is computed as debit
                    // minus credit.
                    decimal deb = Math.Round(ligne.LE_DEB_PIV, 2, MidpointRounding.AwayFromZero);
                    decimal cred = Math.Round(ligne.LE_CRE_PIV, 2, MidpointRounding.AwayFromZero);
                    decimal impactNet = Math.Round(deb - cred, 2, MidpointRounding.AwayFromZero);
                                       
                    // For codes starting with "F" or "70", the sign is reversed so that credits
                    // raise the balance. Example: debit 0 and credit 120 give -120, which becomes
                    // 120.
                    if (code.StartsWith("F") || code.StartsWith("70")) impactNet = -impactNet;
                    
                    operationsIntermediaires.Add(new OperationEncoursIntermediaire
                    {
                        DateTri = dateTri,
                        DateAffichage = dateCalculee,
                        LibelleAffichage = libelle,
                        CodeLigne = ligne.LE_CODE,
                        Ligne = ligne,
                        Impact = impactNet
                    });
                }

                // Lines on the same piece date are ordered by LE_CODE, so the running total comes
                // out in the same order on every call.
                var listeOrdonnee = operationsIntermediaires
                                        .OrderBy(x => x.DateTri)
                                        .ThenBy(x => x.CodeLigne)
                                        .ToList();

                decimal soldeCumule = 0;
                var listeFinale = new List<Entites.API.BRIDATOEntiteEncours>();

                foreach (var op in listeOrdonnee)
                {
                    // Evolution is the cumulative balance after each operation, in piece-date
                    // order. The last value is the account's TotalEncours.
                    soldeCumule += op.Impact;

                    listeFinale.Add(new Entites.API.BRIDATOEntiteEncours
                    {
                        Date = op.DateAffichage,
                        Piece = op.Ligne.LE_PIECE,
                        Libelle = op.LibelleAffichage,
                        Debit = Math.Round(op.Ligne.LE_DEB_PIV, 2, MidpointRounding.AwayFromZero),
                        Credit = Math.Round(op.Ligne.LE_CRE_PIV, 2, MidpointRounding.AwayFromZero),
                        Evolution = soldeCumule
                    });
                }

                // The list is re-sorted by displayed date, which can differ from the piece date
                // for ANouveau lines. After that, Evolution may no longer rise or fall steadily
                // through the list. OrderBy is stable, so lines with equal dates keep their
                // running-total order.
                listeFinale = listeFinale.OrderBy(x => x.Date).ToList();

                dictionnaireResultat.Add(code, new Entites.API.BRIDATOEntiteEncoursCompte
                {
                    TotalEncours = soldeCumule,
                    ListeEncours = listeFinale
                });
            }

            // The entries are inserted into a new dictionary in descending order of TotalEncours.
            return dictionnaireResultat
                .OrderByDescending(x => x.Value.TotalEncours)
                .ToDictionary(x => x.Key, x => x.Value);
        }


        /// <summary>
        /// Returns false and leaves both arguments unchanged when the label is blank, shorter than
        /// 10 characters after trimming, or does not start with an exact dd/MM/yyyy date. On
        /// success, the date replaces dateInitiale and the label becomes the remaining text,
        /// trimmed.
        /// </summary>
        private static bool ExtraireDateReport(ref string libelle, ref DateTime dateInitiale)
        {
            if (string.IsNullOrWhiteSpace(libelle)) return false;

            string texteNetoye = libelle.Trim();
            if (texteNetoye.Length < 10) return false;

            if (DateTime.TryParseExact(
                texteNetoye.Substring(0, 10),
                "dd/MM/yyyy",
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None,
                out DateTime dateExtraite))
            {
                libelle = texteNetoye.Substring(10).Trim();
                dateInitiale = dateExtraite;
                return true;
            }
            return false;
        }
    }
