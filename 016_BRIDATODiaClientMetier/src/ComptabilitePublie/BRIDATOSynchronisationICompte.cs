/*
 * Copies DIA accounting data into the iCompte copy: accounts, third parties, banks, journals,
 * analytic sections, balances, and entries with their lines, analytic splits and due dates. The
 * copy is written through one iCompte business object, which is built on first use and then shared
 * by every call. Deletions and lettering updates instead run SQL directly on the accounting
 * connection of the current address. An entry must be synced before its lines, because the Id
 * returned for the entry becomes each line's EcrCode. Each saved line Id is then attached to that
 * line's splits and due dates. The Ids of synced splits are kept, grouped by DIA line code, for
 * the life of the instance, so that SuppressionEcriture can delete them later.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DonneeCompta = BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using GestionCompta = BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Metier.ComptabilitePublie
{
    /// <summary>
    /// synchronisation des éléments comptable pour l'application iCompte
    /// </summary>
    internal class BRIDATOSynchronisationICompte
    {

        /// <summary>
        /// Connexion base DIA
        /// </summary>
        private BRIDATOBddDiaClientCnx _cnxDia;

        /// <summary>
        /// Le métier de l'appli iCompte
        /// </summary>
        private BRIDATO.DiaClient.Metier.iCompte.ACDiCompteMetier _metierICompte;

        /// <summary>
        /// Liste d'id des analytiques synchronisés
        /// </summary>
        private List<int> ListeIdAnalytiqueICompte;

        /// <summary>
        /// Id des analytiques synchronisés, regroupés par code de ligne DIA, permet de les supprimer à la suppression de l'écriture
        /// </summary>
        private Dictionary<string, List<int>> _idsAnalytiqueParLigne = new Dictionary<string, List<int>>();

        /// <summary>
        /// Constructeur d' une synchro pour la comptabilité DIA -> iCompte
        /// </summary>
        /// <param name="cnxDia">Access à la base mdb</param>
        public BRIDATOSynchronisationICompte(BRIDATOBddDiaClientCnx cnxDia)
        {
            // Only the connection is stored here; the iCompte business object is not built until
            // MetierICompte is first read.
            this._cnxDia = cnxDia;
        }

        /// <summary>
        /// Builds the business object on first read and reuses it afterwards, so every sync call
        /// made through this instance shares the same object and its context.
        /// </summary>
        private BRIDATO.DiaClient.Metier.iCompte.ACDiCompteMetier MetierICompte
        {
            get
            {
                // The null check makes creation happen once; later calls return the cached
                // instance.
                if (this._metierICompte == null)
                    this._metierICompte = new BRIDATO.DiaClient.Metier.iCompte.ACDiCompteMetier(this._cnxDia);
                return this._metierICompte;
            }
        }

        /// <summary>
        /// Synchronisation du comptegeneral de dia dans un compte dans iCompte
        /// </summary>
        /// <param name="compte">le compte qu'il faut synchro dans icompte</param>
        public void synchronisationCompteGeneralICompte(DonneeCompta.CompteGeneral compte)
        {
            // Maps a general account onto a new copy account whose Id is the DIA account code;
            // general accounts carry a VAT code, not a reference account.
            GestionCompta.Compte compteICompte = new GestionCompta.Compte();
            compteICompte.Id = compte.CPT_CODE;
            compteICompte.Lib = compte.CPT_LIB;
            compteICompte.Lettrable = compte.CPT_LETTRABLE;
            compteICompte.TvaCode = compte.TVA_CODE;
            compteICompte.Categ = compte.CPT_CATEG;
            compteICompte.Act = compte.CPT_ACT;
            compteICompte.Cptcol = compte.CPT_CPT_COL;
            // The save goes through the shared business object's accounting context; whether it
            // inserts or updates is decided there, not here.
            MetierICompte.ContexteD_Compta.TableCompte.SauvegardeEnregistrement(compteICompte);
        }

        /// <summary>
        /// Synchronisation du compte fournisseur de dia dans un compte dans iCompte
        /// </summary>
        /// <param name="compte">le compte qu'il faut synchro dans icompte</param>
        public void synchronisationCompteFournisseurICompte(DonneeCompta.CompteFournisseur compte)
        {
            // Supplier accounts set CompteRef instead of the VAT code used for general accounts;
            // the rest of the mapping is the same.
            GestionCompta.Compte compteICompte = new GestionCompta.Compte();
            compteICompte.Id = compte.CPT_CODE;
            compteICompte.Lib = compte.CPT_LIB;
            compteICompte.Lettrable = compte.CPT_LETTRABLE;
            compteICompte.CompteRef = compte.CPT_COMPTE_REF;
            compteICompte.Categ = compte.CPT_CATEG;
            compteICompte.Act = compte.CPT_ACT;
            compteICompte.Cptcol = compte.CPT_CPT_COL;
            MetierICompte.ContexteD_Compta.TableCompte.SauvegardeEnregistrement(compteICompte);
            // The account is saved first, then the attached supplier third party, if there is one.
            // The Id returned by the third-party save is not used here.
            if (compte.Tiers != null)
            {
                this.SynchroniserTiersICompte(compte.Tiers, MetierICompte.SauverTiersFournisseurs);
            }
        }
 
        /// <summary>
        /// Rajoute le compte client dans icompte
        /// </summary>
        /// <param name="compte">Le compte client à synchroniser</param>
        public void synchronisationCompteClientICompte(DonneeCompta.EnrCompteClient compte)
        {
            // Same mapping as the supplier account; only the third-party save delegate differs.
            GestionCompta.Compte compteICompte = new GestionCompta.Compte();
            compteICompte.Id = compte.CPT_CODE;
            compteICompte.Lib = compte.CPT_LIB;
            compteICompte.Lettrable = compte.CPT_LETTRABLE;
            compteICompte.CompteRef = compte.CPT_COMPTE_REF;
            compteICompte.Categ = compte.CPT_CATEG;
            compteICompte.Act = compte.CPT_ACT;
            compteICompte.Cptcol = compte.CPT_CPT_COL;
            MetierICompte.ContexteD_Compta.TableCompte.SauvegardeEnregistrement(compteICompte);
            if (compte.Tiers != null)
            {
                // Uses the client save delegate, so the same mapper serves both client and
                // supplier third parties.
                this.SynchroniserTiersICompte(compte.Tiers, MetierICompte.SauverTiersClients);
            }
        }

        /// <summary>
        /// Synchronisation de l'écriture DIA dans l'écriture iCompte
        /// </summary>
        /// <param name="ecriture"></param>
        /// <returns>Code de l'écriture dans la copie iCompte</returns>
        public int synchronisationEcritureICompte(DonneeCompta.Ecriture ecriture)
        {
            // Builds the copy entry; CodeMdb keeps the DIA entry code, and SuppressionEcriture
            // later finds the copy row by that code in ECR_CODE_MDB.
            GestionCompta.Ecriture ecritureICompte = new GestionCompta.Ecriture();
            ecritureICompte.Statut = ecriture.ECR_STATUT;
            ecritureICompte.ColSai = ecriture.ECR_COL_SAI;
            ecritureICompte.DateSai = ecriture.ECR_DATE_SAI;
            ecritureICompte.JnlCode = ecriture.JNL_CODE;
            ecritureICompte.Mon = ecriture.ECR_MON;
            // Convert.ToByte throws OverflowException outside 0 to 255, so a month value must fit
            // in a byte; for example, 12 gives 12.
            ecritureICompte.Mois = Convert.ToByte(ecriture.ECR_MOIS);
            ecritureICompte.Annee = (short)ecriture.ECR_ANNEE;
            ecritureICompte.CodeMdb = ecriture.getECR_CODE();
            ecritureICompte.Ged = ecriture.ECR_GED;
            ecritureICompte.Note = ecriture.ECR_NOTE;
            // Returns the Id generated for the copy entry, not the DIA code. Callers pass it as
            // ecrCodeICompte to synchronisationLigneEcritureICompte.
            return MetierICompte.ContexteD_Compta.TableEcriture.SauvegardeEnregistrement(ecritureICompte).Id;
        }

        /// <summary>
        /// Synchronisation de ligne d'écriture dia dans la copie iCompte
        /// </summary>
        /// <param name="ecrCodeICompte">Le code d'écriture de la copie iCompte</param>
        /// <param name="le">la ligne à synchroniser dans iCompte</param>
        public void synchronisationLigneEcritureICompte(int ecrCodeICompte, DonneeCompta.LigneEcriture le)
        {
            // Links the copy line to the copy entry through ecrCodeICompte, and keeps the DIA line
            // code in CodeMdb for later deletion by LE_CODE_MDB.
            GestionCompta.LigneEcriture leICompte = new GestionCompta.LigneEcriture();
            leICompte.EcrCode = ecrCodeICompte;
            leICompte.CptCode = le.CPT_CODE;
            leICompte.TvaCode = le.TVA_CODE;
            leICompte.CodeMdb = le.getLE_CODE();
            leICompte.Ged = le.LE_GED;
            leICompte.Regl = le.LE_REGL;
            // The day goes through Convert.ToByte, so a value outside 0 to 255 throws before
            // anything is saved.
            leICompte.Jour = Convert.ToByte(le.LE_JOUR);
            leICompte.Ordre = (short)le.LE_ORDRE;
            leICompte.Piece = le.LE_PIECE;
            leICompte.Lib = le.LE_LIB;
            leICompte.DebPiv = (double)le.LE_DEB_PIV;
            leICompte.DebOrg = (double)le.LE_DEB_ORG;
            leICompte.CrePiv = (double)le.LE_CRE_PIV;
            leICompte.CreOrg = (double)le.LE_CRE_ORG;
            leICompte.UnCode = le.UN_CODE;
            leICompte.Qte = (double)le.LE_QTE;
            leICompte.UnCode2 = le.UN_CODE2;
            leICompte.Qte2 = (double)le.LE_QTE2;
            // The line must be saved before its splits and due dates, because they reference the
            // Id this save returns.
            int idLigneEcritureICompte = MetierICompte.ContexteD_Compta.TableLigneEcriture.SauvegardeEnregistrement(leICompte).Id;
            if (le.analytiques != null && le.analytiques.Count > 0)
            {
                foreach (DonneeCompta.Analytique analytique in le.analytiques)
                {
                    // Splits are linked to the copy line Id; each saved Id is also recorded for
                    // later deletion.
                    this.synchroniserAnalytique(analytique, idLigneEcritureICompte);
                }
            }
            // Due dates get the copy line Id, just as splits do; a null or empty list is skipped.
            if (le.echeances != null && le.echeances.Count > 0)
            {
                foreach (DonneeCompta.Echeance echeance in le.echeances)
                {
                    this.synchroniserEcheanceICompte(echeance, idLigneEcritureICompte);
                }
            }
        }

        /// <summary>
        /// Copie un élément balance de la MDB dans la copie Icompte
        /// </summary>
        /// <param name="balance">Balance</param>
        public void synchronisationBalanceICompte(DonneeCompta.Balance balance)
        {
            // The balance Id is the DIA account code, so each account has a single balance record
            // in the copy.
            GestionCompta.Balance balanceICompte = new GestionCompta.Balance();
            balanceICompte.Id = balance.CPT_CODE;
            balanceICompte.CptCateg = balance.CPT_CATEG;
            balanceICompte.CreN = (double)balance.BAL_CRE_N;
            balanceICompte.CreNp1 = (double)balance.BAL_CRE_NP1;
            balanceICompte.DebN = (double)balance.BAL_DEB_N;
            balanceICompte.DebNp1 = (double)balance.BAL_DEB_NP1;
            balanceICompte.CreNRev = (double)balance.BAL_CRE_N_REV;
            balanceICompte.CreNp1Rev = (double)balance.BAL_CRE_NP1_REV;
            balanceICompte.DebNRev = (double)balance.BAL_DEB_N_REV;
            balanceICompte.DebNp1Rev = (double)balance.BAL_DEB_NP1_REV;
            balanceICompte.CycCode = balance.CYC_CODE;
            balanceICompte.ColCodeRev = balance.COL_CODE_REV;
            balanceICompte.ColCodeRevNp1 = balance.COL_CODE_REV_NP1;
            // forcerConnection is raised only around the balance save and lowered right after it;
            // no other save in this class sets it.
            MetierICompte.forcerConnection = true;
            MetierICompte.ContexteD_Compta.TableBalance.SauvegardeEnregistrement(balanceICompte);
            MetierICompte.forcerConnection = false;
        }

        /// <summary>
        /// Synchronise l'échéance de dia dans l'échéance iCompte
        /// </summary>
        /// <param name="echeance">Echeance dia à mettre dans la copie</param>
        /// <param name="idLigneEcritureICompte">Id de la ligne d'écriture dans la copie iCompte</param>
        public void synchroniserEcheanceICompte(DonneeCompta.Echeance echeance, int idLigneEcritureICompte)
        {
            // CodeMdb keeps the DIA due-date code. SynchronisationReglementEcheanceIcompte and
            // SuppressionEcriture later match copy rows on ECH_CODE_MDB against that code.
            GestionCompta.Echeance iEcheance = new GestionCompta.Echeance();
            iEcheance.Date = echeance.ECH_DATE;
            iEcheance.CodeMdb = echeance.ECH_CODE;
            iEcheance.LeCode = idLigneEcritureICompte;
            iEcheance.Montant = (double)echeance.ECH_MONTANT;
            iEcheance.Regl = echeance.ECH_REGL;
            MetierICompte.ContexteD_Compta.TableEcheance.SauvegardeEnregistrement(iEcheance);
        }

        /// <summary>
        /// Synchronise l'analytique de dia dans la copie iCompte
        /// </summary>
        /// <param name="analytique">L'analytique dia à synchro dans iCompte</param>
        public void synchroniserAnalytique(DonneeCompta.Analytique analytique)
        {
            // The public overload passes no line Id, so the split keeps the DIA LE_CODE as its
            // LeCode.
            this.synchroniserAnalytique(analytique, null);
        }

        /// <summary>
        /// Synchronise l'analytique, rattaché à la ligne de la copie quand son Id est connu
        /// </summary>
        private void synchroniserAnalytique(DonneeCompta.Analytique analytique, int? idLigneEcritureICompte)
        {
            // The flat Id list is created on first use. SuppressionEcriture only touches it after
            // a split has been recorded, so it is never null there.
            if (this.ListeIdAnalytiqueICompte == null)
            {
                this.ListeIdAnalytiqueICompte = new List<int>();
            }
            GestionCompta.Analytique analytiqueICompte = new GestionCompta.Analytique();
            analytiqueICompte.DebOrg = (double)analytique.ANA_DEB_ORG;
            analytiqueICompte.DebPiv = (double)analytique.ANA_DEB_PIV;
            analytiqueICompte.CreOrg = (double)analytique.ANA_CRE_ORG;
            analytiqueICompte.CrePiv = (double)analytique.ANA_CRE_PIV;
            analytiqueICompte.Qte = (double)analytique.ANA_QTE;
            analytiqueICompte.N1 = analytique.ANA_N1;
            analytiqueICompte.N2 = analytique.ANA_N2;
            analytiqueICompte.N3 = analytique.ANA_N3;
            // LeCode starts as the DIA line code and is replaced by the copy line Id when one is
            // given, as it is from synchronisationLigneEcritureICompte.
            analytiqueICompte.LeCode = analytique.LE_CODE;
            if (idLigneEcritureICompte.HasValue)
                analytiqueICompte.LeCode = idLigneEcritureICompte.Value;
            // The Id returned by the save is recorded twice: in the flat list and in the per-line
            // map used for deletion.
            int idAnalytique = MetierICompte.ContexteD_Compta.TableAnalytique.SauvegardeEnregistrement(analytiqueICompte).Id;
            this.ListeIdAnalytiqueICompte.Add(idAnalytique);
            // The map key is always the DIA LE_CODE as a string, even when LeCode took the copy
            // Id. For example, LE_CODE 42 gives the key "42", which matches
            // getLE_CODE().ToString() of a line with the same code.
            string cleLigne = Convert.ToString(analytique.LE_CODE);
            // The first split of a line creates that line's list; later splits of the same line
            // are appended to it.
            if (!this._idsAnalytiqueParLigne.ContainsKey(cleLigne))
                this._idsAnalytiqueParLigne[cleLigne] = new List<int>();
            this._idsAnalytiqueParLigne[cleLigne].Add(idAnalytique);
        }

        /// <summary>
        /// Supprime l'écriture manuellement de la copie
        /// </summary>
        /// <param name="ecriture"></param>
        public void SuppressionEcriture(DonneeCompta.Ecriture ecriture)
        {
            // Connects to the accounting base of the current address; with no connection the
            // method returns before deleting anything.
            BRIDATOBddCnx cnx = this._cnxDia.getConnexionComptabilite(this._cnxDia.adresseEnCours);
            if (cnx == null)
                return;
            // The using block disposes the SQL helper after the deletes, whether they end normally
            // or by an exception.
            using (ACDSQL bdd = new ACDSQL(cnx))
            {
                StringBuilder requete = new StringBuilder();
                Util.BRIDATOChaineSQL bridatoChSql = new Util.BRIDATOChaineSQL(cnx);
                // Suppression ecriture
                requete.AppendLine("DELETE FROM ECRITURE");
                requete.AppendLine(String.Format("WHERE ECR_CODE_MDB = {0}", ecriture.getECR_CODE()));
                bdd.Exec(requete.ToString());
                // Suppression lignes
                requete = new StringBuilder();
                requete.AppendLine("DELETE FROM LIGNE_ECRITURE");
                // The line condition is built from the DIA code of every line of the entry,
                // matched against LE_CODE_MDB.
                requete.AppendLine("WHERE " + bridatoChSql.construitConditionIn(ecriture.lignesEcriture.Select(le => le.getLE_CODE().ToString()).ToArray(), "LE_CODE_MDB"));
                bdd.Exec(requete.ToString());
                // Suppression echeances
                if (ecriture.lignesEcriture.Any(T => T.echeances!=null && T.echeances.Count > 0))
                {
                    requete = new StringBuilder();
                    requete.AppendLine("DELETE FROM ECHEANCE");
                    // Null due-date lists and null due dates are skipped before the codes are
                    // turned into strings.
                    requete.AppendLine("WHERE " + bridatoChSql.construitConditionIn(ecriture.lignesEcriture
                        .Where(le => le.echeances != null)
                        .SelectMany(le => le.echeances)
                        .Where(ech => ech != null)
                        .Select(ech => ech.ECH_CODE).ToList()
                        .Select(code => code.ToString()).ToArray(), "ECH_CODE_MDB"));
                    bdd.Exec(requete.ToString());
                }
                // Deletes only the splits recorded for this entry's lines.
                List<int> idsAnalytique = ecriture.lignesEcriture
                    .Select(le => le.getLE_CODE().ToString())
                    .Where(cle => this._idsAnalytiqueParLigne.ContainsKey(cle))
                    .SelectMany(cle => this._idsAnalytiqueParLigne[cle])
                    .ToList();
                // With nothing recorded, no ANALYTIQUE statement is sent at all.
                if (idsAnalytique.Count > 0)
                {
                    requete = new StringBuilder();
                    requete.AppendLine("DELETE FROM ANALYTIQUE");
                    // Copy split Ids are joined directly; for example, Ids 7 and 9 give ANA_CODE
                    // IN (7,9).
                    requete.AppendLine("WHERE ANA_CODE IN (" + string.Join(",", idsAnalytique.Select(id => id.ToString())) + ")");
                    bdd.Exec(requete.ToString());
                    // Once the rows are deleted, the entry's lines are removed from the map and
                    // their Ids from the flat list, so a second call does not send the same Ids
                    // again.
                    foreach (DonneeCompta.LigneEcriture ligne in ecriture.lignesEcriture)
                        this._idsAnalytiqueParLigne.Remove(ligne.getLE_CODE().ToString());
                    this.ListeIdAnalytiqueICompte.RemoveAll(id => idsAnalytique.Contains(id));
                }
            }
        }

        /// <summary>
        /// Synchro du lettrage de l'écriture dans la copie iCompte
        /// </summary>
        /// <param name="whereLigne"></param>
        /// <param name="codeLet"></param>
        public void SynchronisationLettrageICompte(string whereLigne, string codeLet, int annee, int mois, int jour, bool letp1)
        {
            // Sets full lettering on the lines chosen by whereLigne, which is added unchanged
            // after WHERE, so the caller must supply a complete condition.
            using (ACDSQL bdd = new ACDSQL(this._cnxDia.getConnexionComptabilite(this._cnxDia.adresseEnCours)))
            {
                // The date is built as 'year-month-day' with no zero padding; for example, month 3
                // is written as 3, not 03.
                string dateLet = "'" + annee + "-" + mois + "-" + jour + "'";
                StringBuilder stb = new StringBuilder();
                stb.Append("UPDATE LIGNE_ECRITURE SET ");
                // A null code becomes an empty string. Backslashes are doubled and double quotes
                // are prefixed with a backslash before the value is wrapped in double quotes.
                stb.Append("LE_LET = \"" + (codeLet ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\", ");
                // LE_LET_PARTIEL is set to 0 here and to 1 in the partial variant, which also
                // leaves LE_DATE_LET unchanged.
                stb.Append("LE_LET_PARTIEL = 0, ");
                stb.Append("LE_LETP1 = " + (letp1 ? "1" : "0") + ", ");
                stb.Append("LE_DATE_LET = " + dateLet + " ");
                stb.AppendLine("WHERE ").Append(whereLigne);
                bdd.Exec(stb.ToString());
            }
        }


        /// <summary>
        /// Stores the last lettering code on the copy account. Both values are null-coalesced to
        /// empty, backslashes are doubled and double quotes are doubled.
        /// </summary>
        public void SynchronisationMajDernierLettrageICompte(string cptCode, string codeLet)
        {
            using (ACDSQL bdd = new ACDSQL(this._cnxDia.getConnexionComptabilite(this._cnxDia.adresseEnCours)))
            {
                StringBuilder stb = new StringBuilder();
                stb.Append("UPDATE COMPTE SET ");
                stb.Append("CPT_DER_LET = \"" + (codeLet ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\"\"") + "\" ");
                stb.Append("WHERE CPT_CODE = \"" + (cptCode ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\"\"") + "\"");
                bdd.Exec(stb.ToString());
            }
        }

        /// <summary>
        /// Marks a copy due date as settled by an entry. The row is found by its DIA code in
        /// ECH_CODE_MDB, as stored by synchroniserEcheanceICompte.
        /// </summary>
        public void SynchronisationReglementEcheanceIcompte(int codeEcheance, int codeEcriture)
        {
            using (ACDSQL bdd = new ACDSQL(this._cnxDia.getConnexionComptabilite(this._cnxDia.adresseEnCours)))
            {
                StringBuilder stb = new StringBuilder();
                stb.Append("UPDATE ECHEANCE SET ");
                stb.Append("ECH_VAL_ECR = " + codeEcriture);
                stb.Append(" WHERE ECH_CODE_MDB = " + codeEcheance);
                bdd.Exec(stb.ToString());
            }
        }

        /// <summary>
        /// Synchro du lettrage de l'écriture dans la copie iCompte quand le lettrage est partiel
        /// </summary>
        /// <param name="whereLigne"></param>
        /// <param name="codeLet"></param>
        public void SynchronisationLettragePartielICompte(string whereLigne, string codeLet, bool letp1)
        {
            // Same quoting of the code as the full lettering update, but it sets LE_LET_PARTIEL to
            // 1 and writes no lettering date.
            using (ACDSQL bdd = new ACDSQL(this._cnxDia.getConnexionComptabilite(this._cnxDia.adresseEnCours)))
            {
                StringBuilder stb = new StringBuilder();
                stb.Append("UPDATE LIGNE_ECRITURE SET ");
                stb.Append("LE_LET = \"" + (codeLet ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\", ");
                stb.Append("LE_LET_PARTIEL = 1, ");
                stb.Append("LE_LETP1 = " + (letp1 ? "1" : "0") + " ");
                stb.Append("WHERE " + whereLigne);
                bdd.Exec(stb.ToString());
            }
        }

        /// <summary>
        /// Synchro icompte directe à partir d'une requête sql
        /// </summary>
        /// <param name="requete"></param>
        public void SynchronistationICompteParRequete(string requete)
        {
            // Runs the caller's statement as given on the accounting connection of the current
            // address, with no checks.
            using (ACDSQL bdd = new ACDSQL(this._cnxDia.getConnexionComptabilite(this._cnxDia.adresseEnCours)))
            {
                bdd.Exec(requete);
            }
        }

        /// <summary>
        /// Synchronise l'élément de Dia dans un objet iCompte
        /// </summary>
        /// <param name="journal"></param>
        public void SynchronisationJournal(DonneeCompta.Journal journal)
        {
            // The journal Id is the DIA journal code; DerMois is cast to byte and DerAnnee to
            // short before saving.
            GestionCompta.Journal journalICompte = new GestionCompta.Journal();
            journalICompte.Id = journal.JNL_CODE;
            journalICompte.Lib = journal.JNL_LIB;
            journalICompte.Nature = journal.JNL_NATURE;
            journalICompte.DateBloq = journal.JNL_DATE_BLOQ;
            journalICompte.Type = journal.JNL_TYPE;
            journalICompte.DerMois = (byte)journal.JNL_DER_MOIS;
            journalICompte.DerAnnee = (short)journal.JNL_DER_ANNEE;
            journalICompte.Ech = journal.JNL_ECH;
            journalICompte.ArbogedId = journal.ARBOGED_ID;
            journalICompte.Cf0 = journal.JNL_CF0;
            MetierICompte.ContexteD_Compta.TableJournal.SauvegardeEnregistrement(journalICompte);
        }

        /// <summary>
        /// Synchronise le tiers client de Dia dans un objet iCompte
        /// </summary>
        /// <param name="tiers"></param>
        /// <returns></returns>
        public int synchronisationTiersClientICompte(DonneeCompta.Tiers tiers)
        {
            // Returns the copy Id of the saved client, or 0 when the save delegate returns null.
            return SynchroniserTiersICompte(tiers, MetierICompte.SauverTiersClients);
        }

        /// <summary>
        /// Synchronise le tiers fournisseur de Dia dans un objet iCompte
        /// </summary>
        /// <param name="tiers"></param>
        /// <returns></returns>
        public int synchronisationTiersFournisseurICompte(DonneeCompta.Tiers tiers)
        {
            // Same as the client variant, but saves through the supplier delegate.
            return SynchroniserTiersICompte(tiers, MetierICompte.SauverTiersFournisseurs);
        }

        /// <summary>
        /// Shared path for client and supplier third parties: it checks the arguments, maps the DIA
        /// third party, then lets the delegate save it.
        /// </summary>
        private int SynchroniserTiersICompte(
        DonneeCompta.Tiers tiers,
        Func<GestionCompta.Tiers, GestionCompta.Tiers> sauver)
        {
            // Null arguments throw ArgumentNullException; the account methods above only call this
            // when Tiers is set.
            if (tiers == null)
                throw new ArgumentNullException(nameof(tiers));
            if (sauver == null)
                throw new ArgumentNullException(nameof(sauver));

            var modele = MapperVersTiersICompte(tiers);

            var sauve = sauver(modele);
            // A null result from the delegate gives 0, not an exception.
            return sauve?.Id ?? 0;
        }
        /// <summary>
        /// The bank is tied to the third party through codeTier, which callers supply, for example
        /// from a synchronisationTiers call.
        /// </summary>
        public void SynchroniserBanqueTiersICompte(DonneeCompta.BanqueTier banque, int codeTier)
        {
            GestionCompta.Banque banqueICompte = MappageBanque(banque, codeTier);
            MetierICompte.SauverBanque(banqueICompte);
        }

        public void SynchroDeleteBanque(int BanqueCode)
        {
            // Loads the copy bank by its code and then deletes that record through the bank table
            // of the accounting context.
            GestionCompta.Banque banqueICompte = MetierICompte.RecupBanque(BanqueCode);
            MetierICompte.ContexteD_Compta.TableBanque.DeleteEnregistrement(banqueICompte);
        }

        /// <summary>
        /// Copies each DIA bank field onto a new copy bank; its Id is the DIA bank code, and
        /// TierCode comes from the argument, not from the DIA record.
        /// </summary>
        private GestionCompta.Banque MappageBanque(DonneeCompta.BanqueTier banque, int codeTier)
        {
            return new GestionCompta.Banque()
            {
                Id = banque.BQE_CODE,
                Lib = banque.BQE_LIB,
                NumVoie = banque.BQE_NUM_VOIE,
                NatVoie = banque.BQE_NAT_VOIE,
                Hameau = banque.BQE_HAMEAU,
                Cplt = banque.BQE_CPLT,
                Postal = banque.BQE_POSTAL,
                Bureau = banque.BQE_BUREAU,
                Dom = banque.BQE_DOM,
                Etab = banque.BQE_ETAB,
                Guichet = banque.BQE_GUICHET,
                Cpt = banque.BQE_CPT,
                Iban = banque.BQE_IBAN,
                Swift = banque.BQE_SWIFT,
                Regl = banque.BQE_REGL,
                TierCode = codeTier
            };
        }

        /// <summary>
        /// The third-party Id is the DIA third-party code, and CptCode keeps the link to its
        /// account.
        /// </summary>
        private static GestionCompta.Tiers MapperVersTiersICompte(DonneeCompta.Tiers tiers)
        {
            GestionCompta.Tiers tierICompte = new GestionCompta.Tiers()
            {
                Rs = tiers.TIER_RS,
                Tel = tiers.TIER_TEL,
                AdrEmail = tiers.TIER_ADR_EMAIL,
                Siren = tiers.TIER_SIREN,
                Cee = tiers.TIER_CEE,
                Id = tiers.TIER_CODE,
                CptCode = tiers.CPT_CODE,
                Prenom = tiers.TIER_PRENOM,
                Fax = tiers.TIER_FAX,
                NumVoie = tiers.TIER_NUM_VOIE,
                NatVoie = tiers.TIER_NAT_VOIE,
                Postal = tiers.TIER_POSTAL,
                Cplt = tiers.TIER_CPLT,
                Hameau = tiers.TIER_HAMEAU,
                Pays = tiers.TIER_PAYS,
                Titre = tiers.TIER_TITRE,
                Bureau = tiers.TIER_BUREAU,
                Regl = tiers.TIER_REGL,
                Ape = tiers.TIER_APE,
                BqeCode = tiers.BQE_CODE
            };

            // Si la propriété NIC existe dans ton entité, on la remplit sans casser la compilation si elle n'existe pas.
            SetIfExists(tierICompte, "Nic", tiers.TIER_NIC);

            return tierICompte;
        }


        /// <summary>
        /// Writes a value to a public instance property found by name at run time; any mismatch
        /// makes it return without changing the object.
        /// </summary>
        private static void SetIfExists(object target, string propName, object value)
        {
            if (target == null || string.IsNullOrEmpty(propName))
                return;

            // Only public instance properties are searched, so static or non-public members with
            // that name are ignored.
            var prop = target.GetType().GetProperty(propName,
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public);

            // A missing or read-only property is skipped without an error.
            if (prop == null || !prop.CanWrite)
                return;

            if (value == null)
            {
                // Ne pas écraser un type valeur par null
                if (prop.PropertyType.IsValueType && Nullable.GetUnderlyingType(prop.PropertyType) == null)
                    return;

                prop.SetValue(target, null);
                return;
            }

            // No conversion is tried: for example, an int value is not assignable to a long
            // property, so the property is left unchanged.
            if (!prop.PropertyType.IsAssignableFrom(value.GetType()))
                return;

            prop.SetValue(target, value);
        }



        public void SynchronisationSectionAnalytique(DonneeCompta.SectionAnalytique section)
        {
            // Only the label and the three section levels N1 to N3 are copied to the copy analytic
            // section before it is saved.
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna itemICompte = new GestionCompta.SectionAna();
            itemICompte.Lib = section.SEC_LIB;
            itemICompte.N1 = section.SEC_N1;
            itemICompte.N2 = section.SEC_N2;
            itemICompte.N3 = section.SEC_N3;
            MetierICompte.ContexteD_Compta.TableSectionAna.SauvegardeEnregistrement(itemICompte);
        }
    }
}
