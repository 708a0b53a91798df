/*
 * Records lettering codes on the accounting ledger lines of one account, links due dates to
 * entries, reads analytic and account settings, and loads one entry with its lines. LettrerLignes
 * and LettrerLignesPartiel check their input, pick a code and hand the lines to MAJLignes.
 * MAJLignes batches the line codes into WHERE clauses, runs UPDATE queries through _wscompta, and
 * repeats each change on the _icompte side when that object is present. Partial lettering can turn
 * itself into full lettering once the lines sharing the code balance to zero. The analytic helpers
 * keep the last split key and its lines in fields and reuse them while the requested code stays
 * the same.
 */
#region Using Directives

using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;

#region ACDLIb


#endregion

using BRIDATO.SQL;

#region Systeme

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
using BRIDATO.DiaClient.Metier.ComptabilitePublie;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;

#endregion

#endregion Using Directives

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    /// <summary>
    /// Objet métier permettant la gestion des éléments de comptabilité
    /// </summary>
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        #region Lettrage

        /// <summary>
        /// Double les guillemets d'une valeur insérée dans une requête.
        /// </summary>
        private static string EchapperSql(string valeur)
        {
            // A null value stays null. Example: ab"c becomes ab""c, so the value can sit between
            // double quotes in the SQL text built below.
            return valeur?.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Met a jour les lignes d'écritures avec le lettrage.
        /// </summary>
        /// <param name="lignesALettrer">Les lignes à lettré.</param>
        /// <param name="codeLet">Le code du lettre à appliquer.</param>
        /// <param name="erreurs">Liste pour remonter les erreurs.</param>
        private void MAJLignes(Dictionary<int, DateTime> lignesALettrer, string codeLet, string cptCode, List<ErreurLettrage> erreurs, bool partiel = false)
        {
            // With no lines there is nothing to update, and no error is added.
            if (lignesALettrer == null || lignesALettrer.Count == 0) return;

            DateTime finExN = GetDossier().DOS_FIN_EX0;

            // Set when at least one line is dated after DOS_FIN_EX0 of the dossier. This flag
            // becomes LE_LETP1 in a full lettering, and it drives the extra N+1 update in a
            // partial one.
            bool LettrageN1 = lignesALettrer.Any(l => l.Value > finExN);

            // Only a full lettering writes a lettering date. The value returned by DateLettrage is
            // split into year, month and day for DATESERIAL.
            DateTime minDate = partiel ? DateTime.MinValue : DateLettrage(lignesALettrer);
            int year = minDate.Year, month = minDate.Month, day = minDate.Day;

            // The code and the account are escaped once here, because they are put in double
            // quotes in every query below.
            string codeLetSql = EchapperSql(codeLet);
            string cptCodeSql = EchapperSql(cptCode);

            int count = 0;
            string whereClause = string.Empty;
            List<string> conditions = new List<string>();

            // Groups the line codes into OR clauses of 50 codes each, so that no single UPDATE
            // carries an unbounded condition. Example: 120 lines give three conditions holding 50,
            // 50 and 20 codes. The check after the loop keeps the last group when the count is not
            // a multiple of 50.
            foreach (var ligne in lignesALettrer)
            {
                whereClause += string.IsNullOrEmpty(whereClause) ? $"(LE_CODE = {ligne.Key})" : $" OR (LE_CODE = {ligne.Key})";
                count++;
                if (count % 50 == 0)
                {
                    conditions.Add(whereClause);
                    whereClause = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(whereClause))
            {
                conditions.Add(whereClause);
            }

            if (!partiel)
            {
                // A full lettering clears the partial flag, stamps the date and sets the N+1 flag,
                // all in one SET applied to each batch.
                var updateSet = $"LE_LET = \"{codeLetSql}\", " +
                             $"LE_LET_PARTIEL = FALSE, " +
                             $"LE_DATE_LET = DATESERIAL({year}, {month}, {day}), " +
                             $"LE_LETP1 = {(LettrageN1 ? "TRUE" : "FALSE")}";

                foreach (var condition in conditions)
                {
                    // Each batch has its own try, so a failed batch adds a MajLignesDossier error
                    // and the following batches still run. Within a batch, the _icompte sync runs
                    // only if the ledger update did not throw.
                    try
                    {
                        var query = $"UPDATE LIGNE_ECRITURE SET {updateSet} WHERE {condition}";

                        _wscompta.Update(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", query);
                        // The same batch condition is passed on to the _icompte side after
                        // RemplacerPourBaseiCompte has rewritten it. When _icompte is null, only
                        // the accounting base is changed.
                        var cnd = RemplacerPourBaseiCompte(condition);
                        _icompte?.SynchronisationLettrageICompte(cnd, codeLet, year, month, day, LettrageN1);
                    }
                    catch
                    {
                        AjouterErreur(erreurs, BRIDATOEnumErreursLettrage.MajLignesDossier, 
                                      "Une erreur est survenue lors de l’enregistrement du lettrage dans le dossier comptable.");
                    }
                }
            }
            else
            {
                // A partial lettering only sets the code and LE_LET_PARTIEL. There is no try
                // around these batches, so a failure ends MAJLignes and reaches the catch of
                // LettrerLignesPartiel.
                var updateSet = $"LE_LET = \"{codeLetSql}\", " +
                             $"LE_LET_PARTIEL = TRUE";

                foreach (var condition in conditions)
                {
                    var query = $"UPDATE LIGNE_ECRITURE SET {updateSet} WHERE {condition}";

                    _wscompta.Update(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", query);
                    var cnd = RemplacerPourBaseiCompte(condition);
                    _icompte?.SynchronisationLettragePartielICompte(cnd, codeLet, false);
                }

                // When any selected line falls after the end of the year, LE_LETP1 is set on every
                // line of the account that carries this code, including lines lettered earlier
                // with the same code.
                if (LettrageN1 && !string.IsNullOrEmpty(cptCode))
                {
                    try
                    {
                        var queryN1 = "UPDATE LIGNE_ECRITURE SET LE_LETP1 = TRUE " +
                                    $"WHERE (CPT_CODE = \"{cptCodeSql}\") AND (LE_LET = \"{codeLetSql}\")";
                        _wscompta.Update(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", queryN1);
                    }
                    catch (Exception)
                    {
                        AjouterErreur(erreurs, BRIDATOEnumErreursLettrage.MajLETP1Dossier,
                                      "Impossible d’indiquer que le lettrage est sur N+1.");
                    }
                    // The _icompte sync for N+1 runs after the try, so it still takes place when
                    // the ledger update has failed and recorded MajLETP1Dossier.
                    var cndN1 = $"CPT_CODE = \"{cptCodeSql}\" AND LE_LET = \"{codeLetSql}\"";

                    _icompte?.SynchronisationLettragePartielICompte(cndN1, codeLet, true);
                }

                // Rechecks the whole group of partially lettered lines with this code on this
                // account, not only the lines passed in.
                var whereClausePartiel = $"(CPT_CODE = \"{cptCodeSql}\") AND (LE_LET = \"{codeLetSql}\") AND (LE_LET_PARTIEL = TRUE)";
                var queryCount = $"SELECT COUNT(*) FROM LIGNE_ECRITURE WHERE {whereClausePartiel}";
                int nbLignes = _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", queryCount);

                var querySum = $"SELECT SUM(LE_DEB_PIV - LE_CRE_PIV) FROM LIGNE_ECRITURE WHERE {whereClausePartiel}";
                // The balance is debit minus credit in the pivot currency, rounded to 2 decimals
                // with midpoint away from zero. Example: lines of 100.00 debit and 60.00 plus
                // 40.00 credit give 0.
                decimal soldeRestant = Math.Round(Convert.ToDecimal(_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", querySum)), 2, MidpointRounding.AwayFromZero);

                // A group of at least two lines that balances to zero becomes full lettering. A
                // single line, or a balance that is not zero, stays partial.
                if (nbLignes > 1 && soldeRestant == 0)
                {
                    // The lettering date is the latest date found among the group's lines, built
                    // from ECR_ANNEE, ECR_MOIS and LE_JOUR.
                    var queryDates = $"SELECT MAX(DATESERIAL(ECR_ANNEE, ECR_MOIS, LE_JOUR)) " +
                                       $"FROM ECRITURE INNER JOIN LIGNE_ECRITURE ON ECRITURE.ECR_CODE = LIGNE_ECRITURE.ECR_CODE " +
                                       $"WHERE (CPT_CODE = \"{cptCodeSql}\") AND (LE_LET = \"{codeLetSql}\") AND (LE_LET_PARTIEL = TRUE)";

                    DateTime dateToUse = _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "ECRITURE", queryDates);
                    // Falls back to today when the query yields no usable date.
                    if (dateToUse == DateTime.MinValue)
                    {
                        dateToUse = DateTime.Today;
                    }

                    int year2 = dateToUse.Year, month2 = dateToUse.Month, day2 = dateToUse.Day;
                    try
                    {
                        // Clears the partial flag and stamps the date on all lines of the account
                        // that carry the code. This condition does not filter on LE_LET_PARTIEL.
                        var updateSetFinal = $"UPDATE LIGNE_ECRITURE SET " +
                                        $"LE_LET_PARTIEL = FALSE, " +
                                        $"LE_DATE_LET = DATESERIAL({year2}, {month2}, {day2}) " +
                                        $"WHERE (CPT_CODE = \"{cptCodeSql}\") AND (LE_LET = \"{codeLetSql}\")";

                        _wscompta.Update(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", updateSetFinal);
                        var cnd = $"CPT_CODE = \"{cptCodeSql}\" AND LE_LET = \"{codeLetSql}\"";
                        _icompte?.SynchronisationLettrageICompte(cnd, codeLet, year2, month2, day2, LettrageN1);
                    }
                    catch
                    {
                        AjouterErreur(erreurs, BRIDATOEnumErreursLettrage.ConversionPartielEnTotal,
                                      "Une erreur est survenue lors du passage du lettrage partiel au lettrage total.");
                    }
                }
            }
        }

        /// <summary>
        /// Applique un lettrage total sur les lignes d'écritures du compte spécifié.
        /// </summary>
        /// <param name="lignesALettrer">Les lignes à lettré.</param>
        /// <param name="cptCode">Code compte des lignes a lettré.</param>
        /// <returns>Liste d'erreurs si l'une des opérations échoue, sinon une liste vide.</returns>
        public List<ErreurLettrage> LettrerLignes(Dictionary<int, DateTime> lignesALettrer, string cptCode)
        {
            List<ErreurLettrage> erreurs = new List<ErreurLettrage>();

            // A missing line set or a blank account stops here with a ParametresInvalides error.
            // Nothing is written.
            if (lignesALettrer == null || lignesALettrer.Count == 0 || string.IsNullOrWhiteSpace(cptCode))
            {
                AjouterErreur(erreurs, BRIDATOEnumErreursLettrage.ParametresInvalides,
                              "Aucune ligne à lettrer ou compte vide.");
                return erreurs;
            }

            try
            {
                // A full lettering always takes a new code from IncDernierLettrage for the
                // account. An exception there or in MAJLignes is turned into an
                // IncrementationLettrage error.
                string codeLet = IncDernierLettrage(cptCode);
                MAJLignes(lignesALettrer, codeLet, cptCode, erreurs, false);
            }
            catch
            {
                AjouterErreur(erreurs, BRIDATOEnumErreursLettrage.IncrementationLettrage,
                              "Une erreur est survenue lors de la mise à jour du lettrage.");
            }

            return erreurs;
        }

        /// <summary>
        /// Applique un lettrage partiel sur les lignes d'écritures du compte spécifié.
        /// </summary>
        /// <param name="lignesALettrer">Les lignes à lettré.</param>
        /// <param name="cptCode">Code compte des lignes a lettré.</param>
        /// <param name="codeLettre">Code de lettrage à appliquer (générer automatiquement si vide).</param>
        /// <returns>Liste d'erreurs si l'une des opérations échoue, sinon une liste vide.</returns>
        public List<ErreurLettrage> LettrerLignesPartiel(Dictionary<int, DateTime> lignesALettrer, string cptCode, ref string codeLettre)
        {
            List<ErreurLettrage> erreurs = new List<ErreurLettrage>();

            if (lignesALettrer == null || lignesALettrer.Count == 0 || string.IsNullOrWhiteSpace(cptCode))
            {
                AjouterErreur(erreurs, BRIDATOEnumErreursLettrage.ParametresInvalides,
                              "Aucune ligne à lettrer ou compte vide.");
                return erreurs;
            }

            try
            {
                // A code passed in by the caller is reused, so that more lines can be added to an
                // existing partial lettering. Otherwise a new code is drawn for the account.
                string codeLet = !string.IsNullOrEmpty(codeLettre) ? codeLettre : IncDernierLettrage(cptCode);
                MAJLignes(lignesALettrer, codeLet, cptCode, erreurs, true);
                // The ref parameter gets the code back only when no exception escaped, so the
                // caller can reuse it on its next partial call.
                codeLettre = codeLet;
            }
            catch
            {
                AjouterErreur(erreurs, BRIDATOEnumErreursLettrage.IncrementationLettrage,
                              "Une erreur est survenue lors de la mise à jour du lettrage.");
            }

            return erreurs;
        }
        #endregion Lettrage

        /// <summary>
        /// Lié une échéance avec une écriture.
        /// </summary>
        /// <param name="codeEcheance">Le code de l'échéance</param>
        /// <param name="codeEcriture">Le code a enregistré</param>
        public void RelierEcheanceReglement(int codeEcheance, int codeEcriture)
        {
            // Stores the entry code in ECH_VAL_ECR of the due date, then repeats the link on the
            // _icompte side when that object is present.
            var query = $"UPDATE ECHEANCE SET ECH_VAL_ECR = {codeEcriture} WHERE ECH_CODE = {codeEcheance}";
            _wscompta.Update(_wscompta.NomBaseCompta(), "ECHEANCE", query);
            _icompte?.SynchronisationReglementEcheanceIcompte(codeEcheance, codeEcriture);
        }

        #region Analytique

        public bool AnalytiqueActive()
        {
            // Analytics counts as enabled when the dossier defines at least one analytic level.
            return GetParametreCompta().PAR_NIV_ANA > 0;
        }

        public int GetLongueurCompte()
        {
            // The account length of the dossier wins when it is positive. Otherwise the length set
            // on the cabinet of _codeCabinet is used.
            if (GetParametreCompta().PAR_LONG_CPT > 0)
            {
                return GetParametreCompta().PAR_LONG_CPT;
            }

            return GetCabinetParametre(_codeCabinet).CAB_LONG_CPT;
        }

        /// <summary>
        /// Renvoi un code si une clé de répartition automatique doit s'appliquer pour un compte de charge ou produit.
        /// </summary>
        /// <param name="cptCode">Code compte à checker</param>
        /// <returns>Code clé de répartition automatique, sinon vide.</returns>
        public string RepartitionAnaAuto(string cptCode)
        {
            // Returns the account's split key only when that key is flagged CR_AUTO. An account
            // with no key, or with a manual key, gets an empty string.
            var cleAuto = GetCompte(cptCode).CR_CODE;
            if (!string.IsNullOrEmpty(cleAuto) && GetCleRepartition(cleAuto).CR_AUTO)
            {
                return cleAuto;
            }
            return string.Empty;
        }

        /// <summary>
        /// Permet de rajouter des lignes d'analytiques.
        /// </summary>
        /// <param name="debit">Montant au débit</param>
        /// <param name="credit">Montant au crédit</param>
        /// <param name="SecN1">Code section de niveau 1</param>
        /// <param name="SecN2">Code section de niveau 2</param>
        /// <param name="SecN3">Code section de niveau 3</param>
        /// <param name="Le_code">Code de la ligne d'écriture associé</param>
        public void AjouterAna(decimal debit, decimal credit, string SecN1, string SecN2, string SecN3, int Le_code)
        {
            // Pivot amounts are copied from the original amounts, so the same value is stored in
            // both columns. The row is linked to the ledger line through LE_CODE.
            var analytique = new Analytique()
            {
                ANA_DEB_ORG = debit,
                ANA_CRE_ORG = credit,
                ANA_N1 = SecN1,
                ANA_N2 = SecN2,
                ANA_N3 = SecN3,
                LE_CODE = Le_code,
                ANA_DEB_PIV = debit,
                ANA_CRE_PIV = credit
            };
            _wscompta.Insert(_wscompta.NomBaseCompta(), "ANALYTIQUE", analytique, "");
        }

        private CleRepartition GetCleRepartition(string codeClefRepartition)
        {
            try
            {
                // Only one key is cached. Asking for a different code replaces the cache with a
                // fresh read, and asking again for the same code reuses it. Any failure is
                // rethrown with the key code in the message.
                if (_cleRepartition == null || _cleRepartition.CR_CODE != codeClefRepartition)
                {
                    _cleRepartition = new CleRepartition();
                    _wscompta.Select(_wscompta.NomBaseCompta(), "CLE_REPARTITION", "CR_CODE", codeClefRepartition, _cleRepartition);
                }
                return _cleRepartition;
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de récupérer la clé de répartition " + codeClefRepartition + " : " + e.Message);
            }
        }

        private List<LigneRepartition> GetLignesRepartitions(string CleRepartitionCode)
        {
            try
            {
                // The cached list is identified by the CR_CODE of its first item. An empty result
                // is therefore fetched again on every call.
                if (_lignesRepartitions == null || !_lignesRepartitions.Any() || _lignesRepartitions[0].CR_CODE != CleRepartitionCode)
                {
                    string query = $"SELECT LR_REPARTITION, LR_N1, LR_N2, LR_N3, CR_CODE FROM LIGNE_REPARTITION WHERE (CR_CODE = \"{EchapperSql(CleRepartitionCode)}\")";
                    List<LigneRepartition> ListeLigneCleRepartion = new List<LigneRepartition>();
                    _wscompta.Selects<LigneRepartition>(_wscompta.NomBaseCompta(), "LIGNE_REPARTITION", query, ListeLigneCleRepartion);
                    _lignesRepartitions = ListeLigneCleRepartion;
                }
                return _lignesRepartitions;
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de récupérer les lignes de répartitions pour lié au code " + CleRepartitionCode + " : " + e.Message);
            }
        }
        #endregion Analytique


        private bool ActiverAnalytiqueParTypeDeCompte(string cptCode, bool? paramAnalytique = null)
        {
            // A value given by the caller overrides the dossier settings.
            if (paramAnalytique != null)
                return (bool)paramAnalytique;
            // An empty account code, or analytics disabled, gives false. Otherwise the first
            // character picks the setting: 6 uses PAR_ANA6, 7 uses PAR_ANA7, the listed digits and
            // letters use PAR_ANA12345, and any other character gives false.
            if (cptCode.Length > 0 && AnalytiqueActive())
            {
                //Récuperation de l'analytique à gerer pour le compte saisie
                switch (cptCode[0])
                {
                    case '6':
                        {
                            return GetParametreCompta().PAR_ANA6;
                        }
                    case '7':
                        {
                            return GetParametreCompta().PAR_ANA7;
                        }
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '8':
                    case 'C':
                    case 'F':
                        {
                            return GetParametreCompta().PAR_ANA12345;
                        }
                }
            }
            return false;
        }

        /// <summary>
        /// Réccupère le type de périodique en fonction du compte passé en paramètre.
        /// </summary>
        private BRIDATOEnumTypePeriodique ChercheTypePeriodique(string cptCode)
        {
            // Any code that does not start with 6, including an empty one, is treated as
            // tpProduit.
            if (cptCode.StartsWith("6"))
            {
                return BRIDATOEnumTypePeriodique.tpCharge;
            }
            else
            {
                return BRIDATOEnumTypePeriodique.tpProduit;
            }
        }

        /// <summary>
        /// Indique si le compte est un compte d'immobilisation.
        /// </summary>
        private bool CompteImmos(string cptCode)
        {
            // A code shorter than two characters yields spaces here, so it is never an
            // immobilisation account.
            var cpt0 = cptCode.Length > 1 ? cptCode[0] : ' ';
            var cpt1 = cptCode.Length > 1 ? cptCode[1] : ' ';
            // Example: 215 gives true, while 28 and 2 give false.
            return (cpt0 == '2' && cpt1 >= '0' && cpt1 <= '7');
        }

        /// <summary>
        /// Indique si nous sommes dans le cas d'un montant hors taxe.
        /// </summary>
        private bool CompteHT(string cptCode)
        {
            // Codes starting with 7 or 6, and immobilisation accounts as defined by CompteImmos,
            // are treated as HT.
            if (cptCode.StartsWith("7"))
            {
                return true;
            }
            else if (cptCode.StartsWith("6") || CompteImmos(cptCode))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Indique si nous sommes dans le cas d'un montant TTC et que l'on peut modifier le type de TVA.
        /// </summary>
        private bool AutoriseModificationTypeTva(string cptCode)
        {
            //TTC Fournisseur
            if (cptCode.StartsWith("C") || cptCode.StartsWith("F"))
            {
                return true;
            }
            //HT
            else if (CompteHT(cptCode))
            {
                return true;
            }
            //Autres cas 
            else if (cptCode.StartsWith("4"))
            {
                // Among codes starting with 4, only those with the four listed prefixes are
                // accepted at this point. Other codes starting with 4 fall through to the TTC
                // list.
                if (cptCode.StartsWith("4191") || cptCode.StartsWith("4091"))
                {
                    return true;
                }
                else if (cptCode.StartsWith("4886") || cptCode.StartsWith("4887"))
                {
                    return true;
                }
            }
            //Récupère les comptes TTC 
            List<string> comptesTtc = ((string)_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "PARAM_TVA", "SELECT TP_RAC_TTC FROM PARAM_TVA")).Split(';').ToList();
            // TP_RAC_TTC holds prefixes separated by semicolons. Empty entries must be removed,
            // because StartsWith("") is true for any code and would accept every account. Example:
            // "401;411;" leaves 401 and 411.
            comptesTtc.RemoveAll(s => string.IsNullOrEmpty(s));
            if (comptesTtc.Any(r => cptCode.StartsWith(r)))
            {
                return true;
            }

            return false;
        }

        #region Méthodes de récupération pour le service

        /// <summary>
        /// Récupère une écriture.
        /// </summary>
        /// <param name="codeEcriture">Le code de l'écriture a récupérer</param>
        /// <returns>l'écriture ou un objet par défaut</returns>
        public Ecriture RecupererEcriture(int codeEcriture)
        {
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("SELECT JNL_CODE, ECR_MOIS, ECR_ANNEE, ECR_GED, ECR_NOTE, ECR_MON, ECR_STATUT, ECR_COL_ORG, ECR_COL_SAI, ECR_DATE_SAI, ECR_DATE_ORG, ");
            sbQuery.AppendLine("E.ECR_CODE, LE_JOUR, LE_PIECE, LE_FACTURE, CPT_CODE, TVA_CODE, LE_LIB, LE_CRE_PIV, LE_DEB_PIV, LE_REGL, LE_GED, LE_ORDRE, LE_CRE_ORG, LE_DEB_ORG, LE_CODE,");
            sbQuery.AppendLine("LE_QTE, LE_QTE2, UN_CODE, UN_CODE2, LE_DATE_LET, LE_LET, LE_LET_PARTIEL");
            sbQuery.AppendLine("FROM ECRITURE AS E");
            sbQuery.AppendLine("INNER JOIN LIGNE_ECRITURE AS LE ON LE.ECR_CODE = E.ECR_CODE");
            sbQuery.AppendLine("WHERE E.ECR_CODE = ").Append(codeEcriture);

            List<DonneesBase> LEcr = new List<DonneesBase>();
            _wscompta.Selects(_wscompta.NomBaseCompta(), "ECRITURE", sbQuery.ToString(), LEcr);

            // With no matching row, an empty Ecriture is returned instead of null.
            if(LEcr.Count() == 0)
            {
                return new Ecriture();
            }

            // The query returns one row per ledger line, and each row repeats the header columns.
            // The entry header is therefore built from the first row.
            Ecriture ecriture = new Ecriture(LEcr[0]);

            // Each row, the first one included, becomes one LigneEcriture in the order the rows
            // came back.
            foreach (DonneesBase donnee in LEcr)
            {
                LigneEcriture ligne = new LigneEcriture(donnee);
                ecriture.lignesEcriture.Add(ligne);
            }

            return ecriture;
        }

        #endregion
    }
}
