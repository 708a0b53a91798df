/*
 * Connects to a local accounting web service and extracts ledger lines as SQL query results, then
 * turns them into Fec records for a FEC export. The constructor must run first: it builds the
 * service URL, opens the shared "C_COMMUN" profile, and then loads the dossier's settings.
 * ControlerFec checks a requested period. GetDonneesFec picks either the current-exercise query,
 * which runs once per journal nature, or the single history query. Its rows are then passed to
 * TraitementDonneesFec, which maps each one to a Fec with general and auxiliary accounts,
 * lettering, validation date and currency. ConstruireRequeteEncours builds a separate query for
 * lines of an account range that are unlettered or partially lettered.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    using global::BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
    using global::BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
    using global::BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
    using global::BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
    using global::BRIDATO.DiaClient.Metier.ComptabilitePublie;
    using global::BRIDATO.SQL;
    using global::Bridato.UtilsDivers;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Diagnostics;
    using global::System.Globalization;
    using global::System.Linq;
    using global::System.Net;
    using global::System.Text;
    using global::System.Xml.Linq;

    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        /// <summary>
        /// Dictionnaire des balances par code dossier
        /// </summary>
        private readonly Dictionary<string, Balance> balances = new Dictionary<string, Balance>();
        /// <summary>
        /// When no usable port is given, the port comes from the dashboard URL returned by
        /// BRIDATOMetieriIxviNex. If that URL does not parse as absolute, the port stays null or
        /// negative and the builder below omits it.
        /// </summary>
        public BRIDATOMetierComptabilite(BRIDATOBddDiaClientCnx cnxDia, bool https, bool communUniquement = false, int? port = null) : base(cnxDia)
        {
            // Si le port est null ou négatif, recherche du port dans le tableau de bord
            if (port == null || port < 0)
            {
                var metier = new BRIDATOMetieriIxviNex(cnxDia);
                string url = metier.RecupererUrliIxviNex();

                if (Uri.TryCreate(url, UriKind.Absolute, out Uri uriTableau))
                {
                    // Uri.Port gives the scheme's default port (80 or 443) when the dashboard URL
                    // has no explicit port.
                    port = uriTableau.Port;
                }
            }

            UriBuilder ub = new UriBuilder
            {
                Scheme = https ? Uri.UriSchemeHttps : Uri.UriSchemeHttp,
                Host = Environment.MachineName,
                Port = (port.HasValue && port > 0) ? port.Value : -1,
                Path = cnxDia.CNX + "/Comptabilite/ServiceBridatoProd.svc/"
            };
            string urlService = ub.ToString();

            _cnxDia = cnxDia;
            // The accounting dossier code comes from the connection's current address and is
            // handed to the service object together with the web session identifier.
            _codeDossier = cnxDia.adresseEnCours.sDosscpta;
            _wscompta = new BRIDATOWebServiceCompta(urlService, cnxDia.CNX, _codeDossier, cnxDia.getIdentifiantSessionWeb());

            // Ouverture du profil des communs pour stocker les infos si besoin
            try
            {
                // The first attempt uses the machine name. Any exception here leads to a single
                // retry on localhost, and the first exception is not kept.
                _wscompta.OuvrirConnexion("C_COMMUN");
            }
            catch (Exception)
            {
                // For plain http, a port of 443 is swapped for 80 before the retry. Other ports
                // are kept as they are.
                if(ub.Port == 443 && ub.Scheme == "http")
                {
                    ub.Port = 80;
                }
                ub.Host = "localhost";
                _wscompta.Url = ub.Uri.ToString();
                try
                {
                    _wscompta.OuvrirConnexion("C_COMMUN");
                }
                catch (Exception ex)
                {
                    // A second failure ends construction. Its message is appended to the French
                    // prefix of the new exception.
                    throw new Exception("Impossible de se connecter aux communs de la comptabilité, " +ex.Message);
                }
            }
            // In communUniquement mode only the common profile is opened. _icompte, _codeCabinet
            // and the service's Migre and CodeCabinet stay unset, and the dossier is not checked.
            if (communUniquement)
            {
                // pas besoin de l'initialisation
                return;
            }

            // Initialisation du code cabinet si présent
            if (GetDossier().DOS_PUBLI_WEB && _wscompta.BaseExiste("d_" + GetDossier().DOS_CODE))
            {
                // The synchronisation object is created only when the dossier is published on the
                // web and the service reports that the base "d_" + DOS_CODE exists.
                _icompte = new BRIDATOSynchronisationICompte(cnxDia);
            }
            _codeCabinet = GetDossier().CAB_CODE;
            // The cabinet code and migration flag are copied onto the service object, which uses
            // them for later calls.
            _wscompta.Migre = GetDossier().DOS_MIGRE;
            _wscompta.CodeCabinet = _codeCabinet;
            if (GetDossier().DOS_CODE == null)
            {
                // A null DOS_CODE means the dossier was not found. The exception is thrown after
                // the assignments above have already run.
                throw new Exception("Le dossier est introuvable en comptabilité.");
            }
        }

        /// <summary>
        /// Builds a query of lines whose accounts fall in [cptDebut, cptFin] and whose dates fall
        /// in [dateDebut, dateFin]. The lines must be unlettered or partially lettered, and their
        /// entry reference must not be SIMU_REP or SIMU_EXT. Bounds are trimmed and upper-cased,
        /// and null stays null.
        /// </summary>
        private string ConstruireRequeteEncours(string cptDebut, string cptFin, System.DateTime dateDebut, System.DateTime dateFin)
        {
            cptDebut = cptDebut?.Trim().ToUpperInvariant();
            cptFin = cptFin?.Trim().ToUpperInvariant();

            StringBuilder sql = new StringBuilder();
            sql.AppendLine("SELECT");
            sql.AppendLine("  C.CPT_CODE,");
            sql.AppendLine("  E.ECR_ANNEE,");
            sql.AppendLine("  E.ECR_MOIS,");
            sql.AppendLine("  LE.LE_JOUR,");
            sql.AppendLine("  LE.LE_PIECE,");
            sql.AppendLine("  LE.LE_LIB,");
            sql.AppendLine("  LE.LE_DEB_PIV,");
            sql.AppendLine("  LE.LE_CRE_PIV,");
            sql.AppendLine("  LE.LE_LET,");
            sql.AppendLine("  LE.LE_LET_PARTIEL,");
            sql.AppendLine("  LE.LE_CODE AS LE_CODE,");
            sql.AppendLine("  J.JNL_NATURE");
            sql.AppendLine("FROM ((LIGNE_ECRITURE AS LE");
            sql.AppendLine("INNER JOIN ECRITURE AS E ON LE.ECR_CODE = E.ECR_CODE)");
            sql.AppendLine("INNER JOIN JOURNAL AS J ON J.JNL_CODE = E.JNL_CODE)");
            sql.AppendLine("INNER JOIN COMPTE AS C ON C.CPT_CODE = LE.CPT_CODE");

            // FILTRE : comptes éligibles lettrage
            if (!string.IsNullOrEmpty(cptDebut) && !string.IsNullOrEmpty(cptFin))
            {
                // --- FILTRE SPÉCIAL : wildcard global ---
                // Ex : C -> CZ...Z ⇒ interprété comme C → D (exclus)
                bool isFullWildcard = (cptDebut == "C" || cptDebut == "F") &&
                                      cptFin.Length > 1 &&
                                      cptFin[0] == cptDebut[0] &&
                                      cptFin.Skip(1).All(c => c == 'Z');

                // Only a single "C" or "F" start paired with the same letter followed by Z's
                // qualifies. Example: "C" to "CZZZ" becomes CPT_CODE >= 'C' AND < 'D'. This keeps
                // codes such as "CZZZ1" that BETWEEN 'C' AND 'CZZZ' would drop.
                if (isFullWildcard)
                {
                    // No quote doubling is needed in this branch: cptDebut is known to be "C" or
                    // "F" and suivant is a fixed letter.
                    string suivant = cptDebut == "C" ? "D" : "G"; // le préfixe exclusif
                    sql.AppendLine(
                        $"WHERE C.CPT_CODE >= '{cptDebut}' AND C.CPT_CODE < '{suivant}' "
                    );
                }
                else
                {
                    // fallback standard
                    sql.AppendLine(
                        $"WHERE C.CPT_CODE BETWEEN '{cptDebut.Replace("'", "''")}' AND '{cptFin.Replace("'", "''")}' "
                    );
                }
            }
            else
            {
                // If either bound is null or empty, no account filter applies at all. "WHERE 1 =
                // 1" lets the AND clauses below be appended in every case.
                sql.AppendLine("WHERE 1 = 1");
            }

            // FILTRE : date >= dateDebut
            string annee = "E.ECR_ANNEE";
            string mois = "E.ECR_MOIS";
            string jour = "LE.LE_JOUR";

            // Compares (year, month, day) over three columns, inclusive. Example: dateDebut
            // 2024-03-15 keeps year > 2024, or 2024 with month > 3, or 2024-03 with day >= 15.
            sql.AppendLine("AND (");
            sql.AppendLine($"    {annee} > {dateDebut.Year}");
            sql.AppendLine($"    OR ({annee} = {dateDebut.Year} AND {mois} > {dateDebut.Month})");
            sql.AppendLine($"    OR ({annee} = {dateDebut.Year} AND {mois} = {dateDebut.Month} AND {jour} >= {dateDebut.Day})");
            sql.AppendLine(")");

            // FILTRE : date <= dateFin
            sql.AppendLine("AND (");
            // The upper bound mirrors the lower one and is also inclusive. Example: dateFin
            // 2024-12-31 keeps everything up to and including day 31 of month 12 of 2024.
            sql.AppendLine($"    {annee} < {dateFin.Year}");
            sql.AppendLine($"    OR ({annee} = {dateFin.Year} AND {mois} < {dateFin.Month})");
            sql.AppendLine($"    OR ({annee} = {dateFin.Year} AND {mois} = {dateFin.Month} AND {jour} <= {dateFin.Day})");
            sql.AppendLine(")");

            // FILTRE : seulement les lignes NON lettrées ou lettrées partiellement
            {
                string lettre = "LE.LE_LET";
                string partiel = "LE.LE_LET_PARTIEL";
                string refEcr = "E.ECR_REF";

                // A line counts as open when its letter is null or empty, or when it is flagged as
                // partially lettered even though a letter is present.
                sql.AppendLine("AND (" + lettre + " IS NULL OR " + lettre + " = '' OR " + partiel + " = TRUE)");
                sql.AppendLine("AND ((" + refEcr + " <> 'SIMU_REP') AND (" + refEcr + " <> 'SIMU_EXT'))");
            }

            return sql.ToString();
        }

        /// <summary>
        /// Returns an empty list when the period is acceptable, and otherwise exactly one error.
        /// Equal start and end dates pass the order check. DateExerciceValide must then confirm the
        /// period lies in one exercise. The IsEx1Exist value it sets is not read here.
        /// </summary>
        public List<ErreurFEC> ControlerFec(FiltreFEC filtre)
        {
            List<ErreurFEC> erreurs = new List<ErreurFEC>();
            if (filtre.DateDebut != null && filtre.DateFin != null)
            {
                bool IsEx1Exist = false;
                if (filtre.DateDebut > filtre.DateFin)
                {
                    erreurs.Add(new ErreurFEC(BRIDATOEnumErreursFec.periodeIncorrect, "La date de debut ne peut pas être supérieur à la date de fin"));
                }
                else if (!DateExerciceValide(filtre.DateDebut, filtre.DateFin, ref IsEx1Exist))
                {
                    erreurs.Add(new ErreurFEC(BRIDATOEnumErreursFec.periodeMultiExercice, "Il n'est pas possible d'avoir un FEC sur plusieurs exercices"));
                }
            }
            else
            {
                erreurs.Add(new ErreurFEC(BRIDATOEnumErreursFec.periodeObligatoire, "Une date de début et une date de fin doivent obligatoirement être renseignées"));
            }
            return erreurs;

        }

        /// <summary>
        /// Obtient les données crées nécessaires au FEC à partir d'une table de journaux et d'un intervalle de date, sur l'historique ou l'exercice en cours
        /// </summary>
        /// <param name="codeJournaux">Collection de journaux pour obtenir les données FEC</param>
        /// <param name="DateDebut">Date de debut</param>
        /// <param name="DateFin">Date de fin</param>
        /// <param name="historique">Boolean true si on génère à partir de l'historique</param>
        /// <param name="estProvisoire">Boolean true si on génèpre un FEC provisoire</param>
        /// <returns></returns>
        public List<DonneesFEC> GetDonneesFec(IReadOnlyCollection<string> codeJournaux, DateTime DateDebut, DateTime DateFin, bool historique, bool estProvisoire = false)
        {
            // The history branch ignores estProvisoire. Both branches return rows already sorted
            // by NUMECR.
            if (historique)
            {
                return GetDonneesFecExerciceHistorique(DateDebut, DateFin, codeJournaux);
            }
            else
            {
                return GetDonneesFecExerciceCourant(DateDebut, DateFin, codeJournaux, estProvisoire);
            }
        }

        private List<DonneesFEC> GetDonneesFecExerciceCourant(DateTime dateDebut, DateTime dateFin, IReadOnlyCollection<string> codesJournaux = null, bool estProvisoire = false)
        {
            List<DonneesFEC> result = new List<DonneesFEC>();

            // Runs one query per journal nature, from ANouveau through SituationInventaire in enum
            // integer order. Each query's rows are appended in turn, so rows from an earlier
            // nature come first before the final sort.
            for (int natureJournal = (int)Enums.Compta.BRIDATOEnumJournalNature.ANouveau; natureJournal <= (int)Enums.Compta.BRIDATOEnumJournalNature.SituationInventaire; natureJournal++)
            {
                var sb = new StringBuilder();

                sb.AppendLine("SELECT JOURNAL.JNL_CODE, JNL_LIB, JOURNAL.JNL_NATURE, ECR_NUM_FEC AS NUMECR, ECR_ANNEE AS ANN, ECR_MOIS AS MOIS, ");
                sb.AppendLine("LE_JOUR AS JOUR, ECR_MON AS MON, COMPTE.CPT_CODE, CPT_LIB, CPT_CPT_COL, LE_PIECE AS PIECE, LE_LIB AS LIB, ");
                sb.AppendLine("LE_DEB_PIV AS DEB_PIV, LE_CRE_PIV AS CRE_PIV, LE_LET AS LET, LE_LETP1 AS LETP1, ECR_DATE_VAL AS DATEVAL, LE_DATE_LET AS DATE_LET, ");
                sb.AppendLine("LE_DEB_ORG AS DEB_ORG, LE_CRE_ORG AS CRE_ORG, LE_REGL AS REGL, ECRITURE.ECR_CODE AS EC_CODE, LE_LET_PARTIEL AS LET_PARTIEL, ");
                sb.AppendLine("LE_ORDRE AS ORDRE ");
                sb.AppendLine("FROM JOURNAL INNER JOIN (ECRITURE INNER JOIN (COMPTE INNER JOIN ");
                sb.AppendLine("LIGNE_ECRITURE ON COMPTE.CPT_CODE = LIGNE_ECRITURE.CPT_CODE) ON ECRITURE.ECR_CODE = ");
                sb.AppendLine("LIGNE_ECRITURE.ECR_CODE) ON JOURNAL.JNL_CODE = ECRITURE.JNL_CODE ");
                sb.Append("WHERE JOURNAL.JNL_NATURE = ").Append(natureJournal).AppendLine(" ");

                if (!estProvisoire)
                {
                    // Outside provisional mode, only validated entries are kept (non-zero
                    // ECR_DATE_VAL). A provisional extract also includes unvalidated ones.
                    sb.AppendLine("AND ECR_DATE_VAL <> 0 ");
                }

                if (!codesJournaux.IsNullOrEmpty())
                {
                    // A null or empty collection means all journals. Quotes in codes are doubled,
                    // and a null code becomes ''.
                    sb.AppendLine("AND JOURNAL.JNL_CODE IN(" + string.Join(", ", codesJournaux.Select(j => $"'{j?.Replace("'", "''")}'")) + ") ");
                }
                sb.AppendLine("AND (");
                // Same inclusive (year, month, day) range test as in ConstruireRequeteEncours,
                // applied to ECR_ANNEE, ECR_MOIS and LE_JOUR.
                sb.Append("  (ECR_ANNEE > ").Append(dateDebut.Year).Append(") ");
                sb.Append("OR (ECR_ANNEE = ").Append(dateDebut.Year).Append(" AND ECR_MOIS > ").Append(dateDebut.Month).Append(") ");
                sb.Append("OR (ECR_ANNEE = ").Append(dateDebut.Year).Append(" AND ECR_MOIS = ").Append(dateDebut.Month)
                  .Append(" AND LE_JOUR >= ").Append(dateDebut.Day).Append(")");
                sb.AppendLine(")");
                sb.AppendLine("AND (");
                sb.Append("  (ECR_ANNEE < ").Append(dateFin.Year).Append(") ");
                sb.Append("OR (ECR_ANNEE = ").Append(dateFin.Year).Append(" AND ECR_MOIS < ").Append(dateFin.Month).Append(") ");
                sb.Append("OR (ECR_ANNEE = ").Append(dateFin.Year).Append(" AND ECR_MOIS = ").Append(dateFin.Month)
                  .Append(" AND LE_JOUR <= ").Append(dateFin.Day).Append(")");
                sb.AppendLine(")");
                // Orders by date, then entry, then line order within each nature. After the stable
                // OrderBy below, this order survives among rows with the same NUMECR.
                sb.AppendLine("ORDER BY ECR_ANNEE, ECR_MOIS, LE_JOUR, ECRITURE.ECR_CODE, LE_ORDRE;");


                var journaux = new List<DonneesFEC>();
                // Selects fills the supplied list from the query run against the accounting base.
                // "JOURNAL" is passed as the table name.
                _wscompta.Selects(_wscompta.NomBaseCompta(), "JOURNAL", sb.ToString(), journaux);
                result.AddRange(journaux);
            }

            // OrderBy is stable. Rows sharing a NUMECR keep their nature-then-date order, so all
            // lines of one entry stay in LE_ORDRE order.
            return result.OrderBy(x => x.NUMECR).ToList();
        }


        /// <summary>
        /// Runs one query with no nature loop and no validation-date filter. It does not select
        /// JNL_NATURE or the line order column, and its SQL sorts by HLE_ORDRE without the day.
        /// </summary>
        private List<DonneesFEC> GetDonneesFecExerciceHistorique(DateTime dateDebut, DateTime dateFin, IReadOnlyCollection<string> codesJournaux = null)
        {
            var sb = new StringBuilder();

            sb.AppendLine("SELECT JNL_LIB, JOURNAL.JNL_CODE, HE_NUM_FEC AS NUMECR, HE_ANNEE AS ANN, HE_MOIS AS MOIS, HLE_DATE_LET AS DATE_LET, ");
            sb.AppendLine("HLE_JOUR AS JOUR, HE_MON AS MON, COMPTE.CPT_CODE, CPT_LIB, CPT_CPT_COL, HLE_PIECE AS PIECE, HLE_LIB AS LIB, ");
            sb.AppendLine("HLE_DEB_PIV AS DEB_PIV, HLE_CRE_PIV AS CRE_PIV, HLE_LET AS LET, HLE_LETP1 AS LETP1, HE_DATE_VAL AS DATEVAL, ");
            sb.AppendLine("HLE_DEB_ORG AS DEB_ORG, HLE_CRE_ORG AS CRE_ORG, HLE_REGL AS REGL, HISTO_ECRITURE.HE_CODE AS EC_CODE, HLE_LET_PARTIEL AS LET_PARTIEL ");
            sb.AppendLine("FROM JOURNAL INNER JOIN (COMPTE INNER JOIN (HISTO_ECRITURE INNER JOIN ");
            sb.AppendLine("HISTO_LIGNE_ECRITURE ON HISTO_ECRITURE.HE_CODE = HISTO_LIGNE_ECRITURE.HE_CODE) ON ");
            sb.AppendLine("COMPTE.CPT_CODE = HISTO_LIGNE_ECRITURE.CPT_CODE) ON JOURNAL.JNL_CODE = HISTO_ECRITURE.JNL_CODE ");
            sb.Append("WHERE ");
            // With journals, the WHERE clause starts with the IN list followed by " AND ". Without
            // them, it starts directly with the date parenthesis.
            if (!codesJournaux.IsNullOrEmpty())
            {
                sb.AppendLine("JOURNAL.JNL_CODE IN(" + string.Join(", ", codesJournaux.Select(j => $"'{j?.Replace("'", "''")}'")) + ") ");
                sb.Append(" AND ");
            }
            sb.AppendLine("(");
            sb.Append("  (HE_ANNEE > ").Append(dateDebut.Year).Append(") ");
            sb.Append("OR (HE_ANNEE = ").Append(dateDebut.Year).Append(" AND HE_MOIS > ").Append(dateDebut.Month).Append(") ");
            sb.Append("OR (HE_ANNEE = ").Append(dateDebut.Year).Append(" AND HE_MOIS = ").Append(dateDebut.Month)
              .Append(" AND HLE_JOUR >= ").Append(dateDebut.Day).Append(")");
            sb.AppendLine(")");
            sb.AppendLine("AND (");
            sb.Append("  (HE_ANNEE < ").Append(dateFin.Year).Append(") ");
            sb.Append("OR (HE_ANNEE = ").Append(dateFin.Year).Append(" AND HE_MOIS < ").Append(dateFin.Month).Append(") ");
            sb.Append("OR (HE_ANNEE = ").Append(dateFin.Year).Append(" AND HE_MOIS = ").Append(dateFin.Month)
              .Append(" AND HLE_JOUR <= ").Append(dateFin.Day).Append(")");
            sb.AppendLine(")");
            sb.AppendLine("ORDER BY HE_ANNEE, HE_MOIS, HISTO_ECRITURE.HE_CODE, HLE_ORDRE");

            var lignes = new List<DonneesFEC>();
            _wscompta.Selects(_wscompta.NomBaseCompta(), "JOURNAL", sb.ToString(), lignes);

            // The final order is by NUMECR. Ties keep the SQL order, which is year, month, entry
            // code and line order.
            lignes = lignes.OrderBy(x => x.NUMECR).ToList();
            return lignes;
        }

        /// <summary>
        /// Pour toutes les écritures d'un tableau créer le objet Fec qui servira à la création du fichier FEC
        /// </summary>
        /// <param name="donneesNonTraiter"></param>
        /// <param name="historique"></param>
        /// <returns></returns>
        public List<Fec> TraitementDonneesFec(IReadOnlyCollection<DonneesFEC> donneesNonTraiter, bool historique, DateTime dateDebut, DateTime dateFin, bool isProvisoire = true)
        {
            GetDatesMaxsLettrages(historique).ToFastDictionary(x => x.Lettrage);

            // Pour chaque compte on va joindre le collectif
            var compteGenerales = new List<CompteGeneral>();
            // Produces one Fec per input row, in input order. Collective accounts (CPT_COL = TRUE)
            // are loaded once and keyed by code. They supply the label of the general account for
            // client and supplier lines.
            _wscompta.Selects<CompteGeneral>(_wscompta.NomBaseCompta(), "COMPTE", "SELECT CPT_CODE, CPT_LIB FROM COMPTE WHERE CPT_COL = TRUE", compteGenerales);
            var comptesRapide = compteGenerales.ToFastDictionary(x => x.CPT_CODE);

            // Récupérer les devises
            Dictionary<string, Parites> pariteRapide = null;

            //Obtenir multidevise et parité uniquement si possible
            bool multiDevise = _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "PARAMETRE_COMPTA", "SELECT PAR_MULTI_DEVISE FROM PARAMETRE_COMPTA");
            // Parities are loaded only for a multi-currency dossier. Otherwise pariteRapide stays
            // null, and the currency block below is skipped anyway.
            if (multiDevise == true)
            {
                pariteRapide = GetParites().ToFastDictionary(x =>
                {
                    return x.PARITES_CODE;
                });
            }

            // Tailles des comptes
            var longueurCompte = GetLongueurCompte();
            // A length of 0 is treated as 8. It is used only to size the suspense-account codes
            // built for accounts starting with "8".
            if (longueurCompte == 0)
            {
                longueurCompte = 8;
            }

            // Provisional numbering compares each EC_CODE only with the previous row's. Example:
            // codes 12, 12, 15, 12 give P1, P1, P2, P3. This relies on lines of one entry being
            // adjacent in the input.
            var ecritureCodeMemory = -1;
            var fecEcrNum = 0;

            List<Fec> resultat = new List<Fec>();
            foreach (var ligne in donneesNonTraiter)
            {
                var nouvelle = new Fec
                {
                    JnlCode = ligne.JNL_CODE?.Trim() ?? string.Empty
                };

                // JournalLibelle

                var jnlLibTrime = TraiterChaineFec(ligne.JNL_LIB);

                // If the cleaned journal label is blank, the journal code is used as the label.
                nouvelle.JnlLib = string.IsNullOrWhiteSpace(jnlLibTrime) ? nouvelle.JnlCode : jnlLibTrime;

                // EcritureNum
                if (isProvisoire)
                {
                    if (ligne.JNL_NATURE == (int)Enums.Compta.BRIDATOEnumJournalNature.ANouveau)
                    {
                        // In provisional mode, every à-nouveau line is numbered P0 and leaves the
                        // counter unchanged.
                        nouvelle.EcrNum = "P0";
                    }
                    else
                    {
                        if (ecritureCodeMemory != ligne.EC_CODE)
                        {
                            ecritureCodeMemory = ligne.EC_CODE;
                            fecEcrNum++;
                        }
                        nouvelle.EcrNum = string.Format("P{0}", fecEcrNum);
                    }
                }
                else
                {
                    // Final extracts keep the stored FEC number as text.
                    nouvelle.EcrNum = ligne.NUMECR.ToString();
                }
                // EcritureDate
                nouvelle.Annee = ligne.ANN;
                nouvelle.Mois = ligne.MOIS;
                nouvelle.Jour = ligne.JOUR;

                // GESTION COMPTES

                var cptCode = ligne.CPT_CODE?.Trim() ?? string.Empty;
                var cptLib = ligne.CPT_LIB?.Trim() ?? string.Empty;

                string CompteGenFEC = "";
                string CompteGenFECLib = "";
                string compteAuxFEC = "";
                string compteAuxFECLib = "";

                // Codes starting with C or F (any case) become the auxiliary account. The general
                // account is the line's collective, or 411/401 with a fixed label when no
                // collective is stored.
                if (cptCode.StartsWith("C", StringComparison.OrdinalIgnoreCase) || cptCode.StartsWith("F", StringComparison.OrdinalIgnoreCase))
                {
                    CompteGenFEC = ligne.CPT_CPT_COL?.Trim() ?? string.Empty;

                    if (string.IsNullOrEmpty(CompteGenFEC))
                    {
                        if (cptCode.StartsWith("C", StringComparison.OrdinalIgnoreCase))
                        {
                            CompteGenFEC = "411";
                            CompteGenFECLib = "Collectif client";
                        }
                        else
                        {
                            CompteGenFEC = "401";
                            CompteGenFECLib = "Collectif fournisseur";
                        }
                    }
                    else
                    {
                        // The collective label is taken from the collective-account dictionary. If
                        // the code is not found, the label stays empty and later falls back to the
                        // code.
                        if (comptesRapide.TryGetValue(CompteGenFEC, out var dataCol))
                        {
                            CompteGenFECLib = dataCol.CPT_LIB?.Trim() ?? string.Empty;
                        }

                        // For 40/41 collectives, a space in the third position becomes '1'.
                        // Example: "41 000" becomes "411000", and "40 " becomes "401".
                        if (CompteGenFEC.StartsWith("41") || CompteGenFEC.StartsWith("40"))
                        {
                            if (CompteGenFEC.Length > 2)
                            {
                                if (CompteGenFEC[2] == ' ')
                                {
                                    var sb = new StringBuilder(CompteGenFEC);
                                    sb[2] = '1';
                                    CompteGenFEC = sb.ToString();
                                }
                            }
                        }
                    }

                    compteAuxFEC = cptCode;
                    compteAuxFECLib = cptLib;

                }
                else if (cptCode.StartsWith("8"))
                {
                    // Accounts starting with "8" are moved to COMPTE_ATTENTE followed by a part of
                    // the code cut or zero-padded to fill longueurCompte. Example: with 8 and a
                    // 3-character prefix, the part has 5 characters, so "80123456" gives "80123"
                    // and "801" gives "80100".
                    int longueurAux = longueurCompte - COMPTE_ATTENTE.Length;
                    string partieAux = (cptCode.Length >= longueurAux)
                                       ? cptCode.Substring(0, longueurAux)
                                       : cptCode.PadRight(longueurAux, '0');

                    CompteGenFEC = COMPTE_ATTENTE + partieAux;
                    CompteGenFECLib = "Transfert du compte " + cptCode;

                    compteAuxFEC = string.Empty;
                    compteAuxFECLib = string.Empty;
                }
                else
                {
                    // All other accounts are used as they are, with no auxiliary account.
                    CompteGenFEC = cptCode;
                    CompteGenFECLib = cptLib;

                    compteAuxFEC = string.Empty;
                    compteAuxFECLib = string.Empty;
                }

                //Supprimer les espaces dans le FEC
                CompteGenFEC = CompteGenFEC.Replace(" ", "");
                compteAuxFEC = compteAuxFEC.Replace(" ", "");

                // Nettoyer les libellés pour les saut de ligne
                CompteGenFECLib = TraiterChaineFec(CompteGenFECLib);

                // An empty label after cleaning is replaced by the account code, so the general
                // label is never blank.
                if (string.IsNullOrWhiteSpace(CompteGenFECLib))
                {
                    CompteGenFECLib = CompteGenFEC;
                }

                // The auxiliary label is cleaned and given the code fallback only when an
                // auxiliary account exists. Otherwise both auxiliary fields stay empty.
                if (!string.IsNullOrEmpty(compteAuxFEC))
                {
                    compteAuxFECLib = TraiterChaineFec(compteAuxFECLib);

                    if (string.IsNullOrWhiteSpace(compteAuxFECLib))
                    {
                        compteAuxFECLib = compteAuxFEC;
                    }
                }

                // Affecter les dernières valeurs

                nouvelle.CptCode = CompteGenFEC;
                nouvelle.CptLib = CompteGenFECLib;
                nouvelle.CptCodeAux = compteAuxFEC;
                nouvelle.CptLibAux = compteAuxFECLib;

                // Pièce

                nouvelle.PieceRef = TraiterChaineFec(ligne.PIECE);

                // Lib / Aux Lib

                var ecrLib = TraiterChaineFec(ligne.LIB);

                // A blank entry label falls back to the auxiliary account label, or to the general
                // account label when there is no auxiliary account.
                if (string.IsNullOrWhiteSpace(ecrLib))
                {
                    ecrLib = !string.IsNullOrEmpty(nouvelle.CptLibAux) ? nouvelle.CptLibAux : nouvelle.CptLib;
                }

                nouvelle.EcrLib = ecrLib;

                //Mouvement(Débit / Crédit)
                nouvelle.Debit = ligne.DEB_PIV;
                nouvelle.Credit = ligne.CRE_PIV;

                // The period counts as a full exercise when it starts on or before DOS_DEB_EX0 and
                // ends on or after DOS_FIN_EX0 moved forward one year.
                bool FECSurExerciceComplet = (dateDebut <= GetDossier().DOS_DEB_EX0) && (dateFin >= GetDossier().DOS_FIN_EX0.AddYears(1));

                // Lettrage

                var ecrLet = ligne.LET?.Trim() ?? string.Empty;

                // A letter is exported only if it is non-empty and not partial, and either LETP1
                // is false or the period is a full exercise. In every other case both the letter
                // and its date are empty.
                if (!string.IsNullOrEmpty(ecrLet) && !ligne.LET_PARTIEL && (!ligne.LETP1 || FECSurExerciceComplet))
                {
                    nouvelle.EcrLet = ecrLet;

                    // A stored lettering date is used unless it is DateTime.MinValue or
                    // dateMinAccess. Otherwise, for a line without LETP1, the latest validation
                    // date among the fully lettered lines sharing this letter is fetched from the
                    // matching current or history tables.
                    if (ligne.DATE_LET != DateTime.MinValue && ligne.DATE_LET != dateMinAccess)
                    {
                        nouvelle.LetDate = ligne.DATE_LET.ToString("yyyyMMdd");
                    }
                    else if (!ligne.LETP1)
                    {
                        string table = historique ? "HISTO_LIGNE_ECRITURE INNER JOIN HISTO_ECRITURE ON HISTO_LIGNE_ECRITURE.HE_CODE = HISTO_ECRITURE.HE_CODE" : "LIGNE_ECRITURE INNER JOIN ECRITURE ON LIGNE_ECRITURE.ECR_CODE = ECRITURE.ECR_CODE";
                        string maxLetDate = historique ? "HE_DATE_VAL" : "ECR_DATE_VAL";
                        string maxLetDateXLet = historique ? "HLE_LET" : "LE_LET";
                        string maxLetDateXLetPartiel = historique ? "HLE_LET_PARTIEL" : "LE_LET_PARTIEL";
                        string sql = "SELECT MAX(" + maxLetDate + ") FROM " + table + " WHERE (" + maxLetDateXLet + " = '" + ecrLet.Replace("'", "''") + "') AND (" + maxLetDateXLetPartiel + " = FALSE)";
                        object scalar = _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), string.Empty, sql);
                        // Any result that is not a DateTime other than MinValue leaves the
                        // lettering date empty. This query runs once per qualifying line.
                        if (scalar is DateTime dt && dt != DateTime.MinValue)
                        {
                            nouvelle.LetDate = dt.ToString("yyyyMMdd");
                        }
                        else
                        {
                            nouvelle.LetDate = string.Empty;
                        }
                    }
                    else
                    {
                        // LETP1 lines kept because the period is a full exercise get no lettering
                        // date when none is stored.
                        nouvelle.LetDate = string.Empty;
                    }
                }
                else
                {
                    nouvelle.EcrLet = string.Empty;
                    nouvelle.LetDate = string.Empty;
                }
                // Date validation

                if (isProvisoire)
                {
                    nouvelle.DateValide = string.Empty;
                }
                else
                {
                    if (!historique)
                    {
                        bool hasValidDate = ligne.DATEVAL != DateTime.MinValue && ligne.DATEVAL != dateMinAccess;
                        nouvelle.DateValide = hasValidDate ? ligne.DATEVAL.ToString("yyyyMMdd") : string.Empty;
                    }
                    else
                    {
                        nouvelle.DateValide = ligne.DATEVAL != DateTime.MinValue && ligne.DATEVAL != dateMinAccess
                                               ? ligne.DATEVAL.ToString("yyyyMMdd")
                                               : dateFin.ToString("yyyyMMdd");
                    }
                }

                if (multiDevise)
                {
                    // The original-currency amount comes from the side whose pivot amount is
                    // non-zero, with debit checked first. If both are zero, the amount is 0.
                    if (ligne.DEB_PIV != 0.0)
                        nouvelle.MontantDevise = ligne.DEB_ORG;
                    else if (ligne.CRE_PIV != 0.0)
                        nouvelle.MontantDevise = ligne.CRE_ORG;
                    else
                        nouvelle.MontantDevise = 0.0;

                    // The ISO code comes from the parity matching MON when it has a non-empty ISO
                    // value. Otherwise "E" maps to "EUR" and any other value is trimmed, with null
                    // giving an empty string.
                    if (pariteRapide != null && pariteRapide.TryGetValue(ligne.MON, out var data) && !string.IsNullOrEmpty(data.PARITES_ISO))
                    {
                        nouvelle.ISODevise = data.PARITES_ISO.Trim();
                    }
                    else
                    {
                        nouvelle.ISODevise = ligne.MON == "E" ? "EUR" : ligne.MON?.Trim() ?? string.Empty;
                    }
                }
                else
                {
                    nouvelle.MontantDevise = 0.0;
                    nouvelle.ISODevise = string.Empty;
                }
                // Output keeps the input order, with exactly one Fec per input row.
                resultat.Add(nouvelle);
            }
            return resultat;
        }
    }
}
