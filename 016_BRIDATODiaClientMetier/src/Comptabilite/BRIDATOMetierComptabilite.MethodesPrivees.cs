/*
 * Reads and writes the accounting database through the shared `_wscompta` client, or through a web
 * service passed by the caller, for journals, accounts, balances, cycles, function access rights,
 * quantities and lettering codes. Writers build SQL text by concatenation. Each string value goes
 * through EchapperSql so its quote delimiter is doubled, and decimals go through DecimalToString
 * so they use invariant formatting. Balance updates and lettering increments are also forwarded to
 * an iCompte synchronisation object when one is available. Function lists are loaded lazily into
 * instance fields on the first call and reused after that. IncDernierLettrage chains
 * DernierLettrage and LettrageSuivant, then writes the new code back.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
using BRIDATO.DiaClient.Metier.ComptabilitePublie;
using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Text;


namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        #region PARTIELS DE LA CLASSE

        #region Méthodes privées
        /// <summary>
        /// Loads every AUTRE_COMPTE_HT row whose owning account has the given category, then groups
        /// the rows by owning account code. Each group is sorted by ACH_ORDRE, then by
        /// ACH_CPT_CODE. For example, rows (401A, order 2, X) and (401A, order 1, Y) give the key
        /// 401A mapped to [Y, X].
        /// </summary>
        private Dictionary<string, List<AutreCompteHT>> RecupererComptesHTAssocies(char categorie)
        {
            List<AutreCompteHT> lignesHT = new List<AutreCompteHT>();

            string requeteCompte = $@"
                SELECT
                    ACH.CPT_CODE,
                    ACH.ACH_CPT_CODE,
                    ACH.ACH_FREQUENCE,
                    ACH.ACH_ORDRE
                FROM AUTRE_COMPTE_HT AS ACH
                INNER JOIN COMPTE AS CPT
                    ON CPT.CPT_CODE = ACH.CPT_CODE
                WHERE CPT.CPT_CATEG = '{categorie}'";

            _wscompta.Selects(_wscompta.NomBaseCompta(), "AUTRE_COMPTE_HT", requeteCompte, lignesHT);

            // Rows with a blank CPT_CODE are dropped before grouping, so they never become a
            // dictionary key. Because grouping makes the keys unique, ToDictionary cannot hit a
            // duplicate key.
            return lignesHT
            .Where(x => !string.IsNullOrWhiteSpace(x.CPT_CODE))
            .GroupBy(x => x.CPT_CODE)
            .ToDictionary(
                groupe => groupe.Key,
                groupe => groupe.OrderBy(x => x.ACH_ORDRE).ThenBy(x => x.ACH_CPT_CODE).ToList()
);

        }

        /// <summary>
        /// Builds the multi-HT settings of one account from the map returned by
        /// RecupererComptesHTAssocies. When the account has no entry, ComptesAssocies stays an
        /// empty list rather than null. A null CPT_CODE is looked up as an empty key.
        /// </summary>
        private static APIParametrageMultiHT ConstruireParametrageMultiHT(CompteComptable compteComptable, Dictionary<string, List<AutreCompteHT>> comptesHTParCompte)
        {
            List<APICompteHTAssocie> comptesHT = new List<APICompteHTAssocie>();

            if (comptesHTParCompte.TryGetValue(compteComptable.CPT_CODE ?? "", out List<AutreCompteHT> comptesHTAssocies))
            {
                // Order is exposed only for accounts flagged CPT_HT_AUTO; for the others it is
                // null, although the list keeps the sort order from the query.
                comptesHT = comptesHTAssocies.Select(compteHT => new APICompteHTAssocie
                {
                    Code = compteHT.ACH_CPT_CODE,
                    Frequence = compteHT.ACH_FREQUENCE,
                    Ordre = compteComptable.CPT_HT_AUTO ? compteHT.ACH_ORDRE : (int?)null
                }).ToList();
            }

            // A null CPT_COMPTE_REF becomes an empty string, so ComptePrincipal is never null.
            APIParametrageMultiHT parametrageMultiHT = new APIParametrageMultiHT
            {
                Automatique = compteComptable.CPT_HT_AUTO,
                ComptePrincipal = compteComptable.CPT_COMPTE_REF ?? string.Empty,
                ComptesAssocies = comptesHT
            };

            return parametrageMultiHT;
        }

        /// <summary>
        /// Met à jour le dernier numéro de pièce pour en comptabilité.
        /// </summary>
        /// <param name="codeJournal"></param>
        /// <param name="piece"></param>
        private void MajPieceJournal(string codeJournal, string piece, BRIDATOWebServiceCompta webService = null)
        {
            // A null or empty piece writes nothing, so the journal keeps its previous last piece
            // number.
            if (!string.IsNullOrEmpty(piece))
            {
                // Both branches take the database name from `_wscompta`; only the object that runs
                // the update changes.
                if (webService == null)
                {
                    _wscompta.Update(_wscompta.NomBaseCompta(), "JOURNAL", "UPDATE JOURNAL SET JNL_DER_PIECE = '" + EchapperSql(piece) + "' WHERE JNL_CODE = '" + EchapperSql(codeJournal) + "'");
                }
                else
                {
                    webService.Update(_wscompta.NomBaseCompta(), "JOURNAL", "UPDATE JOURNAL SET JNL_DER_PIECE = '" + EchapperSql(piece) + "' WHERE JNL_CODE = '" + EchapperSql(codeJournal) + "'");
                }
            }
        }

        /// <summary>
        /// Met à jour la date d'écriture de la dernière fois qu'une saisie a été saisi.
        /// </summary>
        /// <param name="codeJournal"></param>
        /// <param name="mois"></param>
        /// <param name="annee"></param>
        private void MajDateDerniereSaisieJournal(string codeJournal, int mois, int annee, BRIDATOWebServiceCompta webService = null)
        {
            // Any exception, including the one from an out-of-range month given to the DateTime
            // constructor or a failing GetJournal, ends the method with no update and no error
            // reported to the caller.
            try
            {
                int anneeSauvegardee = GetJournal(codeJournal).JNL_DER_ANNEE;
                int moisSauvegarde = GetJournal(codeJournal).JNL_DER_MOIS;
                // The stored period only moves forward. It is written when nothing is stored yet
                // (month or year is zero) or when the new month is strictly later. For example,
                // with month 3 of year N stored, month 2 of year N is ignored and month 1 of year
                // N+1 is written.
                if (moisSauvegarde == 0 || anneeSauvegardee == 0 || new DateTime(annee, mois, 1) > new DateTime(anneeSauvegardee, moisSauvegarde, 1))
                {
                    if (webService == null)
                    {
                        // Month and year are integers, so they are concatenated into the SQL
                        // without quotes.
                        _wscompta.Update(_wscompta.NomBaseCompta(), "JOURNAL", "UPDATE JOURNAL SET JNL_DER_MOIS = " + mois + ", JNL_DER_ANNEE = " + annee + " WHERE JNL_CODE = '" + EchapperSql(codeJournal) + "'");
                    }
                    else
                    {
                        webService.Update(_wscompta.NomBaseCompta(), "JOURNAL", "UPDATE JOURNAL SET JNL_DER_MOIS = " + mois + ", JNL_DER_ANNEE = " + annee + " WHERE JNL_CODE = '" + EchapperSql(codeJournal) + "'");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Active un compte comptable de la comptabilité.
        /// </summary>
        /// <param name="nomCompte"></param>
        private void ActiverCompte(string nomCompte, BRIDATOWebServiceCompta webService = null)
        {
            // The chosen service runs both the existence check and the update, and it also
            // supplies the database name.
            BRIDATOWebServiceCompta webServiceCompta = webService is null ? _wscompta : webService;

            // An account that does not exist is left alone, without any error.
            if (CompteExiste(nomCompte, webServiceCompta))
            {
                webServiceCompta.Update(webServiceCompta.NomBaseCompta(), "COMPTE", "UPDATE COMPTE SET CPT_ACT = 'O' WHERE CPT_CODE = '" + EchapperSql(nomCompte) + "'");
            }
        }

        /// <summary>
        /// Met à jour une balance de la comptabilité.
        /// </summary>
        /// <param name="nomCompte"></param>
        /// <param name="credit"></param>
        /// <param name="debit"></param>
        private void MajBalance(string nomCompte, decimal credit, decimal debit, BRIDATOWebServiceCompta webService, BRIDATOSynchronisationICompte iCompte, bool exerciceNp1 = false)
        {
            // An empty CPT_CODE on the fetched balance means no row exists yet. In that case a new
            // row is inserted; otherwise the amounts are added onto the existing row.
            if (string.IsNullOrEmpty(GetBalance(nomCompte, webService).CPT_CODE))
            {
                Balance balance = new Balance
                {
                    CPT_CODE = nomCompte
                };
                // Categories C and F are copied from the account; any other value, including null,
                // is stored as G.
                if (GetCompte(nomCompte, webService).CPT_CATEG == "C")
                {
                    balance.CPT_CATEG = "C";
                }
                else if (GetCompte(nomCompte, webService).CPT_CATEG == "F")
                {
                    balance.CPT_CATEG = "F";
                }
                else
                {
                    balance.CPT_CATEG = "G";
                }
                // exerciceNp1 selects the next-year columns instead of the current-year ones. The
                // plain and _REV columns both start from the same amounts.
                if (exerciceNp1)
                {
                    balance.BAL_CRE_NP1 = credit;
                    balance.BAL_DEB_NP1 = debit;
                    balance.BAL_CRE_NP1_REV = credit;
                    balance.BAL_DEB_NP1_REV = debit;
                }
                else
                {
                    balance.BAL_CRE_N = credit;
                    balance.BAL_DEB_N = debit;
                    balance.BAL_CRE_N_REV = credit;
                    balance.BAL_DEB_N_REV = debit;
                }
                (webService ?? _wscompta).Insert(_wscompta.NomBaseCompta(), "BALANCE", balance);

                // A new row is synchronised only through the iCompte argument; unlike the update
                // branch, there is no fallback to `_icompte`.
                if (iCompte != null)
                    iCompte.synchronisationBalanceICompte(balance);
            }
            else
            {
                StringBuilder req = new StringBuilder();
                req.AppendLine("UPDATE BALANCE SET");
                // The balance is re-read, and credit and debit are added to both the plain and the
                // _REV totals. The revision flag is reset to "N" and the matching COL_CODE_REV
                // field is cleared. For example, BAL_CRE_N 100 plus a credit of 25 writes 125.
                Balance balance = GetBalance(nomCompte, webService);
                if (exerciceNp1)
                {
                    balance.BAL_REV_NP1 = "N";
                    balance.BAL_CRE_NP1 = balance.BAL_CRE_NP1 + credit;
                    balance.BAL_DEB_NP1 = balance.BAL_DEB_NP1 + debit;
                    balance.BAL_CRE_NP1_REV = balance.BAL_CRE_NP1_REV + credit;
                    balance.BAL_DEB_NP1_REV = balance.BAL_DEB_NP1_REV + debit;
                    balance.COL_CODE_REV_NP1 = string.Empty;
                    // Only the columns of the chosen year enter the SET list. The last assignment
                    // has no trailing comma, so the WHERE clause can follow.
                    req.Append("BAL_REV_NP1 = '").Append(balance.BAL_REV_NP1).AppendLine("',");
                    req.Append("BAL_CRE_NP1 = ").Append(DecimalToString(balance.BAL_CRE_NP1)).AppendLine(",");
                    req.Append("BAL_DEB_NP1 = ").Append(DecimalToString(balance.BAL_DEB_NP1)).AppendLine(",");
                    req.Append("BAL_CRE_NP1_REV = ").Append(DecimalToString(balance.BAL_CRE_NP1_REV)).AppendLine(",");
                    req.Append("BAL_DEB_NP1_REV = ").Append(DecimalToString(balance.BAL_DEB_NP1_REV)).AppendLine(",");
                    req.Append("COL_CODE_REV_NP1 = '").Append(balance.COL_CODE_REV_NP1).AppendLine("'");
                }
                else
                {
                    balance.BAL_REV = "N";
                    balance.BAL_CRE_N = balance.BAL_CRE_N + credit;
                    balance.BAL_DEB_N = balance.BAL_DEB_N + debit;
                    balance.BAL_CRE_N_REV = balance.BAL_CRE_N_REV + credit;
                    balance.BAL_DEB_N_REV = balance.BAL_DEB_N_REV + debit;
                    balance.COL_CODE_REV = string.Empty;
                    req.Append("BAL_REV = '").Append(balance.BAL_REV).AppendLine("',");
                    req.Append("BAL_CRE_N = ").Append(DecimalToString(balance.BAL_CRE_N)).AppendLine(",");
                    req.Append("BAL_DEB_N = ").Append(DecimalToString(balance.BAL_DEB_N)).AppendLine(",");
                    req.Append("BAL_CRE_N_REV = ").Append(DecimalToString(balance.BAL_CRE_N_REV)).AppendLine(",");
                    req.Append("BAL_DEB_N_REV = ").Append(DecimalToString(balance.BAL_DEB_N_REV)).AppendLine(",");
                    req.Append("COL_CODE_REV = '").Append(balance.COL_CODE_REV).AppendLine("'");
                }
                req.Append("WHERE CPT_CODE = '").Append(EchapperSql(balance.CPT_CODE)).Append("'");
                if (webService == null)
                {
                    _wscompta.Update(_wscompta.NomBaseCompta(), "BALANCE", req.ToString());
                }
                else
                {
                    webService.Update(_wscompta.NomBaseCompta(), "BALANCE", req.ToString());
                }

                // The same SQL text is replayed to iCompte, preferring the object passed in, else
                // the shared `_icompte` when it is not null.
                if (iCompte == null)
                    _icompte?.SynchronistationICompteParRequete(req.ToString());
                else
                    iCompte.SynchronistationICompteParRequete(req.ToString());
            }
        }

        /// <summary>
        /// The "G" format with the invariant culture always uses a point as decimal separator, for
        /// example 1234.5m gives "1234.5", so the SQL literal does not depend on the current
        /// culture.
        /// </summary>
        private string DecimalToString(decimal valeur)
        {
            return valeur.ToString("G", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Double le délimiteur de chaîne d'une valeur insérée dans une requête.
        /// </summary>
        /// <param name="valeur"></param>
        /// <param name="delimiteur"></param>
        /// <returns>La valeur échappée.</returns>
        private static string EchapperSql(string valeur, char delimiteur = '\'')
        {
            // A null value returns null. With the default delimiter, l'an becomes l''an; with '"',
            // every double quote is doubled instead.
            return valeur?.Replace(delimiteur.ToString(), new string(delimiteur, 2));
        }

        #endregion

        #region méthodes privées

        /// <summary>
        /// Permet de récupérer la racine cycle d'un compte comptable.
        /// </summary>
        /// <param name="codeCompte">Représente le compte comptable dont on veut récupérer la racine cycle.</param>
        /// <returns>Une string.</returns>
        /// <exception cref="Exception">Déclenche une erreur si la racine cycle n'a pas pu être trouvée.</exception>
        public string TrouverRacineCycle(string codeCompte)
        {
            // The RACINE_CYCLE table is reloaded into the racinesCycles field on every call, from
            // the fixed database C_COMPTA rather than from NomBaseCompta.
            try
            {
                StringBuilder requeteJet = new StringBuilder();
                requeteJet.AppendLine("SELECT * FROM RACINE_CYCLE");
                racinesCycles = new List<RacineCycle>();
                _wscompta.Selects("C_COMPTA", "RACINE_CYCLE", requeteJet.ToString(), racinesCycles);
                string cycleMisEnMemoire = "";
                string cycleCode = "";

                foreach (RacineCycle racineCycle in racinesCycles)
                {
                    if (codeCompte.StartsWith(racineCycle.RC_RACINE))
                    {
                        // The longest root that prefixes the account code wins. For example, roots
                        // 40 (cycle A) and 401 (cycle B) give cycle B for code 4010001. On equal
                        // lengths the first root read is kept, because the comparison is strict.
                        if (cycleMisEnMemoire == "" || racineCycle.RC_RACINE.Length > cycleMisEnMemoire.Length)
                        {
                            cycleMisEnMemoire = racineCycle.RC_RACINE;
                            cycleCode = racineCycle.CYC_CODE;
                        }
                    }
                }

                // When no root matches, the method falls back to the CYCLE row flagged CYC_AUTRES.
                // If there is none, it returns an empty string.
                if (cycleCode == "")
                {
                    Cycle cycle = new Cycle();
                    requeteJet.Clear();
                    requeteJet.AppendLine("SELECT * FROM CYCLE WHERE CYC_AUTRES = true");
                    _wscompta.Select("C_COMPTA", "CYCLE", requeteJet.ToString(), cycle);
                    if (!string.IsNullOrEmpty(cycle.CYC_CODE))
                    {
                        cycleCode = cycle.CYC_CODE;
                    }
                }
                return cycleCode;
            }
            catch (Exception e)
            {
                // Every failure is rethrown as a plain Exception carrying the account code and the
                // original message; the original exception is not attached as inner exception.
                throw new Exception("Impossible de trouver la racine du cycle du compte " + codeCompte + " : " + e.Message);
            }
        }

        /// <summary>
        /// Permet de contrôler l'accès à une fonction production dans iCompta.
        /// </summary>
        /// <param name="codeFonction"></param>
        /// <returns>Un bool.</returns>
        public bool VerifierAccesFonctionICompta(string codeFonction)
        {
            try
            {
                // The list is loaded once per instance while the field is null, so later calls
                // reuse it without querying FONCTION_ICOMPTA again. The match on Code is an exact,
                // case-sensitive comparison.
                if (fonctionsICompta == null)
                {
                    fonctionsICompta = new List<FonctionProduction>();
                    StringBuilder reqJet = new StringBuilder();
                    reqJet.AppendLine("SELECT FONC_CODE AS Code, FONC_LIB AS Libelle");
                    reqJet.AppendLine("FROM FONCTION_ICOMPTA");
                    _wscompta.Selects(_wscompta.NomBaseCompta(), "FONCTION_ICOMPTA", reqJet.ToString(), fonctionsICompta);
                }

                return fonctionsICompta.Exists(T => T.Code == codeFonction);
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de récupérer les fonctions iCompta : " + e.Message);
            }
        }

        /// <summary>
        /// Permet de contrôler l'accès à une fonction production dans Compta.
        /// </summary>
        /// <param name="codeFonction"></param>
        /// <returns>Un bool.</returns>
        public bool VerifierAccesFonctionCompta(string codeFonction, bool veriferSecuriteFonction = false)
        {
            try
            {
                // The three lists come from C_COMMUN and are cached in instance fields. The
                // security list is loaded only on the first call that asks for the security check.
                if (_fonctionDesactiver == null)
                {
                    _fonctionDesactiver = new List<FonctionDesactiverProduction>();
                    _wscompta.Selects("C_COMMUN", "FONCTION_DESACTIVER", "SELECT FONC_CODE As Code FROM FONCTION_DESACTIVER", _fonctionDesactiver);
                }

                if (_fonctionsCompta == null)
                {
                    _fonctionsCompta = new List<FonctionProduction>();
                    _wscompta.Selects("C_COMMUN", "FONCTION", "SELECT FONC_CODE AS Code, FONC_LIB AS Libelle FROM FONCTION", _fonctionsCompta);
                }


                if (veriferSecuriteFonction == true && _fonctionSecurite == null)
                {
                    _fonctionSecurite = new List<FonctionSecuriteProduction>();
                    _wscompta.Selects("C_COMMUN", "SECURITE_FONCTION", "SELECT FONC_CODE, SECU_CODE FROM SECURITE_FONCTION", _fonctionSecurite);
                }

                // Without the security check the rights default to true. With it, they pass when
                // the current collaborator's security code has a row for this function, equals
                // DC_NON_DIA or ADMI, or is null or empty.
                bool droitsSecuriteCompta = true;
                if (veriferSecuriteFonction == true)
                {
                    string secuEnCours = _cnxDia.collabEnCours.sSecuCompta;
                    droitsSecuriteCompta = _fonctionSecurite.Any(T => T.SECU_CODE == secuEnCours && T.FONC_CODE == codeFonction) || 
                                           secuEnCours == "DC_NON_DIA" || secuEnCours == "ADMI"  || string.IsNullOrEmpty(secuEnCours);
                }
                // Access is granted only when the function is not disabled, exists in FONCTION,
                // and passes the security rule.
                return !_fonctionDesactiver.Exists(T => T.Code == codeFonction) && _fonctionsCompta.Exists(T => T.Code == codeFonction) && droitsSecuriteCompta;
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de récupérer les fonctions Compta : " + e.Message);
            }
        }

        /// <summary>
        /// Permet de récupérer les quantités.
        /// </summary>
        /// <returns>Une liste de quantités.</returns>
        public List<Quantite> GetQuantites()
        {
            try
            {
                // When quantities are turned off in the settings, an empty list is returned
                // without querying UNITE.
                if (QuantiteActive() == false) { return new List<Quantite>(); }
                List<Quantite> quantites = new List<Quantite>();
                _wscompta.Selects(_wscompta.NomBaseCompta(), "UNITE", "SELECT * FROM UNITE", quantites);
                return quantites;
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de récupérer les quantités : " + e.Message);
            }
        }

        /// <summary>
        /// Permet de voir si les quantités sont active dans les paramêtrage de Compta.
        /// </summary>
        /// <returns>Un bool.</returns>
        public bool QuantiteActive()
        {
            // The setting is read through GetParametreCompta on each call.
            return GetParametreCompta().PAR_QTE;
        }

        /// <summary>
        /// Permet de contrôler l'existence d'une lignes dans la table unite du compte.
        /// </summary>
        /// <param name="cptCode"></param>
        /// <param name="uniteCode"></param>
        /// <returns>Un bool.</returns>
        public bool VerifierExistenceUniteCompte(string cptCode, string uniteCode)
        {
            if (_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "UNITE_COMPTE", "SELECT COUNT(*) FROM UNITE_COMPTE WHERE CPT_CODE = '" + EchapperSql(cptCode) + "' AND UN_CODE = '" + EchapperSql(uniteCode) + "'") > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ajoute une erreur à la liste si elle n'est pas nulle.
        /// </summary>
        /// <param name="erreurs"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        private static void AjouterErreur(List<ErreurLettrage> erreurs, BRIDATOEnumErreursLettrage code, string message)
        { 
            // A null list is ignored, so callers that do not collect errors can pass null.
            erreurs?.Add(new ErreurLettrage(code, message));
        }

        /// <summary>
        /// Renvoie le lettrage suivant
        /// </summary>
        /// <param name="Lettre"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public string LettrageSuivant(string Lettre)
        {
            // Codes run A to Z, then AA to ZZ, and so on up to ZZZZ, which wraps back to A. Null
            // counts as empty and gives A. More than four characters throws.
            if (Lettre == null)
            { 
                Lettre = string.Empty;
            }
            int len = Lettre.Length;

            if (len < 0 || len > 4)
            {
                throw new Exception("Le numéro de lettrage doit avoir entre 0 et 4 caractères !");
            }

            // Cas vide -> début
            if (len == 0)
                return "A";

            // The input is upper-cased first, so the result is always upper case: "ab" gives "AC".
            string upper = Lettre.ToUpperInvariant();

            // Cas particulier ZZZZ suivant de A
            if (upper == "ZZZZ")
                return "A";

            // Incrément classique
            int pos = upper.Length - 1;

            // When the last character is not Z, only that character is incremented by its
            // character code, for example AB gives AC.
            if (upper[pos] != 'Z')
            {
                char[] chars = upper.ToCharArray();
                chars[pos]++;
                return new string(chars);
            }

            // Incrément avec report
            if (upper == "Z") return "AA";
            if (upper == "ZZ") return "AAA";
            if (upper == "ZZZ") return "AAAA";

            // Otherwise the trailing Zs become A and the character just before them is
            // incremented, for example AZZ gives BAA. Because the all-Z cases returned above, pos
            // is still at least 0 here.
            char[] array = upper.ToCharArray();
            while (pos >= 0 && array[pos] == 'Z')
            {
                array[pos] = 'A';
                pos--;
            }

            if (pos >= 0)
                array[pos]++;

            return new string(array);
        }

        /// <summary>
        /// Renvoie le dernier numéro de lettrage pour le compte 'xxx'.
        /// </summary>
        /// <param name="cptCode"></param>
        /// <returns>Un string.</returns>
        private string DernierLettrage(string cptCode)
        {
            // The literal is written in double quotes, so EchapperSql doubles '"' in the account
            // code.
            string requeteDernierlettrageUsage = "SELECT CPT_DER_LET FROM COMPTE WHERE CPT_CODE = \"" + EchapperSql(cptCode, '"') + "\"";
            return _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "COMPTE", requeteDernierlettrageUsage);
        }

        /// <summary>
        /// Incrémente le lettrage du compte.
        /// </summary>
        /// <param name="cptCode"></param>
        /// <returns>Le lettrage.</returns>
        private string IncDernierLettrage(string cptCode)
        {
            //récupération du numéro de lettrage courant
            string lettrageSuivant = LettrageSuivant(DernierLettrage(cptCode));
            // Writes the new code and resets CPT_NIV_REL to 0 in the same update. The database
            // value is written before iCompte is notified.
            string reqMajLettrage = "UPDATE COMPTE SET " +
                "CPT_DER_LET = \"" + lettrageSuivant + "\", " +
                "CPT_NIV_REL = 0 " +
                "WHERE CPT_CODE = \"" + EchapperSql(cptCode, '"') + "\"";
            _wscompta.Update(_wscompta.NomBaseCompta(), "COMPTE", reqMajLettrage);
            // iCompte is notified only when the shared `_icompte` is set.
            _icompte?.SynchronisationMajDernierLettrageICompte(cptCode, lettrageSuivant);

            return lettrageSuivant;
        }

        /// <summary>
        /// Permet de savoir la date de lettrage en fonction du contrôle de date dans compta et de la date du jour.
        /// </summary>
        /// <param name="dict"></param>
        /// <returns>Une date.</returns>
        public DateTime DateLettrage(Dictionary<int, DateTime> dict)
        {
            // The day check is skipped only when PAR_CONTR_DATE equals "J". In that case today is
            // returned as long as it is no later than one year and one day after DOS_FIN_EX0.
            bool controlerJour = !GetParametreCompta().PAR_CONTR_DATE.Equals("J");
            DateTime dateDuJour = DateTime.Today;
            if (!controlerJour && dateDuJour <= GetDossier().DOS_FIN_EX0.AddYears(1).AddDays(1))
            {
                return dateDuJour;
            }
            // Otherwise the latest date in the dictionary is returned. Today is used when the
            // dictionary is null or empty, or when every value is DateTime.MinValue. For example,
            // values d1 and a later d2 give d2.
            if (dict == null || dict.Count == 0)
            {
                return dateDuJour;
            }
            DateTime dateMax = DateTime.MinValue;
            foreach (KeyValuePair<int, DateTime> kvp in dict)
            {
                if (kvp.Value > dateMax)
                {
                    dateMax = kvp.Value;
                }
            }

            if (dateMax != DateTime.MinValue)
            {
                return dateMax;
            }

            return dateDuJour;
        }

        /// <summary>
        /// Remplace la clause where du jet pour supprimer l'uniquité de LE_CODE grâce à un remplacement de mots.
        /// </summary>
        /// <param name="whereJet"></param>
        /// <returns></returns>
        private static string RemplacerPourBaseiCompte(string whereJet)
        {
            // A plain substring replacement, so every occurrence of LE_CODE is rewritten,
            // including inside longer column names that contain it.
            return whereJet.Replace("LE_CODE", "LE_CODE_MDB");
        }
        #endregion
        #endregion
    }
}
