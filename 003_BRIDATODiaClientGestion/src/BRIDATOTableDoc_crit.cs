/*
 * Queries DOC_CRIT rows together with their linked document addresses and criterion definitions,
 * mostly to list, count or group the documents of one folder (ADR_ID). Each query method builds a
 * SQL condition as a string from the folder id, then appends the optional filter's own condition.
 * When the filter is full text, the whole call is handed to a memo-based table chosen by
 * shema.isModeArchive(). SQLSelect* loads rows into the inherited enregistrements, and the linked
 * documents are read back through getArrayTableLie. Criterion and tree data are attached to those
 * documents only after loading, and only when the filter asks for them.
 */
using BRIDATO.DiaClient.CommonCode;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.Log;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATO.DiaClient.Gestion.Attribut.BRIDATOAttributSecuriteDiaClient(BRIDATO.DiaClient.Gestion.Attribut.BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    [BRIDATOAttributSecuriteDocDiffusable()]
    class BRIDATOTableDoc_crit : BRIDATOTable<BRIDATOEnrDoc_crit>
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="bddcnx">Connexion à la bdd</param>
        public BRIDATOTableDoc_crit(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// The barchive flag goes to the base constructor; the public constructor always passes
        /// false.
        /// </summary>
        internal BRIDATOTableDoc_crit(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Tells the base table which record class to build for each loaded row.
        /// </summary>
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDoc_crit); }

        /// <summary>
        /// Liste des documents liés à l'enregistrement
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] doc_arbo_adrs { get { return getArrayTableLie("doc_arbo_adrs").Cast<BRIDATOEnrDoc_arbo_adr>().ToArray(); } }

        /// <summary>
        /// Liste des critères liés à l'enregistrement
        /// </summary>
        public BRIDATOEnrCritged[] critgeds { get { return getArrayTableLie("critgeds").Cast<BRIDATOEnrCritged>().ToArray(); } }

        /// <summary>
        /// Returns the criterion rows of a folder, skipping criteria whose CACHEVUECRITERE flag is
        /// set. When param carries a criterion code, the loaded rows are narrowed in memory to that
        /// code and, if given, to that exact value.
        /// </summary>
        public BRIDATOEnrDoc_crit[] recupListeDocumentsCritere(long iAdrId, BRIDATOGedFiltre filtreGed = null, BRIDATOGedParamPlanDeClassementCritere param = null)
        {
            string sCondition = BRIDATOConstantesSQL.sNOM_TABLE_CRITGED + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_CRITGED_CACHEVUECRITERE + " = 0"
                + " AND " + BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ADR_ID + "=" + iAdrId;
            if (filtreGed != null)
            {
                if (filtreGed.isFiltreFullText())
                {
                    // The exact-type test limits the full-text hand-off to these two classes; any
                    // other derived table runs the query itself.
                    if (GetType() == typeof(BRIDATOTableDoc_crit) || GetType() == typeof(BRIDATOTableDoc_crit_Archive))
                    {
                        if (shema.isModeArchive())
                        {
                            BRIDATOTableDoc_critMemo_Archive tableMemoArchive = new BRIDATOTableDoc_critMemo_Archive(cnx);
                            // Only iAdrId and filtreGed are passed on, so the code/value narrowing
                            // by param below does not take place on this path.
                            return tableMemoArchive.recupListeDocumentsCritere(iAdrId, filtreGed);
                        }
                        else
                        {
                            BRIDATOTableDoc_critMemo tableMemo = new BRIDATOTableDoc_critMemo(cnx);
                            return tableMemo.recupListeDocumentsCritere(iAdrId, filtreGed);
                        }
                    }
                }
                // The filter's SQL is appended directly after the folder condition, so its text
                // carries its own leading connector.
                sCondition += filtreGed.getConditionSQL(cnx);
            }
            SQLSelectEnregistrements(sCondition);
            if (param != null && !String.IsNullOrEmpty(param.sCodeCritere)) //C'est un PlanDeClassementCritere
            {
                // Rows without a linked criterion are dropped by the null check before the code is
                // compared.
                if (string.IsNullOrEmpty(param.sValeurCritere))
                    return this.enregistrements.Where(T => T.oCritged != null && T.oCritged.sCode == param.sCodeCritere).ToArray();
                else
                    return this.enregistrements.Where(T => T.oCritged != null && T.oCritged.sCode == param.sCodeCritere && T.sValeur == param.sValeurCritere).ToArray();
            }
            else
                return this.enregistrements;
        }

        /// <summary>
        /// Lists the current (DAA_ID_VERSIONNING=0) document addresses of a folder, with security
        /// applied, then optionally attaches criteria and tree data to them.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] recupListeDocuments(long iAdrId, BRIDATOGedFiltre filtreGed = null, bool bAvecArchive = false)
        {

            string sCondition = "DOC_ARBO_ADR.ADR_ID=" + iAdrId.ToString() + " AND DOC_ARBO_ADR.DAA_ID_VERSIONNING=0 ";
            if (filtreGed != null)
            {
                if (filtreGed.isFiltreFullText())
                {
                    if (GetType() == typeof(BRIDATOTableDoc_crit) || GetType() == typeof(BRIDATOTableDoc_crit_Archive))
                    {
                        if (shema.isModeArchive())
                        {
                            BRIDATOTableDoc_critMemo_Archive tableMemoArchive = new BRIDATOTableDoc_critMemo_Archive(cnx);
                            return tableMemoArchive.recupListeDocuments(iAdrId, filtreGed, false);
                        }
                        else
                        {
                            BRIDATOTableDoc_critMemo tableMemo = new BRIDATOTableDoc_critMemo(cnx);
                            return tableMemo.recupListeDocuments(iAdrId, filtreGed, false);
                        }
                    }
                }
                // In full-text mode the call returns to the memo table and this condition is never
                // built.
                sCondition += filtreGed.getConditionSQL(cnx);
            }

            // Without a filter, the default ordering applies and no limit is set.
            if (filtreGed != null)
                SQLSelectEnregistrementsAvecSecurite(sCondition, filtreGed.getOrderBy(), filtreGed.getLimit());
            else
                SQLSelectEnregistrementsAvecSecurite(sCondition);
            // No enrichment query is made when nothing was loaded.
            if (this.enregistrements.Length > 0)
            {
                if (filtreGed != null && filtreGed.Criteres)
                    AffecteCriteresDocuments(this.enregistrements.Select(T => T.oDoc_arbo_adr).ToArray());
                if (filtreGed != null && filtreGed.Arborescence)
                {
                    BRIDATOTableArboged tableArboged = new BRIDATOTableArboged(cnx);
                    tableArboged.AffecterArbogedAuxDocuments(this.enregistrements.Select(T => T.oDoc_arbo_adr).ToArray());
                }
            }

            // Returns the linked document addresses rather than the criterion rows just loaded.
            return this.doc_arbo_adrs;
        }

        /// <summary>
        /// Loads one document address by DAA_ID, using the same full-text hand-off and enrichment
        /// steps as recupDocument's list counterpart, but without the security variant of the
        /// select.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr recupDocument(long iDaaId, BRIDATOGedFiltre filtreGed = null)
        {
            string sCondition = "DOC_ARBO_ADR.DAA_ID=" + iDaaId.ToString();
            if (filtreGed != null)
            {
                if (filtreGed.isFiltreFullText())
                {
                    if (GetType() == typeof(BRIDATOTableDoc_crit) || GetType() == typeof(BRIDATOTableDoc_crit_Archive))
                    {
                        if (shema.isModeArchive())
                        {
                            BRIDATOTableDoc_critMemo_Archive tableMemoArchive = new BRIDATOTableDoc_critMemo_Archive(cnx);
                            return tableMemoArchive.recupDocument(iDaaId, filtreGed);
                        }
                        else
                        {
                            BRIDATOTableDoc_critMemo tableMemo = new BRIDATOTableDoc_critMemo(cnx);
                            return tableMemo.recupDocument(iDaaId, filtreGed);
                        }
                    }
                }
                sCondition += filtreGed.getConditionSQL(cnx);
            }

            SQLSelectEnregistrements(sCondition);
            if (this.enregistrements.Length > 0)
            {
                if (filtreGed != null && filtreGed.Criteres){
                    // A fresh table of the matching archive mode does the attaching; this instance
                    // keeps its own loaded rows.
                    BRIDATOTableDoc_crit tablecrit = shema.isModeArchive() ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx);
                    tablecrit.AffecteCriteresDocuments(this.enregistrements.Select(T => T.oDoc_arbo_adr).ToArray());
                }
                if (filtreGed != null && filtreGed.Arborescence)
                {
                    BRIDATOTableArboged tableArboged = new BRIDATOTableArboged(cnx);
                    tableArboged.AffecterArbogedAuxDocuments(this.enregistrements.Select(T => T.oDoc_arbo_adr).ToArray());
                }
            }

            BRIDATOEnrDoc_arbo_adr enr = null;
            try
            {
                // When nothing matched, indexing the empty array throws and the catch leaves enr
                // null, so callers get null for an unknown id.
                enr = doc_arbo_adrs[0];
            }
            catch (Exception) { }
            return enr;
        }

        /// <summary>
        /// Permet d'affecter aux documents passés les critères qui correspondent.
        /// </summary>
        /// <param name="documents">les documents</param>
        public void AffecteCriteresDocuments(BRIDATOEnrDoc_arbo_adr[] documents)
        {
            // A null or empty array returns at once, before any table or query is created.
            if (documents == null || documents.Length == 0)
                return;
            BRIDATOEnrDoc_crit[] criteres = null;
            
            // The light table's archive variant is chosen to match the current schema mode.
            BRIDATOTableDoc_critLight tablecrit = shema.isModeArchive() ? new BRIDATOTableDoc_critLight_Archive(cnx) : new BRIDATOTableDoc_critLight(cnx);

            // One query fetches the criteria of all documents; they are then split per document in
            // memory.
            criteres = tablecrit.getEnregistrementsFromDaaid(documents);
            
            foreach (var doc in documents)
            {
                try
                {
                    // Each document gets the criteria whose linked address has its idId; a
                    // document with none gets an empty array. If a criterion has no linked
                    // address, the exception is swallowed and that document's criteria stay as
                    // they were.
                    doc.criteres = criteres.Where(T => T.oDoc_arbo_adr.idId == doc.idId).ToArray();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Permet de récupérer le nombre de documents associés à un dossier
        /// </summary>
        /// <param name="iAdrId">L'identifiant du dossier</param>
        /// <returns>Le nombre de document</returns>
        public int recupNbDoc(long iAdrId, BRIDATOGedFiltre filtreGed = null)
        {
            // Counts rows grouped by the folder column. Because the condition pins ADR_ID to one
            // value, at most the first count is read.
            string[] sChampsColonnes = new string[] { BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ADR_ID };
             string sCondition = BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ADR_ID + "=" + iAdrId.ToString()
                + " AND " + BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_DAA_ID_VERSIONNING + "=0";           
 
             if (filtreGed != null)
            {
                if (filtreGed.isFiltreFullText())
                {
                    if (GetType() == typeof(BRIDATOTableDoc_crit)  || GetType() == typeof(BRIDATOTableDoc_crit_Archive))
                    {
                        if (shema.isModeArchive())
                        {
                            BRIDATOTableDoc_critMemo_Archive tableMemoArchive = new BRIDATOTableDoc_critMemo_Archive(cnx);
                            return tableMemoArchive.recupNbDoc(iAdrId, filtreGed);
                        }
                        else
                        {
                            BRIDATOTableDoc_critMemo tableMemo = new BRIDATOTableDoc_critMemo(cnx);
                            return tableMemo.recupNbDoc(iAdrId, filtreGed);
                        }
                    }
                }
                sCondition += filtreGed.getConditionSQL(cnx);
            }
            Dictionary<string[], decimal> tableResu = SQLCompte(sChampsColonnes, sCondition);

            // An empty result means no matching document, so 0 is returned instead of reading a
            // missing entry.
            if (tableResu.Count == 0)
                return 0;
            else
                return Convert.ToInt32(tableResu.Values.ElementAt(0));
        }

        /// <summary>
        /// Permet de récupérer le nombre de documents associés à chaque arbogeds du client en un appel
        /// </summary>
        /// <param name="iAdrId">L'identifiant du dossier</param>
        /// <returns>Le dictionnaire avec l'id arboged en clé et le nombre de document en valeur</returns>
        public Dictionary<long, int> recupNbDocParPlanDeClassement(long iAdrId, BRIDATOGedFiltre filtreGed = null)
        {
            // Same count as recupNbDoc but grouped by ARBOGED_ID, so one SQL call yields a count
            // for each classification node.
            string[] sChampsColonnes = new string[] { BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ARBOGED_ID };
            string sCondition = BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ADR_ID + "=" + iAdrId.ToString()
                + " AND " + BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_DAA_ID_VERSIONNING + "=0";
            if (filtreGed != null)
            {
                if (filtreGed.isFiltreFullText())
                {
                    if (GetType() == typeof(BRIDATOTableDoc_crit) || GetType() == typeof(BRIDATOTableDoc_crit_Archive))
                    {
                        if (shema.isModeArchive())
                        {
                            BRIDATOTableDoc_critMemo_Archive tableMemoArchive = new BRIDATOTableDoc_critMemo_Archive(cnx);
                            return tableMemoArchive.recupNbDocParPlanDeClassement(iAdrId, filtreGed);
                        }
                        else
                        {
                            BRIDATOTableDoc_critMemo tableMemo = new BRIDATOTableDoc_critMemo(cnx);
                            return tableMemo.recupNbDocParPlanDeClassement(iAdrId, filtreGed);
                        }
                    }
                }
                sCondition += filtreGed.getConditionSQL(cnx);
            }
            
            Dictionary<string[], decimal> tableResu = SQLCompte(sChampsColonnes, sCondition);
            Dictionary<long, int> dcResu = new Dictionary<long, int>();
            // Each grouping key is a string array whose first element is the node id. For example,
            // keys ["12"]→3 and ["15"]→1 become {12:3, 15:1}.
            for(int i = 0; i < tableResu.Count; i++)
            {
                dcResu.Add(Convert.ToInt64(tableResu.Keys.ElementAt(i)[0]), Convert.ToInt32(tableResu.Values.ElementAt(i)));
            }

            return dcResu;
        }

        /// <summary>
        /// Permet de récupérer les arbogeds contenant des documents diffusables du dossier en question
        /// </summary>
        /// <param name="iAdrid">L'identifiant du dossier</param>
        /// <returns>Liste des Ids des arbogeds</returns>
        public long[] recupPlanDeClassementDiffusable(long iAdrid, BRIDATOGedFiltre filtreGed = null)
        {
            // Returns the distinct ARBOGED_ID values of a folder that hold at least one document
            // flagged DOC_B_DIFFUSABLE=1. Unlike the counts, there is no DAA_ID_VERSIONNING=0
            // condition.
            string[] sChampsColonnes = new string[] { BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ARBOGED_ID };
            string sCondition = BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ADR_ID + "=" + iAdrid.ToString()
                + " AND DOCUMENT.DOC_B_DIFFUSABLE=1";
           

            if (filtreGed != null)
            {
                if (filtreGed.isFiltreFullText())
                {
                    if (GetType() == typeof(BRIDATOTableDoc_crit) || GetType() == typeof(BRIDATOTableDoc_crit_Archive))
                    {
                        if (shema.isModeArchive())
                        {
                            BRIDATOTableDoc_critMemo_Archive tableMemoArchive = new BRIDATOTableDoc_critMemo_Archive(cnx);
                            return tableMemoArchive.recupPlanDeClassementDiffusable(iAdrid, filtreGed);
                        }
                        else
                        {
                            BRIDATOTableDoc_critMemo tableMemo = new BRIDATOTableDoc_critMemo(cnx);
                            return tableMemo.recupPlanDeClassementDiffusable(iAdrid, filtreGed);
                        }
                    }
                }
                sCondition += filtreGed.getConditionSQL(cnx);
            }
            // Each result row is an object array whose first cell is the node id, converted to
            // long below.
            object[][] tableResu = SQLDistinct(sChampsColonnes, sCondition, "", true);
            List<long> lsResu = new List<long>();
            for (int i = 0; i < tableResu.Count(); i++)
            {
                lsResu.Add(Convert.ToInt64(tableResu[i][0]));
            }

            return lsResu.ToArray();
        }

        /// <summary>
        /// Permet de récupérer les arbogeds qui sont utilisés par le dossier en question
        /// </summary>
        /// <param name="iAdrid">L'identifiant du dossier</param>
        /// <returns>Liste des Ids des arbogeds</returns>
        public long[] recupPlanDeClassementUtilise(long iAdrid, BRIDATOGedFiltre filtreGed = null)
        {
            // Same as recupPlanDeClassementDiffusable but without the diffusable test, giving
            // every node used by the folder.
            string[] sChampsColonnes = new string[] { BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ARBOGED_ID };
            string sCondition = BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ADR_ID + "=" + iAdrid.ToString();            

            if (filtreGed != null)
            {
                if (filtreGed.isFiltreFullText())
                {
                    if (GetType() == typeof(BRIDATOTableDoc_crit) || GetType() == typeof(BRIDATOTableDoc_crit_Archive))
                    {
                        if (shema.isModeArchive())
                        {
                            BRIDATOTableDoc_critMemo_Archive tableMemoArchive = new BRIDATOTableDoc_critMemo_Archive(cnx);
                            return tableMemoArchive.recupPlanDeClassementUtilise(iAdrid, filtreGed);
                        }
                        else
                        {
                            BRIDATOTableDoc_critMemo tableMemo = new BRIDATOTableDoc_critMemo(cnx);
                            return tableMemo.recupPlanDeClassementUtilise(iAdrid, filtreGed);
                        }
                    }
                }
                sCondition += filtreGed.getConditionSQL(cnx);
            }
            object[][] tableResu = SQLDistinct(sChampsColonnes, sCondition, "", true);
            List<long> lsResu = new List<long>();
            for (int i = 0; i < tableResu.Count(); i++)
            {
                lsResu.Add(Convert.ToInt64(tableResu[i][0]));
            }

            return lsResu.ToArray();
        }

        /// <summary>
        /// Permet de remplacer le critere employe quand l'utilisateur se trompe et change de dossier
        /// </summary>
        /// <param name="adrid">identifiant du dossier</param>
        /// <param name="newvaleur">nouvelle valeur du critère employé</param>
        public void remplaceEmploye(long adrid,string newvaleur)
        {
            // Changes the EMPLOYE criterion value on all of a folder's documents whose value ends
            // with the same final word as newvaleur, then saves them. Errors are logged, not
            // thrown.
            BRIDATOLog.Log(BRIDATOEnumLogMetier.BRIDATO_LOG_METIER_DIACLIENT, BRIDATOEnumLogClasse.BRIDATO_LOG_CLASSE_INFO, "Remplace Critere employé  : " + newvaleur);
            try
            {

            string[] EmpArray = newvaleur.Split(' ');
            // Takes the last space-separated word and prefixes a space. For "A B 123" this gives "
            // 123", so "C D 123" matches but "C D 9123" does not. A null newvaleur throws here and
            // ends in the catch below.
            string Empid = " " + EmpArray[EmpArray.Length - 1];
          

                SQLSelectEnregistrements(
                    BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ADR_ID + "=" + adrid
                    + " AND " + BRIDATOConstantesSQL.sNOM_TABLE_DOC_CRIT + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_CRIT_CRITGED_CODE + "='EMPLOYE'");
                // The suffix comparison is ordinal, so case and culture rules do not apply.
                BRIDATOEnrDoc_crit[] listeCriteres = enregistrements.Where(T => T.sValeur.EndsWith(Empid, StringComparison.Ordinal)).ToArray();
                // The Select changes each record as a side effect; ToArray forces it to run before
                // saving.
                listeCriteres = listeCriteres.Select(T => { T.sValeur = newvaleur; return T; }).ToArray();
          
                // An empty match list still reaches SauvegardeEnregistrements.
                SauvegardeEnregistrements(listeCriteres);
            
            } catch(Exception e)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.BRIDATO_LOG_METIER_DIACLIENT, BRIDATOEnumLogClasse.BRIDATO_LOG_CLASSE_ERROR, "Erreur  : " + e.Message);
            }
        }

        /// <summary>
        /// Builds "0 OR (code = c1 AND (valeur = v1 OR valeur = v2)) OR (code = c2)…". The leading
        /// 0 makes the expression valid whatever the number of criteria, and an empty array gives
        /// condition "0", which matches no row.
        /// </summary>
        public BRIDATOEnrDoc_crit[] recupDocuments(BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere[] criteres)
        {
            string sCondition = "0 ";
            foreach(var critere in criteres)
            {
                sCondition += " OR (" + BRIDATO.DiaClient.CommonCode.BRIDATOConstantesSQL.sNOM_TABLE_DOC_CRIT +BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE
                    + BRIDATO.DiaClient.CommonCode.BRIDATOConstantesSQL.sCHAMP_DOC_CRIT_CRITGED_CODE + " = " + outilSQL.Quote(critere.codeCritere);
                // A criterion with no values matches on its code alone.
                if(critere.valeurs.Length > 0)
                {
                    sCondition += " AND (" + BRIDATO.DiaClient.CommonCode.BRIDATOConstantesSQL.sNOM_TABLE_DOC_CRIT + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE
                        + BRIDATO.DiaClient.CommonCode.BRIDATOConstantesSQL.sCHAMP_DOC_CRIT_DOC_CRIT_VALEUR + "=" + outilSQL.Quote(critere.valeurs[0]);
                    if (critere.valeurs.Length > 1)
                    {
                        for (int i = 1; i < critere.valeurs.Length; i++)
                        {
                            sCondition +=" OR " + BRIDATO.DiaClient.CommonCode.BRIDATOConstantesSQL.sNOM_TABLE_DOC_CRIT + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE 
                                + BRIDATO.DiaClient.CommonCode.BRIDATOConstantesSQL.sCHAMP_DOC_CRIT_DOC_CRIT_VALEUR + "=" + outilSQL.Quote(critere.valeurs[i]);
                        }
                    }
                    sCondition += ")";
                }
                sCondition += ")";
            }
            SQLSelectEnregistrements(sCondition);
            return enregistrements;
        }

        /// <summary>
        /// With adrid 0 (the default), values for the code are read across all folders through the
        /// secured select. Otherwise they are limited to one folder, with the id quoted as a
        /// string.
        /// </summary>
        public BRIDATOEnrDoc_crit[] getValeursCritereDossier(String value, long adrid = 0)
        {
            if(adrid == 0)
            {
                SQLSelectEnregistrementsAvecSecurite("doc_crit.critged_code = " + outilSQL.Quote(value));
            }else
            {
                SQLSelectEnregistrements("doc_crit.critged_code = " + outilSQL.Quote(value) + 
                    " AND " + BRIDATO.DiaClient.CommonCode.BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATO.DiaClient.CommonCode.BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_ADR_ID
                    + "=" + outilSQL.Quote(adrid.ToString())
                    );
            
            }
            return enregistrements;
        }

        /// <summary>
        /// Récupère la liste de documents à transférer au client pour les documents de paie
        /// </summary>
        /// <param name="dateDebut"></param>
        /// <returns></returns>
        public string getDocumentsDIFFUEMPetACTPAIE(string dateDebut)
        {
            // The cast throws InvalidCastException if the connection does not implement
            // IACDConnexionDia; its current address supplies the folder id.
            IACDConnexionDia cnxDia = (IACDConnexionDia)this.cnx;
            // Builds and returns SQL text without running it. It selects the DAA_IDs of the
            // current folder's documents created on or after dateDebut that have a non-empty
            // ACTPAIE criterion and no DIFFUEMP criterion, or an empty or null one.
            string sRequete = "SELECT DOCARBOADR.DAA_ID FROM DOC_ARBO_ADR AS DOCARBOADR ";

            sRequete += "JOIN DOC_CRIT as DOC_CRITEMP ON ( DOCARBOADR.DAA_ID = DOC_CRITEMP.DAA_ID AND DOC_CRITEMP.CRITGED_CODE='ACTPAIE' AND DOC_CRITEMP.DOC_CRIT_VALEUR != '' ) ";

            // A LEFT JOIN keeps documents lacking a DIFFUEMP row; the WHERE clause then accepts
            // them through the "is Null" test.
            sRequete += "LEFT JOIN DOC_CRIT AS DOCCRITCRIT ON ( DOCARBOADR.DAA_ID = DOCCRITCRIT.DAA_ID AND DOCCRITCRIT.CRITGED_CODE='DIFFUEMP') ";

            sRequete += "LEFT JOIN DOCUMENT AS DOCTEMP ON (DOCARBOADR.DOC_ID = DOCTEMP.DOC_ID) ";

            sRequete += "WHERE (DOCCRITCRIT.DOC_CRIT_VALEUR = '' OR DOCCRITCRIT.DOC_CRIT_VALEUR is Null) ";
            sRequete += "AND DOCTEMP.DOC_DATE_CREAT >= " + outilSQL.Quote(dateDebut) + " AND DOCARBOADR.ADR_ID=" + cnxDia.adresseEnCours.idId.ToString();

            return sRequete;
        }
    }

}
