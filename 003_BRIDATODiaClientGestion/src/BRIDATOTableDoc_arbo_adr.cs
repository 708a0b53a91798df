using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.Log;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED.Enum;
using BRIDATO.DiaClient.Gestion.GED.Filtre;
using BRIDATO.DiaClient.Gestion.Attribut;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Permet de visualiser une arborescence de document conforme SQL
    /// </summary>
    /// <history>
    /// 02/02/2017 Création
    /// </history>
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    [BRIDATOAttributSecuriteDocDiffusable]
    class BRIDATOTableDoc_arbo_adr : BRIDATOTable<BRIDATOEnrDoc_arbo_adr>
    {
        #region Constructors

        /// <summary>
        ///  {@inheritDoc}
        /// </summary>
        public BRIDATOTableDoc_arbo_adr(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        internal BRIDATOTableDoc_arbo_adr(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDoc_arbo_adr);
        }
        #endregion Constructors

        #region Accesseurs

        /// <summary>
        ///  Accesseurs sur la propriété documents
        ///  Tableau de document.
        ///  Le tableau des documents est feignant s'il n est pas déja present la sortie est vide meme s'il y a des enregistrements.
        /// </summary>
        public BRIDATOEnrDocument[] documents
        {
            get { return getArrayTableLie("documents").Cast<BRIDATOEnrDocument>().ToArray(); }
        }
        #endregion Accesseurs

        #region methodes privées

        /// <summary>
        /// SQL : recuperation du plan de classement utilisé
        /// </summary>
        /// <param name="iAdrId"></param>
        /// <param name="filtreGed"></param>
        /// <returns></returns>
        public long[] recupPlanDeClassementUtilise(long iAdrId, BRIDATOGedFiltre filtreGed = null)
        {
            string[] tcolonne = { "DOC_ARBO_ADR.ARBOGED_ID" };
            // DAA_ID_VERSIONNING=0 keeps only current documents. Older versions carry the id of
            // their current row there, as recupListeDocumentsVersion relies on.
            string condition = "DOC_ARBO_ADR.ADR_ID=" + iAdrId.ToString() + " AND DOC_ARBO_ADR.DAA_ID_VERSIONNING=0";
            if (filtreGed != null)
            {
                if (filtreGed.isFiltreAvecCritere())
                {
                    var Docs = new BRIDATOTableDoc_crit(cnx);
                    return Docs.recupPlanDeClassementUtilise(iAdrId, filtreGed);
                }
                else if (cnx.getVersionBase() >= 515 && filtreGed.isFiltreFullText() && (this.GetType() == typeof(BRIDATOTableDoc_arbo_adr)))
                {
                    var tableDoc = new BRIDATOTableDoc_arbo_adrMemo(cnx);
                    return tableDoc.recupPlanDeClassementUtilise(iAdrId, filtreGed);
                }
                condition += filtreGed.getConditionSQL(cnx);
            }
            // Plan ids are distinct, and every returned column is flattened into the list.
            object[][] tab = SQLDistinct(tcolonne, condition);
            List<long> tabRetour = new List<long>();
            foreach (object[] donnees in tab)
                foreach (object donnee in donnees)
                    tabRetour.Add(Convert.ToInt64(donnee));
            return tabRetour.ToArray();
        }


        /// <summary>
        /// Calcul le nombre de documents.
        /// 
        /// </summary>
        /// <param name="iAdrId">L'identifiant GED du dossier en cours</param>
        /// <param name="filtreGed">Le filtre à appliquer</param>
        /// <returns>Le nombre de documents</returns>
        public int recupNbDoc(long iAdrId, BRIDATOGedFiltre filtreGed = null)
        {
            string condition = "DOC_ARBO_ADR.ADR_ID=" + iAdrId.ToString() + " AND DOC_ARBO_ADR.DAA_ID_VERSIONNING=0";
            string[] retour = { "DOC_ARBO_ADR.ADR_ID" };

            if (filtreGed != null)
            {
                if (filtreGed.isFiltreAvecCritere())
                    return ((shema.isModeArchive()) ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx)).recupNbDoc(iAdrId, filtreGed);
                else if (filtreGed.isFiltreFullText())
                {
                    // The exact type test means only the base and archive tables hand full-text
                    // filters to the memo tables. Any other derived table falls through and
                    // applies the filter's SQL condition itself.
                    if ((this.GetType() == typeof(BRIDATOTableDoc_arbo_adr)) || (this.GetType() == typeof(BRIDATOTableDoc_arbo_adr_Archive)))
                    {
                        if (shema.isModeArchive())
                            return new BRIDATOTableDoc_arbo_adrMemo_Archive(cnx).recupNbDoc(iAdrId, filtreGed);
                        else
                            return new BRIDATOTableDoc_arbo_adrMemo(cnx).recupNbDoc(iAdrId, filtreGed);
                    }
                }
                condition += filtreGed.getConditionSQL(cnx);
            }
            // The count is the first value returned by SQLCompte.
            return Convert.ToInt32(this.SQLCompte(retour, condition, "*").Values.FirstOrDefault());
        }

        /// <summary>
        /// Calcul le nombre de documents dans chaque dossier autorisé.
        /// Note: Technique pour la multidiffusion des documents, le même document peut apparaître dans plusieurs dossiers différents. Dans ce cas, il sera compté 2 fois.
        /// </summary>
        /// <param name="iAdrId">L'identifiant GED du dossier en cours</param>
        /// <param name="filtreGed">Le filtre à appliquer</param>
        /// <returns>Le nombre de documents</returns>
        /// <history>
        /// 01/09/2010   Création POC W4
        /// </history>
        public Dictionary<long, int> recupNbDocParPlanDeClassement(long iAdrId, BRIDATOGedFiltre filtreGed = null)
        {
            string condition = "DOC_ARBO_ADR.ADR_ID=" + iAdrId.ToString() + " AND DOC_ARBO_ADR.DAA_ID_VERSIONNING=0";
            if (((IACDConnexionDia)cnx).estUnClient)
            {
                // Client connections see only shareable documents. The criteria and memo
                // delegations below build their own conditions.
                condition += " AND DOCUMENT.DOC_B_DIFFUSABLE=1";
            }
            string[] retour = { "DOC_ARBO_ADR.ARBOGED_ID" };
            if (filtreGed != null)
            {
                if (filtreGed.isFiltreAvecCritere())
                    return ((shema.isModeArchive()) ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx)).recupNbDocParPlanDeClassement(iAdrId, filtreGed);
                else if (filtreGed.isFiltreFullText())
                {
                    if ((this.GetType() == typeof(BRIDATOTableDoc_arbo_adr)) || (this.GetType() == typeof(BRIDATOTableDoc_arbo_adr_Archive)))
                    {
                        if (shema.isModeArchive())
                            return new BRIDATOTableDoc_arbo_adrMemo_Archive(cnx).recupNbDocParPlanDeClassement(iAdrId, filtreGed);
                        else
                            return new BRIDATOTableDoc_arbo_adrMemo(cnx).recupNbDocParPlanDeClassement(iAdrId, filtreGed);
                    }
                }
                condition += filtreGed.getConditionSQL(cnx);
            }
            Dictionary<string[], decimal> dico = this.SQLCompte(retour, condition, "*");
            Dictionary<long, int> dicoRetour = new Dictionary<long, int>();
            for (int i1 = 0; i1 < dico.Count; i1++)
            {
                // Each key array holds the plan id in position 0, and the value is its document
                // count.
                dicoRetour.Add(Convert.ToInt64(dico.Keys.ElementAt(i1)[0]), Convert.ToInt32(dico.Values.ElementAt(i1)));
            }
            return dicoRetour;
        }


        /// <summary>
        ///     Permet de calculer le nb de document par planDeClassement dans un dossier donné 
        /// </summary>        
        public Dictionary<long, int> recupNbDocParPlanDeClassement(BRIDATOEnrAdresse adresse = null)
        {
            string condition = "DOC_ARBO_ADR.DAA_ID_VERSIONNING=0";
            string[] retour = { "DOC_ARBO_ADR.ARBOGED_ID" };

            if (adresse != null)
            {
                // ADR_ID 0 brings in plans shared by every folder as well as the folder's own
                // plans. Without an address, every folder is counted.
                condition += " AND ( ARBOGED_ID IN ( SELECT ARBOGED_ID FROM ARBOGED WHERE ADR_ID IN ( 0 ," + adresse.idId.ToString() + ")))";

            }
            // Loading of linked tables is turned off only for this count and set back to true
            // afterwards.
            base.bRecuperesLesValeursDesTablesLies = false;
            // This counts DAA_ID per plan, with no shareability or filter condition.
            Dictionary<string[], decimal> dico = this.SQLCompte(retour, condition, "DOC_ARBO_ADR.DAA_ID");
            base.bRecuperesLesValeursDesTablesLies = true;
            Dictionary<long, int> dicoRetour = new Dictionary<long, int>();
            for (int i1 = 0; i1 < dico.Count; i1++)
            {
                dicoRetour.Add(Convert.ToInt64(dico.Keys.ElementAt(i1)[0]), Convert.ToInt32(dico.Values.ElementAt(i1)));
            }

            return dicoRetour;
        }


        /// <summary>
        /// Calcul le planDeClassement diffusable.
        /// </summary>
        /// <param name="iAdrid"></param>
        /// <param name="filtreGed"></param>
        /// <param name="bavecPdcVide"></param>
        /// <returns></returns>
        /// <history>
        /// 02/01/2017   Création
        /// </history>
        public long[] recupPlanDeClassementDiffusable(long iAdrid, BRIDATOGedFiltre filtreGed = null, bool bavecPdcVide = false)
        {
            string[] tcolonne = { "DOC_ARBO_ADR.ARBOGED_ID" };
            string condition = "DOC_ARBO_ADR.ADR_ID=" + iAdrid.ToString() + " AND DOCUMENT.DOC_B_DIFFUSABLE=1 AND DOC_ARBO_ADR.DAA_ID_VERSIONNING=0";
            if (filtreGed != null)
            {
                if (filtreGed.isFiltreAvecCritere())
                {
                    // Criteria filters are counted by the criteria table, in its archive form when
                    // the schema is in archive mode.
                    return ((shema.isModeArchive()) ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx))
                        .recupPlanDeClassementDiffusable(iAdrid, filtreGed);
                }
                else if (filtreGed.isFiltreFullText())
                {
                    if ((this.GetType() == typeof(BRIDATOTableDoc_arbo_adr)) || (this.GetType() == typeof(BRIDATOTableDoc_arbo_adr_Archive)))
                    {
                        if (shema.isModeArchive())
                            return new BRIDATOTableDoc_arbo_adrMemo_Archive(cnx).recupPlanDeClassementDiffusable(iAdrid, filtreGed, false);
                        else
                            return new BRIDATOTableDoc_arbo_adrMemo(cnx).recupPlanDeClassementDiffusable(iAdrid, filtreGed, false);
                    }
                }
                condition += filtreGed.getConditionSQL(cnx);
            }

            object[][] tab = SQLDistinct(tcolonne, condition, "", true);

            List<long> tabRetour = new List<long>();
            for (int i1 = 0; i1 < tab.Count(); i1++)
            {
                tabRetour.Add(Convert.ToInt64(tab[i1][0]));
            }
            return tabRetour.ToArray();
        }

        /// <summary>
        /// Permet de récupérer la liste des documents avec la liaison avec le dossier
        /// </summary>
        /// <param name="iAdrId"></param>
        /// <param name="filtreGed"></param>
        /// <returns></returns>
        /// <history>
        /// 03/09/2010     Création POC W4           
        /// </history>
        public BRIDATOEnrDoc_arbo_adr[] recupListeDocuments(long iAdrId, BRIDATOGedFiltre filtreGed)
        {
            string condition = "DOC_ARBO_ADR.ADR_ID=" + iAdrId.ToString() + " AND DOC_ARBO_ADR.DAA_ID_VERSIONNING=0";

            if (filtreGed != null)
            {
                if (filtreGed.isFiltreAvecCritere())
                    return ((shema.isModeArchive()) ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx)).recupListeDocuments(iAdrId, filtreGed, false);
                else if (filtreGed.isFiltreFullText())
                {
                    if ((this.GetType() == typeof(BRIDATOTableDoc_arbo_adr)) || (this.GetType() == typeof(BRIDATOTableDoc_arbo_adr_Archive)))
                    {
                        if (shema.isModeArchive())
                            return new BRIDATOTableDoc_arbo_adrMemo_Archive(cnx).recupListeDocuments(iAdrId, filtreGed);
                        else
                            return new BRIDATOTableDoc_arbo_adrMemo(cnx).recupListeDocuments(iAdrId, filtreGed);
                    }
                }
                condition += filtreGed.getConditionSQL(cnx);
            }
            // Newest first by creation date. The row limit comes from the filter and is empty when
            // there is no filter.
            SQLSelectEnregistrementsAvecSecurite(condition, "DOC_DATE_CREAT DESC", (filtreGed != null) ? filtreGed.getLimit() : "");
            List<BRIDATOEnrDoc_arbo_adr> listeRetour = new List<BRIDATOEnrDoc_arbo_adr>(enregistrements);
            // Rows without a document are dropped from the result. Criteria and plans are still
            // attached to every loaded row, and those rows are the same objects that are returned.
            listeRetour.RemoveAll(T => T.oDocument == null); // suppression des ligne dont le document est null,

            if (enregistrements.Length > 0)
            {
                if ((filtreGed != null) && filtreGed.Criteres)
                    (shema.isModeArchive() ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx)).AffecteCriteresDocuments(enregistrements);
                if ((filtreGed != null) && filtreGed.Arborescence)
                {
                    var tableArboged = new BRIDATOTableArboged(cnx);
                    tableArboged.AffecterArbogedAuxDocuments(enregistrements);
                }
            }

            return listeRetour.ToArray();
        }


        /// <summary>
        /// Permet de récupérer l'enregistrement en fonction des id passer en parametre
        /// </summary>
        /// <param name="iDaaIds">les ids a récupérer</param>
        /// <returns>Le ou les enregistrements resultant de la requete</returns>
        public BRIDATOEnrDoc_arbo_adr[] recupDocuments(long[] iDaaIds, BRIDATOGedFiltre filtreGed)
        {
            // No filter condition is applied here. The filter only decides whether criteria are
            // attached.
            SQLSelectEnregistrementsAvecSecurite(outilSQL.construitConditionIn(iDaaIds, "DOC_ARBO_ADR.DAA_ID"));
            if ((filtreGed != null) && filtreGed.Criteres)
                (shema.isModeArchive() ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx)).AffecteCriteresDocuments(enregistrements);
            return enregistrements;
        }
        /// <summary>
        /// Permet de récupèrer un enregistrement ; [iTEMG] amélioration du message a afficher pout le secure web mobile
        /// </summary>
        /// <param name="iDaaId"></param>
        /// <param name="filtreGed"></param>
        /// <returns></returns>
        public BRIDATOEnrDoc_arbo_adr recupDocument(long iDaaId, BRIDATOGedFiltre filtreGed)
        {
            string condition = "DOC_ARBO_ADR.DAA_ID=" + iDaaId.ToString();
            if (filtreGed != null)
            {
                if (filtreGed.isFiltreAvecCritere())
                    return (shema.isModeArchive() ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx)).recupDocument(iDaaId, filtreGed);
                else if (filtreGed.isFiltreFullText())
                {
                    if ((this.GetType() == typeof(BRIDATOTableDoc_arbo_adr)) || (this.GetType() == typeof(BRIDATOTableDoc_arbo_adr_Archive)))
                    {
                        // This branch picks the archive memo table by the object's type, whereas
                        // the other methods use shema.isModeArchive().
                        if (this.GetType() == typeof(BRIDATOTableDoc_arbo_adr_Archive))
                            return new BRIDATOTableDoc_arbo_adrMemo_Archive(cnx).recupDocument(iDaaId, filtreGed);
                        else
                            return new BRIDATOTableDoc_arbo_adrMemo(cnx).recupDocument(iDaaId, filtreGed);
                    }
                }
                condition += filtreGed.getConditionSQL(cnx);
            }
            SQLSelectEnregistrementsAvecSecurite(condition);
            if (enregistrements.Length > 0)
            {
                if ((filtreGed != null) && filtreGed.Criteres)
                {
                    (shema.isModeArchive() ? new BRIDATOTableDoc_crit_Archive(cnx) : new BRIDATOTableDoc_crit(cnx)).AffecteCriteresDocuments(enregistrements);
                }
                if ((filtreGed != null) && filtreGed.Arborescence)
                {
                    var tableArboged = new BRIDATOTableArboged(cnx);
                    tableArboged.AffecterArbogedAuxDocuments(enregistrements);
                }
            }
            // When nothing comes back under security, the row is read again without it. If it
            // exists with a document, the caller is refused access. A client connection gets a
            // specific message when the document is not shareable.
            if (enregistrements.Length == 0)
            {
                var daa = (shema.isModeArchive() ? new BRIDATOTableDoc_arbo_adr_Archive(cnx) : new BRIDATOTableDoc_arbo_adr(cnx)).SQLSelectUnEnregistrement(iDaaId);
                if ((daa != null) && (daa.oDocument != null))
                {
                    if ((!daa.oDocument.bDiffusable) && ((IACDConnexionDia)cnx).estUnClient)
                        throw new BRIDATOExceptionGedDocumentInaccessible("L'accès iGed n'est pas autorisé pour ce document.");
                    else
                        throw new BRIDATOExceptionGedDocumentInaccessible("Le document est inaccesible pour des raisons de sécurité.");
                }
                // A current-mode table retries in the archive table when that table exists. An
                // archive table goes straight to "inexistant".
                if (!shema.isModeArchive())
                {
                    var TableDoc_arbo_adr_Archive = new BRIDATOTableDoc_arbo_adr_Archive(cnx);
                    if (TableDoc_arbo_adr_Archive.Exists())
                        return TableDoc_arbo_adr_Archive.recupDocument(iDaaId, filtreGed);
                }

                throw new BRIDATOExceptionGedDocumentInaccessible("Le document est inexistant.");
            }
            else
                return enregistrements.First();
        }
        /// <summary>
        /// Permet de savoir si le document est bien dans un dossier accessible
        /// </summary>
        /// <param name="daaATester">le document en question</param>
        /// <returns>Vrai si le document est bien bien dans un dossier accessible sinon false</returns>
        public bool isDocumentAutorise(BRIDATOEnrDoc_arbo_adr daaATester)
        {
            var tb = new BRIDATOTableArboged(cnx);
            BRIDATOGedParamPlanDeClassement parametrageRecup = new BRIDATOGedParamPlanDeClassement();
            parametrageRecup.bArchive = daaATester.bArchive;
            parametrageRecup.filtreGed = new BRIDATOGedFiltre();
            // The search is limited to this single link id and one document. Authorised means the
            // plan search returns at least that one document.
            parametrageRecup.filtreGed.nbDoc = 1;
            parametrageRecup.filtreGed.filtreSpecifique = new GED.Filtre.BRIDATOGedFiltreSpecifique();
            parametrageRecup.filtreGed.filtreSpecifique.ajouteDaaId(daaATester.idId);
            // A missing plan is loaded onto the argument itself, so the caller's record is
            // modified.
            if (daaATester.oArboged == null)
                daaATester.oArboged = tb.recupEnr(daaATester.idArboged);
            // System plans (iSysteme > 0) are searched only when the document's own plan is one.
            parametrageRecup.bAvecSysteme = daaATester.oArboged.iSysteme > 0;
            var docs = BRIDATOTableArboged.recupeDocumentsFromPlanDeClassement(tb.recupPlanDeClassementDossierNonVideAvecDocument(daaATester.idAdr, parametrageRecup));
            return docs.Length > 0;
        }

        /// <summary>
        /// recuperation de l'ensemble des versions d'un document V1, V2 , V3 .....
        /// </summary>
        /// <param name="daaIdVersion"></param>
        /// <returns></returns>
        public BRIDATOEnrDoc_arbo_adr[] recupListeDocumentsVersion(long daaIdVersion)
        {
            SQLSelectEnregistrementsAvecSecurite("DOC_ARBO_ADR.DAA_ID_VERSIONNING=" + daaIdVersion.ToString());
            return enregistrements;
        }

        /// <summary>
        ///     recupere l'amplitude d'année concernée par le document
        ///     100 : Toutes
        ///     141 : 04/14
        /// </summary>
        /// <param name="daa"></param>
        public string recupaznommage(BRIDATOEnrDoc_arbo_adr daa)
        {
            string strretour = "";
            string[] paramdaa = { daa.idId.ToString() };
            object[][] retour;
            // Archived links use the archive naming function. The result is empty when the
            // function returns no row.
            if (daa.bArchive == false)
                retour = ExecuteFunctionSQL("AZGEDNOMMAGEDOCSORTIE", paramdaa);
            else
                retour = ExecuteFunctionSQL("AZGEDNOMMAGEARCHIVE", paramdaa);
            if (retour.Count() > 0)
                strretour = retour[0][0].ToString();

            return strretour;
        }
        /// <summary>
        /// Permet de récupèrer le document en question
        /// </summary>
        /// <param name="daa">le document a récupèrer</param>
        /// <param name="decrypte"></param>
        /// <returns>le fichier du document</returns>
        public System.IO.FileInfo getDocument(BRIDATOEnrDoc_arbo_adr daa, bool decrypte = true)
        {
            var DocTable = new BRIDATOTableDoc_arbo_adr(cnx);
            // When daa is null or not authorised, this FileInfo is returned as is and no file is
            // fetched.
            System.IO.FileInfo fic = new System.IO.FileInfo("@\\");
            if ((daa != null) && DocTable.isDocumentAutorise(daa))
            {
                // The local file name is built from the naming function, the database and the web
                // session, so two sessions do not share a file.
                fic = BRIDATOFile.getNomFichierGed(DocTable.recupaznommage(daa), cnx.getIdentifiantBase(), cnx.getIdentifiantSessionWeb());
                var tableDocblob = new BRIDATOTableDocblob(cnx);
                tableDocblob.getDocumentGed(daa, fic, decrypte);
            }
            return fic;
        }

        private class diffusabilite
        {
            public bool bavalider;
            public bool bdiffusable;
        }

        private diffusabilite calculDiffusabilite(BRIDATOEnrArboged arboged, string extension, bool bdocvalide = false)
        {
            diffusabilite retour = new diffusabilite();
            // Plan id 0 returns both flags false without reading the parameters.
            if (arboged.idId == 0)
                return retour;

            List<string> listeExt = new List<string>();
            bool bvalideUniquement = false;
            BRIDATO.DiaClient.Gestion.Parametres.BRIDATOParametres pp = new BRIDATO.DiaClient.Gestion.Parametres.BRIDATOParametres(cnx);
            var paramMemo = pp.getParamMemo("GED", "PARAM_DOC_DIFFU");

            // Unreadable XML is ignored. In that case no extension list applies and
            // bvalideUniquement stays false.
            if (!string.IsNullOrEmpty(paramMemo))
                try
                {
                    BRIDATO.SQL.Util.BRIDATOXml x = new BRIDATO.SQL.Util.BRIDATOXml(paramMemo, true);
                    int nbItem = x.getCount("DOCUMENT/strConfigDiffusabilite/tabext/item");
                    for (int i = 0; i < nbItem; i++)
                        listeExt.Add(x.getvalue("DOCUMENT/strConfigDiffusabilite/tabext/item", i));
                    bvalideUniquement = (x.getvalue("DOCUMENT/strConfigDiffusabilite/bvalideuniquement", 0) == "1");
                }
                catch { }

            retour.bavalider = arboged.bAvalider;

            // A plan that is not shareable always gives false. When bvalideuniquement is set, a
            // document that is not yet validated in a plan requiring validation also gives false.
            // Otherwise the extension list decides, and an empty list allows every type.
            if ((bvalideUniquement && (!bdocvalide) && retour.bavalider) || (!arboged.bDiffusable))
                retour.bdiffusable = false;
            else
                if (listeExt.Count > 0)
            {
                // Only the part after the first dot counts. For example, "PDF" gives "pdf", ".pdf"
                // gives "pdf" and "a.pdf.bak" gives "pdf".
                string type = extension.ToLower();
                if (type.IndexOf(".") >= 0)
                    type = type.Split('.')[1];
                retour.bdiffusable = listeExt.Contains(type);
            }
            else

                retour.bdiffusable = true;

            return retour;
        }

        /// <summary>
        /// Permet d'ajouter un document
        /// </summary>
        /// <param name="daa">Le document à ajouter (dossier, plan de classement, critères...)</param>
        /// <param name="sFile">Le fichier associé au document</param>
        /// <param name="bForceAjoutDansPdc">Passer à true pour qu 'un document avec un plan de classement en lecture seul soit ajouté quand même</param>
        /// <param name="crypte">Le fichier est-il crypté ?</param>
        /// <returns></returns>
        public BRIDATOEnrDoc_arbo_adr ajouteDocument(BRIDATOEnrDoc_arbo_adr daa, string sFile, bool bForceAjoutDansPdc = false, bool crypte = true)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.GED, BRIDATOEnumLogClasse.SQL, "Stockage du fichier " + sFile);
            var TableDocblob = new BRIDATOTableDocblob(cnx);
            System.IO.FileInfo fic = new System.IO.FileInfo(sFile);
            if ((fic == null) || (!fic.Exists))
                throw new BRIDATOException("Le fichier " + sFile + " n'existe pas ou est inaccessible.");

            if (daa.oDocument == null)
            {
                daa.oDocument = new BRIDATOEnrDocument();
                daa.oDocument.gestionEnr = new BRIDATOGestionEnr(false);
            }

            if (string.IsNullOrEmpty(daa.oDocument.sNom))
                daa.oDocument.sNom = Path.GetFileNameWithoutExtension(sFile);
            daa.oDocument.sNomficOrigine = BRIDATOFile.valideNomFichier(daa.oDocument.sNom);
            daa.oDocument.sType = Path.GetExtension(sFile).Replace(".", "");
            daa.oDocument.idTaille = fic.Length;
            if (string.IsNullOrEmpty(daa.oDocument.dhDateCreat))
            {
                // The earlier of the last-write and creation times is used, as yyyyMMddHHmm, for
                // example 202403151030. A year of 1601 means the file system returned no time, so
                // the current time is used instead.
                daa.oDocument.dhDateCreat = (new DateTime[] { fic.LastWriteTime, fic.CreationTime }).Min().ToString("yyyyMMddHHmm");
                if (daa.oDocument.dhDateCreat.Substring(0, 4) == "1601")
                    daa.oDocument.dhDateCreat = DateTime.Now.ToString("yyyyMMddHHmm");
            }

            if (daa.oDocument.oCollab == null)
            {
                daa.oDocument.oCollab = ((IACDConnexionDia)cnx).collabEnCours;
                if (daa.oDocument.oCollab == null)
                {
                    BRIDATOTableCollab tableCollab = new BRIDATOTableCollab(cnx);
                    daa.oDocument.oCollab = tableCollab.getCollab("ADMIN", true);
                }
            }

            BRIDATOEnrAdresse oAdresse;
            var tb = new BRIDATOTableArboged(cnx);

            if (daa.idAdr != 0)
            {
                oAdresse = new BRIDATO.DiaClient.Gestion.BRIDATOTableAdresse(cnx).getDossier(daa.idAdr, true);
                if (oAdresse == null)
                    throw new BRIDATOException("Dossier " + daa.idAdr.ToString() + " introuvable ou inaccessible pour l'utilisateur courant.");

                if (oAdresse.oGenre == null)
                    throw new BRIDATOException("Dossier " + daa.idAdr.ToString() + " sans genre connu.");

                // The current exercise is used only when the code is empty and the caller never
                // set it. A code set explicitly, even an empty one, must exist for the folder or
                // the add fails.
                if (string.IsNullOrEmpty(daa.sExoCode) && (!daa.isPropertyModifiee("sExoCode")))
                {
                    var tbexo = new BRIDATOTableExercice(cnx);
                    BRIDATOEnrExercice exo = tbexo.getExercicecourant(daa.idAdr);
                    if (exo != null)
                        daa.sExoCode = exo.sCode;
                }
                else
                {
                    var tbexo = new BRIDATOTableExercice(cnx);
                    if (tbexo.getExcercice(daa.idAdr, daa.sExoCode) == null)
                        throw new BRIDATOException("L'exercice demandé (" + daa.sExoCode + ") n'existe pas pour le " + ((IACDConnexionDia)cnx).getTerminologie("ADRESSE", false).ToLower() + " " + oAdresse.sNom);
                }
            }
            else
                oAdresse = new BRIDATOEnrAdresse();
            var racine = (BRIDATOGedRacine)tb.recupPlanDeClassementCompletDossier(oAdresse);

            var pdc = BRIDATOTableArboged.trouveArbogedDansRacine(daa.idArboged, racine);


            if (!bForceAjoutDansPdc)
            {
                if ((pdc == null) || (pdc.bLectureSeul))
                    throw new BRIDATOException("Plan de classement " + daa.idArboged.ToString() + " introuvable ou inaccessible pour l'utilisateur courant.");
            }
            else if (bForceAjoutDansPdc) // ici on ajoute le document même si le plan de classement est en lecture seul
            {
                // Forcing skips the per-user tree lookup. The plan record is read directly, and
                // its read-only flag is cleared on this in-memory copy only.
                pdc = tb.recupEnr(daa.idArboged);
                if (pdc != null) // l'enregistrement en lecture seul est extrait, on le set en mode lecture/écriture
                    pdc.bLectureSeul = false;
                else
                    throw new BRIDATOException("Plan de classement " + daa.idArboged.ToString() + " introuvable ou inaccessible pour l'utilisateur courant.");
            }
            daa.oArboged = pdc;
            // Exercise rules apply only to real plans (id > 0). A mandatory exercise must be
            // present, and "no exercise" clears any code.
            if (daa.oArboged.idId > 0)
            {
                switch ((BRIDATOEnumExerciceMode)daa.oArboged.iSelexercice)
                {
                    case BRIDATOEnumExerciceMode._EXERCICE_OBLIGATOIRE:
                        if (string.IsNullOrEmpty(daa.sExoCode))
                            throw new BRIDATOException("Le plan de classement " + daa.oArboged.sLibelleComplet + " requiert un code exercice.");
                        break;
                    case BRIDATOEnumExerciceMode._EXERCICE_AUCUN:
                        if (!string.IsNullOrEmpty(daa.sExoCode))
                        {
                            BRIDATOLog.Log(BRIDATOEnumLogMetier.GED, "Plan de classement sans exercice, on l'efface.");
                            daa.sExoCode = "";
                        }
                        break;
                }
            }


            if (daa.idId == 0)
            {
                // getAzUUID returns 0 when a counter cannot be reserved. Ids already set by the
                // caller are kept.
                daa.idId = TableDocblob.getAzUUID("DOC_ARBO_ADR");
                if (daa.idId == 0)
                    throw new BRIDATOException("Erreur lors de la reservation du compteur DOC_ARBO_ADR");
            }
            if (daa.idDocblob == 0)
            {
                daa.idDocblob = TableDocblob.getAzUUID("DOCBLOB_" + daa.idAdr.ToString());
                if (daa.idDocblob == 0)
                    throw new BRIDATOException("Erreur lors de la reservation du compteur DOCBLOB");
            }
            if (daa.oDocument.idId == 0)
            {
                daa.oDocument.idId = TableDocblob.getAzUUID("DOCUMENT");
                if (daa.oDocument.idId == 0)
                    throw new BRIDATOException("Erreur lors de la reservation du compteur DOCUMENT");
            }

            var diffu = calculDiffusabilite(daa.oArboged, daa.oDocument.sType, false);
            // Values the caller set explicitly win over the values computed from the plan.
            if (!daa.oDocument.isPropertyModifiee("bAvalider"))
                daa.oDocument.bAvalider = diffu.bavalider;
            if (!daa.oDocument.isPropertyModifiee("bDiffusable"))
                daa.oDocument.bDiffusable = diffu.bdiffusable;
            if (!daa.oDocument.isPropertyModifiee("bVersionning"))
                if (pdc.idId > 0)
                    daa.oDocument.bVersionning = pdc.bVersionning;

            // From version 515, the free text goes into its own memo row and is cleared before the
            // document is saved, so it is not stored on the document row.
            if (!string.IsNullOrEmpty(daa.oDocument.s) && (cnx.getVersionBase() >= 515))
            {
                var docmemo = new BRIDATO.DiaClient.Gestion.BRIDATOEnrDoc_memo()
                {
                    idDoc = daa.oDocument.idId,
                    sDocText = daa.oDocument.s
                };
                new BRIDATOTableDoc_memo(cnx).SauvegardeEnregistrement(docmemo);
                daa.oDocument.s = "";
            }

            var tableDocu = new BRIDATOTableDocument(cnx);
            // The document is saved before the link row, and both are saved before the file is
            // stored. The naming function needs the saved link id.
            tableDocu.SauvegardeEnregistrement(daa.oDocument); //On sauvegarde le document pour avoir une référence sinon on ne peut pas aller plus loin sur la création du lien

            var tableDaa = new BRIDATOTableDoc_arbo_adr(cnx);
            tableDaa.SauvegardeEnregistrement(daa); // après la sauvegarde des coordonnees le document est visible par l'utilisateur de maniere complete.

            try
            {
                // The naming function reads the saved link row. If it fails, the name taken from
                // the file or the caller is kept.
                object[][] result = ExecuteFunctionSQL("AZGEDNOMMAGEDOCCREATION", new Object[] { daa.idId });
                daa.oDocument.sNom = result[0][0].ToString();
                tableDocu.SauvegardeEnregistrement(daa.oDocument);
            }
            catch { }
            try
            {
                TableDocblob.addDocumentGed(daa, fic, daa.oDocument.oCollab.sLocalis, crypte);
                if ((daa.criteres != null) && (daa.criteres.Length > 0))
                {
                    BRIDATOLog.Log(BRIDATOEnumLogMetier.GED, BRIDATOEnumLogClasse.SQL, "Ajout des criteres documents");
                    // Each criterion gets its back-reference to the document before saving,
                    // otherwise it would not be linked.
                    daa.criteres = daa.criteres.Select(T => { T.oDoc_arbo_adr = daa; return T; }).ToArray(); // on met a jours les criteres en mettant le document
                    var docsCri = new BRIDATOTableDoc_crit(cnx);
                    docsCri.SauvegardeEnregistrements(daa.criteres);

                    //s'il y a un critere nommé EMPLOYE et il est affecté à d'autre document, il faut modifier ces documents
                    //on affecter l'employé existant aux anciens documents 
                    //et on remplace le critere EMPLOYE par nouvau document par l'employé détecté dans le critère
                    if (daa.criteres.Where(T => T.sCodeCritere == "EMPLOYE").Count() > 0)
                    {
                        // Only the first EMPLOYE criterion value is used, even when several are
                        // present.
                        string nomEmployeEnCours = daa.criteres.Where(T => T.sCodeCritere == "EMPLOYE").Select(T => T.sValeur).First();
                        docsCri.remplaceEmploye(daa.idAdr, nomEmployeEnCours);
                    }
                }

                var tblog = new BRIDATOTableDoc_log(cnx);
                tblog.Ajouter(daa.oDocument, BRIDATOEnumTypeLog._EVE_CREATION, daa.oDocument.oCollab);
                return daa;
            }
            catch (Exception exc)
            {
                // This runs only when storing the file, criteria or log fails. The link row is
                // removed before the document row. Counters already reserved are not given back.
                tableDaa.DeleteEnregistrement(daa);
                tableDocu.DeleteEnregistrement(daa.oDocument);
                throw new BRIDATOException("Erreur lors de la création du document.\r\n" + exc.Message);
            }
        }
        /// <summary>
        /// Permet de supprimer un document dans la bd 
        /// </summary>
        /// <param name="daaid">le document a supprimer</param>
        /// <returns>vrai si la suppression se passe bien, sinon faux</returns>
        public bool supprimeDocument(long daaid)
        {
            BRIDATOGedFiltre filGed = new BRIDATOGedFiltre { Criteres = true };
            // recupDocument throws when the document cannot be found or accessed, so deletion
            // stops before any change.
            BRIDATOEnrDoc_arbo_adr daa = recupDocument(daaid, filGed);

            // on supprime d'abord les critère si le document en question en posséde
            if ((daa.criteres != null) && (daa.criteres.Count() > 0))
                new BRIDATOTableDoc_crit(cnx).DeleteEnregistrements(daa.criteres);

            string chemin = this.recupaznommage(daa);

            // on sauvegarde la liste des version pour supprimer les VERSIONNING dans l'autre table
            long[] daaidversions = this.recupArrayVersion(daaid);

            //Corriger l'associations d'évenements pour qu'automatiquement on desassocie un document supprimé
            BRIDATOTableEve_objet tableObjet = new BRIDATOTableEve_objet(cnx);
            tableObjet.supprimeobjetsliés(BRIDATOEnumTypeEvenementLie._OBJ_TYPE_DOCUMENT, daaid);

            string[] strDocId = new string[1];
            //on vérifie que le document n;'est plus attaché à personne
            if (daa.oDocument != null && daa.oDocument.idId > 0)
            {
                strDocId[0] = "DOC_ARBO_ADR.DOC_ID";
                var nbLiensDuDocument = this.SQLCompte(strDocId, "DOC_ARBO_ADR.DOC_ID=" + daa.oDocument.idId.ToString(), "*");

                // The document row and its logs are removed only when the count is below 2. The
                // logs are removed only if the document delete succeeds.
                if (nbLiensDuDocument.Keys.Count > 0 && nbLiensDuDocument.Values.First() < 2) // on détruit les propriété du document en question
                {
                    //on supprimer le doc
                    var docTb = new BRIDATOTableDocument(cnx);
                    BRIDATOEnrDocument enrDoc = docTb.SelectUnEnregistrement(daa.oDocument.idId);
                    if (docTb.DeleteEnregistrement(enrDoc))
                    {
                        //supprime les log liés au documents
                        BRIDATOTableDoc_log tbDocLog = new BRIDATOTableDoc_log(cnx);
                        tbDocLog.Supprimer(daa.oDocument.idId);
                    }
                }
            }

            // on vérifie que la LM n'est plus attachée à personne

            var tbAdr = new BRIDATOTableAdresse(cnx);
            var filtreAdr = new BRIDATO.DiaClient.Gestion.BRIDATODossierFiltre();
            filtreAdr.daaidLettredeMission = daa.idId;

            BRIDATOEnrAdresse[] dossierDuLien = tbAdr.getDossiers(filtreAdr, true);
            // Folders that point to this document as their main mission letter are reset to 0
            // before the link row is deleted.
            dossierDuLien = dossierDuLien.Select(T => { T.idDaaLmPrincipale = 0; return T; }).ToArray(); // on set la valeur à zéros
            tbAdr.SauvegardeEnregistrements(dossierDuLien);

            // on supprime maintenant l'enregistrement
            DeleteEnregistrement(daa);

            //on vérifie que le docblob n'est plus lié, sinon on génère un enregistrement DOCSUPLOG pour le signaler dans la ségrégation        
            var docblobTb = new BRIDATOTableDocblob(cnx);
            // The count runs after the delete. When no link row left in the same folder uses this
            // blob, a DOCSUPLOG entry with date yyyyMMdd and time HHmm records the orphaned blob.
            var countDaaWithBlobId = this.SQLCompte("DOC_ARBO_ADR.ADR_ID=" + daa.idAdr.ToString() + " AND DOC_ARBO_ADR.DOCBLOB_ID=" + daa.idDocblob.ToString());
            if (countDaaWithBlobId == 0)
            {
                BRIDATOEnrDocsuplog docsupblob = new BRIDATOEnrDocsuplog();
                docsupblob.dDate = DateTime.Now.ToString("yyyyMMdd");
                docsupblob.hHeure = DateTime.Now.ToString("HHmm");
                docsupblob.idAdr = daa.idAdr;
                docsupblob.idArboged = daa.idArboged;
                docsupblob.idDocblob = daa.idDocblob;
                docsupblob.idDaa = daa.idId;

                var docSupLogTb = new BRIDATOTableDocsuplog(cnx);
                docSupLogTb.SauvegardeEnregistrement(docsupblob);
            }

            return true;
        }

        /// <summary>
        /// Permet de sauvegarder un document
        /// </summary>
        /// <param name="idDaa">Le document a sauvegarder</param>
        /// <param name="sFile">fichier a inséré</param>
        /// <param name="bliberation">savoir si on libére le document ou pas</param>
        public void sauvegardeDocument(long idDaa, string sFile, bool bliberation = true)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.GED, BRIDATOEnumLogClasse.SQL, "Stockage du fichier " + sFile);
            BRIDATOTableDocblob TableDocblob = new BRIDATOTableDocblob(cnx);
            BRIDATOTableDoc_arbo_adr table = new BRIDATOTableDoc_arbo_adr(cnx);
            BRIDATOEnrDoc_arbo_adr daa = table.recupDocument(idDaa, new BRIDATOGedFiltre());
            System.IO.FileInfo fic = new System.IO.FileInfo(sFile);

            if ((fic == null) || (!fic.Exists))
                throw new BRIDATOException("Le fichier " + sFile + " n'existe pas ou est inaccessible.");

            // The check applies only when releasing. A document reserved by another collaborator
            // is refused before the stored file changes. Releasing requires a current
            // collaborator.
            if (bliberation && (!string.IsNullOrEmpty(daa.oDocument.sColCodeCnx)) && (daa.oDocument.sColCodeCnx != ((IACDConnexionDia)cnx).collabEnCours.sCode))
                throw new BRIDATOExceptionGedDocumentReservé("Le document est reservé par " + daa.oDocument.sColCodeCnx + " depuis le " + BRIDATODate.DateChaineVersDateTime(daa.oDocument.dDateCnx).ToString("dd/MM/yyyy"));

            TableDocblob.setDocumentGed(daa, fic, true);
            // The size is updated only after the new file has been stored.
            daa.oDocument.idTaille = fic.Length; // on mets a jours la taille dans le doc

            // si c'est une liberation on retire la reservation
            if (bliberation)
            {
                // Releasing clears the reservation date, time and collaborator together.
                daa.oDocument.dDateCnx = "";
                daa.oDocument.hHeureCnx = "";
                daa.oDocument.sColCodeCnx = "";
            }

            var tableDocument = new BRIDATOTableDocument(cnx);
            tableDocument.SelectUnEnregistrement(daa.oDocument.idId);
            tableDocument.SauvegardeEnregistrement(daa.oDocument);
        }

        /// <summary>
        /// Recuperation de la versionning des documents en fonction de l'id quel soit V1 ou V2 ou V3......
        /// </summary>
        /// <param name="daaid"></param>
        /// <returns>retourne un array sans le daaid dans la liste</returns>
        private long[] recupArrayVersion(long daaid)
        {
            List<long> versions = new List<long>();
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                string strReq = "select A.daa_id, D.DAA_iD, D.DOC_ID from doc_arbo_adr as S join DOC_ARBO_ADR as D" +
                    " on ( S.doc_id = d.doc_id  AND S.daa_id=" + daaid.ToString() + " AND S.daa_id_versionning=0 )" +
                    " left Join doc_arbo_adr as A on (D.daa_id=A.daa_id_versionning )"; // left permet de récupérer les enregistrements d'abord à gauche puis à droite
                if (sql.Exec(strReq))
                    while (sql.Suivant())
                    {
                        long idDaaVersion = Convert.ToInt64(sql.Col(1));
                        // Only ids equal to daaid are kept, from column 1 of each row. The result
                        // therefore contains daaid at most once per joined row.
                        if (idDaaVersion > 0 && idDaaVersion == daaid)
                            versions.Add(idDaaVersion);
                    }
            }

            return versions.ToArray();
        }
        /// <summary>
        /// Permet de savoir si le document est déjà sur le serveur
        /// </summary>
        /// <param name="adrid"></param>
        /// <param name="blobid"></param>
        /// <returns>Si l'enregistrement existe renvoi true sinon false</returns>
        public bool isExist(long adrid, long blobid)
        {
            // true when at least one link in the folder uses this blob.
            SQLSelectEnregistrements("DOC_ARBO_ADR.ADR_ID=" + adrid.ToString() + " AND DOC_ARBO_ADR.DOCBLOB_ID=" + blobid.ToString());
            return (premierEnregistrementExist());
        }


        /// <summary>
        /// Permet de récupérer, pour chaque document, ses derniers logs de création, de modification et d'accès
        /// </summary>
        /// <param name="docs"></param>
        /// <returns></returns>
        /// <history>
        /// Création 06/12/2016
        /// </history>
        public BRIDATOEnrDoc_arbo_adr_Recent[] recupListeDocumentsRecents(BRIDATOEnrDoc_arbo_adr[] docs)
        {
            //Recuperer les logs de tous les documents du dossier
            var DocLogTable = new BRIDATOTableDoc_log(cnx);
            var EnrDocLogs = DocLogTable.RecupererDernierLogsConnecte(docs.Select(T => T.oDocument).ToArray());

            //Mettre les logs avec les documents
            List<BRIDATOEnrDoc_arbo_adr_Recent> RetourRes = new List<BRIDATOEnrDoc_arbo_adr_Recent>();
            foreach (BRIDATOEnrDoc_arbo_adr doc in docs)
            {
                var RetourAvecLog = new BRIDATOEnrDoc_arbo_adr_Recent();
                RetourAvecLog.DocArboAdr = doc;
                // Logs are matched by document id. Creation takes the first creation log found,
                // while modification and access take the latest by dDate. Each is null when there
                // is none.
                var docLogs = EnrDocLogs.Where(T => T.idDoc == doc.oDocument.idId).ToArray();
                RetourAvecLog.Cree = docLogs.Where(T => T.iType == (int)BRIDATOEnumTypeLog._EVE_CREATION).FirstOrDefault();
                RetourAvecLog.Modifie = docLogs.Where(T => T.iType == (int)BRIDATOEnumTypeLog._EVE_MODIF).OrderByDescending(T => T.dDate).FirstOrDefault();
                RetourAvecLog.Vu = docLogs.Where(T => T.iType == (int)BRIDATOEnumTypeLog._EVE_IGED).OrderByDescending(T => T.dDate).FirstOrDefault();
                RetourRes.Add(RetourAvecLog);
            }

            return RetourRes.ToArray();
        }



        /// <summary>
        /// Déplace les documents vers un dossier de destination (et éventuellement vers une branche donnée)
        /// </summary>
        /// <returns>Les documents déplacés</returns>
        public BRIDATOEnrDoc_arbo_adr[] DeplacerDocumentsVersDossierDansBranche(BRIDATOEnrDoc_arbo_adr[] documents, BRIDATOEnrAdresse dossierDestination, BRIDATOEnrArboged arbogedDestination = null)
        {
            foreach (BRIDATOEnrDoc_arbo_adr document in documents)
            {
                // on récupère l'ancien blob pour la mettre dans un nouvel endroit: cela nécessite ici 2 enregistrement DOCBLOB et DOC_ARBO_ADR
                FileInfo oFile = this.getDocument(document);
                long idOldDocblob = document.idDocblob;

                // ce recalcul le NTBLOB
                document.idDocblob = this.getAzUUID("DOCBLOB_" + dossierDestination.idId.ToString());
                if (document.idDocblob == 0)
                    throw new BRIDATOException("Erreur lors de la réservation du compteur DOCBLOB");
                BRIDATOEnrAdresse dossierSource = new BRIDATOTableAdresse(cnx).getDossier(document.idAdr, true);

                document.idAdr = dossierDestination.idId;

                // controle si l'exercice sur le document en cours existe dans sinon on utilise l'exercice courant sur le doc
                if (!string.IsNullOrEmpty(document.sExoCode))
                {
                    var tbexo = new BRIDATOTableExercice(cnx);
                    // An exercise missing in the destination is replaced by the destination's
                    // current one, or null if it has none.
                    if (tbexo.getExcercice(document.idAdr, document.sExoCode) == null)
                        document.sExoCode = tbexo.getExercicecourant(document.idAdr)?.sCode;
                }

                long? oldpdc = document.idArboged;
                if (arbogedDestination != null)
                {
                    document.idArboged = arbogedDestination.idId;

                    // si le dossier d'origine est différent de la destiation
                    var listeGenreCode = new List<string>();
                    // list des genreautorisé par le net, an cas de multilevel
                    Type TypeArbo = typeof(BRIDATOEnrArboged);
                    if (!string.IsNullOrEmpty(arbogedDestination.sGenreCode))
                        listeGenreCode.Add(arbogedDestination.sGenreCode);
                    for (int gc = 2; gc < 11; gc++)
                    {
                        // Besides sGenreCode, the plan carries sGenreCode2 to sGenreCode10, read
                        // here by name (gc runs 2 to 10). If all of them are empty, any folder
                        // genre is accepted.
                        string genreCode = (string)TypeArbo.GetProperty("sGenreCode" + gc.ToString()).GetValue(arbogedDestination);
                        if (!string.IsNullOrEmpty(genreCode))
                            listeGenreCode.Add(genreCode);
                    }
                    // Genre codes are checked only when a branch is given. Without a branch, only
                    // a change of genre can move the plan.
                    if (listeGenreCode.Any() && (!listeGenreCode.Contains(dossierDestination.oGenre.sCode)))
                    {
                        throw new Exception("La branche destination n'est pas autorisée pour ce dossier.");
                    }
                }
                else if (dossierDestination.oGenre.sCode != dossierSource?.oGenre?.sCode)
                {
                    // On doit changer le pdc en prenent la racine
                    var tableArboged = new BRIDATOTableArboged(cnx);
                    var pdcRacine = (BRIDATOGedRacine)tableArboged.recupPlanDeClassementCompletDossier(dossierDestination);

                    // A plan not present in the destination genre's tree is replaced by the tree's
                    // root.
                    if (BRIDATOTableArboged.trouveArbogedDansRacine(document.idArboged, pdcRacine) == null)
                    {
                        //Prendre le bon pdc
                        document.idArboged = pdcRacine.idId;
                    }
                }

                if (document.criteres != null)
                {
                    if (oldpdc != document.idArboged) // si on a choisi une autre branche
                    {
                        // on lit tous les critères pour supprimer les critères par genre différents si diff
                        if (dossierDestination.oGenre.sCode != dossierSource?.oGenre?.sCode)
                        {
                            // on suprimer les critere du genre de l'ex dossier car non valide
                            List<BRIDATOEnrDoc_crit> critaDetruire = new List<BRIDATOEnrDoc_crit>();
                            foreach (BRIDATOEnrDoc_crit critDoc in document.criteres)
                            {
                                // When the genre changes, criteria tied to a genre are deleted
                                // from the table and removed from the array. Criteria without a
                                // genre are kept.
                                if (!string.IsNullOrEmpty(critDoc.oCritged.sGenreCode))
                                {
                                    new BRIDATOTableDoc_crit(cnx).DeleteEnregistrement(critDoc);
                                    critaDetruire.Add(critDoc);
                                }
                            }

                            List<BRIDATOEnrDoc_crit> critmaitenus = document.criteres.ToList();
                            document.criteres = critmaitenus.Except(critaDetruire).ToArray();
                        }
                    }
                }

                // on copie le blob dans les nouveau dossier en 
                BRIDATOTableDocblob tableDocblob = new BRIDATOTableDocblob(cnx);
                // The new blob is written and the record saved before the old blob is deleted, so
                // the file always exists in at least one folder. If the save fails, the old blob
                // is still in place.
                tableDocblob.addBlob(document, oFile, true);
                this.SauvegardeEnregistrement(document);
                tableDocblob.delBlob(idOldDocblob, dossierSource.idId);
            }
            return documents;
        }
        #endregion methodes privées
        /// <summary>
        /// Exception lancée en cas de document reservé.
        /// <remarks>Utiliser pour la gestion des expirations et de la réservation.</remarks>
        /// </summary>
        /// <history>
        /// 14/08/2009 	v2.1.1 	Ajout
        /// </history>
        public class BRIDATOExceptionGedDocumentReservé : BRIDATOException
        {
            /// <summary>
            /// {@inheritDoc}
            /// </summary>
            public BRIDATOExceptionGedDocumentReservé(string psMessage)
                : base(psMessage) { }
        }

        /// <summary>
        /// Exception lancée en cas de document inaccessible.
        /// <remarks>Utiliser pour la gestion Socle RGPD en diffusable.</remarks>
        /// </summary>
        public class BRIDATOExceptionGedDocumentInaccessible : BRIDATOException
        {
            /// <summary>
            /// {@inheritDoc}
            /// </summary>
            public BRIDATOExceptionGedDocumentInaccessible(string psMessage)
                : base(psMessage) { }
        }
    }
}
