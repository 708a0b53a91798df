/*
 * Builds the SQL conditions and readable summaries for document searches in the GED space, and
 * prunes or shapes the classification-plan tree shown to a client. BRIDATOGedFiltreAvance is the
 * entry point for a search. Its getConditionSQL adds its own conditions after those returned by
 * its optional BRIDATOGedFiltreCritere and BRIDATOGedFiltreExercice, and calculLibelle combines
 * their summaries in the same order. Every SQL fragment starts with " AND ", so the caller must
 * put the result after an existing WHERE clause that already reaches the DOCUMENT, DOC_ARBO_ADR
 * and DOC_CRIT tables. BRIDATOGedFiltreCriterePlanDeClassement prunes a BRIDATOGedRacine tree in
 * place by matching nodes against code/value criteria. BRIDATOSecuritePlanDeClassementClient
 * answers visibility questions from a list of allowed plan ids that it loads once, at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Descritpion du filtre de recherche avancée de documents
    /// </summary>
    [Serializable()]
    public class BRIDATOGedFiltreAvance
    {
        public BRIDATOGedFiltreAvance()
        {

        }

        /// <summary>
        /// Filtre Exercice
        /// </summary>
        public BRIDATOGedFiltreExercice filtreExercice;

        /// <summary>
        /// Filtre Critère
        /// </summary>
        public BRIDATOGedFiltreCritere filtreCritere;

        /// <summary>
        /// Filtre auteur du document
        /// </summary>
        public string sCodeCollabAuteur;
        /// <summary>
        /// Filtre service de l'auteur du document
        /// </summary>
        public string sCodeServiceAuteur;
        /// <summary>
        /// Filtre date de création du document
        /// </summary>
        public string sDateDeb;
        /// <summary>
        /// Filtre date de création du document
        /// </summary>
        public string sDateFin;
        /// <summary>
        /// Filtre numéro chronologique de création du document
        /// </summary>
        public string sNumChronoDeb;
        /// <summary>
        /// Filtre numéro chronologique de création du document
        /// </summary>
        public string sNumChronoFin;
        /// <summary>
        /// Filtre type de document
        /// </summary>
        public string sTypeDoc;

        /// <summary>
        /// Filtre diffusabilité document : voir enum
        /// </summary>
        public int iDiffusabilite;
        /// <summary>
        /// Filtre partage document : voir enum
        /// </summary>
        public int iPartage;
        /// <summary>
        /// Filtre validation document : voir enum
        /// </summary>
        public int iValidation;
        /// <summary>
        /// Filtre signature document : voir enum
        /// </summary>
        public int iSignature
        {
            get { return signature; }
            set
            {
                // Accepts -1 (no signature filter), 0, or any value defined in
                // BRIDATOEnumTypeSignature, and throws on anything else. This matters because
                // getConditionSQL writes the integer directly into the condition.
                if (value != -1 && value != 0 && !Enum.IsDefined(typeof(BRIDATOEnumTypeSignature), value))
                    throw new BRIDATOException("BRIDATOGedFiltreAvance : La valeur de iSignature n'est pas valide : " + value.ToString());
                signature = value;
            }
        }

        /// <summary>
        /// Starts at -1, so a new filter applies no signature condition until iSignature is set.
        /// </summary>
        private int signature = -1;

        /// <summary>
        /// Calcul la condition pour la recherche dans la base de donnée en fonction de ce filtre avancé
        /// </summary>
        /// <param name="cnx">Cnx de la BDD gedpro</param>
        /// <returns>SQL</returns>
        internal string getConditionSQL(BRIDATOBddCnx cnx)
        {
            // Helper bound to the same connection; every text value below goes through its Quote
            // before it is concatenated.
            BRIDATOChaineSQL oChSQL = new BRIDATOChaineSQL(cnx);
            // Starts empty and only grows by fragments that begin with " AND ". A filter with
            // nothing set therefore returns "" and leaves the caller's query unchanged.
            string sSQL = "";

            // filtre critère
            if (this.filtreCritere != null)
            {
                // Special case: a single criterion with code DIFFUEMP is not matched against
                // DOC_CRIT values, and its values are ignored. Instead, the document ids come from
                // a subquery built from the start date. This reads criteres directly, so
                // filtreCritere.criteres must be set.
                if (this.filtreCritere.criteres.Length == 1 && this.filtreCritere.criteres[0].codeCritere == "DIFFUEMP")
                {
                    string sRequeteDocs = new BRIDATOTableDoc_crit(cnx).getDocumentsDIFFUEMPetACTPAIE(this.sDateDeb);
                    // The subquery has used the start date, so the date is cleared on the object
                    // itself. The date block below then sees only sDateFin, and later
                    // getConditionSQL or calculLibelle calls on this instance no longer see a
                    // start date either.
                    sSQL += " AND " + oChSQL.construitConditionIn(sRequeteDocs, "DOC_ARBO_ADR.DAA_ID");

                    //La date n'est plus à prendre en compte dans le filtre. 
                    this.sDateDeb = null;
                }
                else
                {
                    // General case; the criteria filter returns "" for an empty criteria array.
                    sSQL += this.filtreCritere.getConditionSQL(cnx);
                }
            }

            // filtre exercice
            if (this.filtreExercice != null)
            {
                // Returns "" when bExerciceTous is set; otherwise returns an OR group over the
                // selected exercise codes.
                sSQL += this.filtreExercice.getConditionSQL(cnx);
            }

            // These filters use 0 for no restriction and 1, 2 (and 3 for validation) for the
            // listed conditions. Any other value adds nothing and raises no error.
            switch (iDiffusabilite)
            {
                case 0: break;
                case 1: sSQL += " AND DOCUMENT.DOC_B_DIFFUSABLE=1"; break;
                case 2: sSQL += " AND DOCUMENT.DOC_B_DIFFUSABLE=0"; break;
            }
            switch (iPartage)
            {
                case 0: break;
                // A document counts as shared when its daa_id appears in doc_web; case 2 keeps all
                // the others.
                case 1: sSQL += " AND daa_id IN (select daa_id FROM doc_web)"; break;
                case 2: sSQL += " AND daa_id NOT IN (select daa_id FROM doc_web)"; break;
            }
            switch (iValidation)
            {
                case 0: break;
                case 1: sSQL += " AND DOCUMENT.DOC_B_AVALIDER=1"; break;
                // Validated means a validating collaborator code is recorded. Case 3 requires both
                // that no validation is requested and that no validator is recorded.
                case 2: sSQL += " AND DOCUMENT.COL_CODE_VALID<>''"; break;
                case 3: sSQL += " AND DOCUMENT.DOC_B_AVALIDER=0 AND DOCUMENT.COL_CODE_VALID=''"; break;
            }

            ////Prise en compte de la gestion des signatures
            if (iSignature != -1)
            {
                // Every accepted value other than -1, including 0, becomes an equality test on the
                // stored signature type.
                sSQL += " AND DOCUMENT.DOC_I_TYPE_SIGNATURE=" + iSignature;
            }

            // filtre collab
            if (!String.IsNullOrEmpty(this.sCodeCollabAuteur))
            {
                // The author filter compares the collaborator code directly. The service filter
                // below instead keeps documents whose author belongs to the given service, through
                // a COLLAB subquery.
                sSQL += " AND " + "DOCUMENT.COL_CODE=" + oChSQL.Quote(this.sCodeCollabAuteur);
            }

            // filtre service
            if (!String.IsNullOrEmpty(this.sCodeServiceAuteur))
            {
                string sSQLService = "SELECT COL_CODE FROM COLLAB WHERE SERV_CODE = " + oChSQL.Quote(this.sCodeServiceAuteur);
                sSQL += " AND " + oChSQL.construitConditionIn(sSQLService, "DOCUMENT.COL_CODE");
            }

            // filtre date de création
            if (!String.IsNullOrEmpty(this.sDateDeb) || !String.IsNullOrEmpty(this.sDateFin))
            {
                // This block runs only when at least one bound is non-empty, so equality here
                // means both bounds hold the same value; the test becomes an exact match rather
                // than a range. With only sDateDeb set the test is ">=" that bound; with only
                // sDateFin set it is "<=".
                if (this.sDateDeb == this.sDateFin)
                {
                    sSQL += " AND " + "DOCUMENT.DOC_DATE_CREAT = " + oChSQL.Quote(this.sDateDeb);
                }
                else if (!String.IsNullOrEmpty(this.sDateDeb) && !String.IsNullOrEmpty(this.sDateFin))
                {
                    sSQL += " AND " + "DOCUMENT.DOC_DATE_CREAT between " + oChSQL.Quote(this.sDateDeb) + " AND " + oChSQL.Quote(this.sDateFin);
                }
                else if (!String.IsNullOrEmpty(this.sDateDeb))
                {
                    sSQL += " AND " + "DOCUMENT.DOC_DATE_CREAT >= " + oChSQL.Quote(this.sDateDeb);
                }
                else if (!String.IsNullOrEmpty(this.sDateFin))
                {
                    sSQL += " AND " + "DOCUMENT.DOC_DATE_CREAT <= " + oChSQL.Quote(this.sDateFin);
                }
            }


            // filtre numéro chronologique de création
            if (!String.IsNullOrEmpty(this.sNumChronoDeb) && !String.IsNullOrEmpty(this.sNumChronoFin))
            {
                // Both chrono bounds are required. A single bound is ignored, here and in
                // calculLibelle.
                sSQL += " AND " + "DOCUMENT.DOC_CHRONO between " + oChSQL.Quote(this.sNumChronoDeb) + " AND " + oChSQL.Quote(this.sNumChronoFin);
            }

            // filtre type
            if (!String.IsNullOrEmpty(this.sTypeDoc))
            {
                sSQL += " AND " + "DOCUMENT.DOC_TYPE=" + oChSQL.Quote(this.sTypeDoc);
            }

            return sSQL;
        }

        /// <summary>
        /// Calcul un résumé du filtre avancé
        /// </summary>
        /// <returns>libellé du filtre avancé</returns>
        internal string calculLibelle()
        {
            // Nested filters contribute first, in the same order as in getConditionSQL. Each
            // fragment ends with a comma, so the summary reads as a comma-separated list with a
            // trailing comma.
            string sLibelle = "";

            // filtre critère
            if (this.filtreCritere != null)
            {
                sLibelle += this.filtreCritere.calculLibelle();
            }

            // filtre exercice
            if (this.filtreExercice != null)
            {
                sLibelle += this.filtreExercice.calculLibelle();
            }

            // Same codes as in getConditionSQL; values outside the handled cases add nothing to
            // the label.
            switch (iDiffusabilite)
            {
                case 0: break;
                case 1: sLibelle += " Diffusable,"; break;
                case 2: sLibelle += " Non diffusable,"; break;
            }
            switch (iPartage)
            {
                case 0: break;
                case 1: sLibelle += " Partagé,"; break;
                case 2: sLibelle += " Non partagé,"; break;
            }
            switch (iValidation)
            {
                case 0: break;
                case 1: sLibelle += " A valider,"; break;
                case 2: sLibelle += " Validé,"; break;
                case 3: sLibelle += " A ne pas valider,"; break;
            }

            ////Prise en compte des signatures
            switch (iSignature)
            {
                // Labels are keyed on BRIDATOEnumTypeSignatureAvanceeDoc values; -1 and any value
                // without a case add nothing to the summary.
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.NonSigné: sLibelle += " Non signés,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.SigneValide: sLibelle += " Signés,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.SigneScelleValide: sLibelle += " Scellés,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.SigneContreSigne: sLibelle += " Contre signés,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.PourSigner: sLibelle += " A signer,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.EnCoursDeSignature: sLibelle += " En cours de signature,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.SignatureErreur: sLibelle += " En erreur de signature,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.SignatureBrouillon: sLibelle += " En brouillon signature,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.SignaturePreparation: sLibelle += " En préparation de signature,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.EnCoursDeScellement: sLibelle += " En cours de scellement,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.ScellementErreur: sLibelle += " En erreur de scellement,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.ScellementBrouillon: sLibelle += " En brouillon scellement,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.ScellementPreparation: sLibelle += " En préparation de scellement,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.PourSceller: sLibelle += " A sceller ultérieurement,"; break;
                case (int)BRIDATOEnumTypeSignatureAvanceeDoc.PourSignerSceller: sLibelle += " A signer ultérieurement,"; break;
            }

            // filtre collab
            if (!String.IsNullOrEmpty(this.sCodeCollabAuteur))
            {
                sLibelle += " Auteur=" + this.sCodeCollabAuteur + ",";
            }

            // filtre service
            if (!String.IsNullOrEmpty(this.sCodeServiceAuteur))
            {
                sLibelle += " Service=" + this.sCodeServiceAuteur + ",";
            }

            // filtre date de création
            if (!String.IsNullOrEmpty(this.sDateDeb) && !String.IsNullOrEmpty(this.sDateFin))
            {
                // Dates are held as AAAAMMJJ strings and shown through ToShortDateString, so the
                // displayed form follows the current culture. Unlike the SQL, this part appears
                // only when both bounds are set.
                sLibelle += " Créé entre le " + BRIDATODate.DateChaineVersDateTime(this.sDateDeb, BRIDATODate.Format.AAAAMMJJ).ToShortDateString() +
                    " et le " + BRIDATODate.DateChaineVersDateTime(this.sDateFin, BRIDATODate.Format.AAAAMMJJ).ToShortDateString() + ",";
            }

            // filtre numéro chronologique de création
            if (!String.IsNullOrEmpty(this.sNumChronoDeb) && !String.IsNullOrEmpty(this.sNumChronoFin))
            {
                sLibelle += " Chrono entre le " + this.sNumChronoDeb + " et le " + this.sNumChronoFin + ",";
            }

            // filtre type
            if (!String.IsNullOrEmpty(this.sTypeDoc))
            {
                sLibelle += " Type=" + this.sTypeDoc + ",";
            }

            return sLibelle;
        }

    }


    /// <summary>
    /// Décrit une liste de filtre sur les critères documentaires
    /// </summary>
    [Serializable()]
    public class BRIDATOGedFiltreCritere
    {
        /// <summary>
        /// Adresse sur l'arboresacence des documents
        /// </summary>
        public long AdrId;
        /// <summary>
        /// Liste des critères
        /// </summary>
        public BRIDATOGedConditionCritere[] criteres;

        public BRIDATOGedFiltreCritere()
        {
        }

        /// <summary>
        /// Calcul la condition pour la recherche dans la base de donnée en fonction de ce filtre avancé
        /// </summary>
        /// <param name="cnx">Cnx de la BDD gedpro</param>
        /// <returns>SQL</returns>
        internal string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL oChSQL = new BRIDATOChaineSQL(cnx);
            string sSQL = "";

            // criteres must be set before this is called. An empty array yields "".
            if (this.criteres.Length == 0)
            {
                return sSQL;
            }
            else if (this.criteres.Length == 1)
            {
                // pour optimiser la requête dans ce cas :
                BRIDATOGedConditionCritere oCondition = this.criteres[0];
                // A single criterion is tested directly on the DOC_CRIT row of the outer query:
                // the code must match and the value must equal any of the listed values. Example:
                // code C with values a and b gives " AND (DOC_CRIT.CRITGED_CODE = C AND
                // (DOC_CRIT.DOC_CRIT_VALEUR=a OR DOC_CRIT.DOC_CRIT_VALEUR=b) )", with each value
                // passed through Quote.
                sSQL += " AND (DOC_CRIT.CRITGED_CODE = " + oChSQL.Quote(oCondition.codeCritere) + " AND (";
                for (int i = 0; i < oCondition.valeurs.Length; i++)
                {
                    sSQL += "DOC_CRIT.DOC_CRIT_VALEUR=" + oChSQL.Quote(oCondition.valeurs[i]) + " OR ";
                }
                // Removes the trailing " OR " (four characters) left by the loop.
                sSQL = sSQL.Substring(0, sSQL.Length - 4);
                sSQL += ") )";
            }
            else
            {
                // Several criteria must all hold for the same document, which one DOC_CRIT row
                // cannot express. A subquery therefore self-joins DOC_CRIT once per criterion, and
                // the outer query keeps documents whose id appears in its result.
                System.Text.StringBuilder sSQLTemp = new System.Text.StringBuilder();

                // T1 is the anchor row and T2 is reserved for the optional address join, so
                // criterion aliases start at T3.
                sSQLTemp.Append("SELECT DISTINCT T1.DAA_ID FROM DOC_CRIT AS T1");
                // ajout du test sur AdrId dans la construction de la requete
                if (AdrId > 0)
                {
                    sSQLTemp.Append(" INNER JOIN DOC_ARBO_ADR AS T2 ON T1.DAA_ID = T2.DAA_ID");
                }
                for (int i = 0; i < this.criteres.Length; i++)
                {
                    // Criterion i is joined as alias T(i+3), always on T1's document id. With
                    // three criteria the aliases are T3, T4 and T5.
                    sSQLTemp.AppendFormat(" INNER JOIN DOC_CRIT AS T{0} ON T{1}.DAA_ID = T{0}.DAA_ID", i + 3, 1);
                }
                // "WHERE 1" is an always-true start, so each criterion can be appended with a
                // leading AND.
                sSQLTemp.Append(" WHERE 1");
                for (int i = 0; i < this.criteres.Length; i++)
                {
                    // A single value uses equality and several values use an IN condition. A
                    // criterion with an empty value array places no restriction on the document.
                    if (this.criteres[i].valeurs.Length == 1)
                    {
                        sSQLTemp.AppendFormat(" AND T{0}.CRITGED_CODE = {1} AND T{0}.DOC_CRIT_VALEUR = {2}",
                            i + 3, oChSQL.Quote(this.criteres[i].codeCritere), oChSQL.Quote(this.criteres[i].valeurs[0]));
                    }
                    else if (this.criteres[i].valeurs.Length > 1)
                    {
                        sSQLTemp.AppendFormat(" AND T{0}.CRITGED_CODE = {1} AND T{0}.{2}",
                            i + 3, oChSQL.Quote(this.criteres[i].codeCritere), oChSQL.construitConditionIn(this.criteres[i].valeurs, "DOC_CRIT_VALEUR"));
                    }
                }

                // ajout de la condition sur l'adresse d'ARBOGED
                if (AdrId > 0)
                {
                    // AdrId is a long and is written directly. It limits results to documents
                    // filed under that tree address; 0 or a negative value means no address
                    // restriction.
                    sSQLTemp.AppendFormat(" AND T2.ADR_ID = {0}", AdrId);
                }

                // The whole subquery becomes an IN condition on the outer DOC_CRIT.DAA_ID.
                sSQL += " AND " + oChSQL.construitConditionIn(sSQLTemp.ToString(), "DOC_CRIT.DAA_ID");
            }

            return sSQL;
        }

        /// <summary>
        /// Calcul un résultat du filtre critère
        /// </summary>
        /// <returns></returns>
        internal string calculLibelle()
        {
            // Builds "code=v1 ou v2," for each criterion; the Substring removes the last " ou "
            // (four characters).
            string sLibelle = "";
            foreach (BRIDATOGedConditionCritere critere in this.criteres)
            {
                sLibelle += critere.codeCritere + "=";
                for (int i = 0; i < critere.valeurs.Length; i++)
                {
                    sLibelle += critere.valeurs[i] + " ou ";
                }
                sLibelle = sLibelle.Substring(0, sLibelle.Length - 4);
                sLibelle += ",";
            }
            return sLibelle;
        }

        /// <summary>
        /// Décrit un critère (format unique pour toutes les méthodes webservices)
        /// </summary>
        [Serializable()]
        public class BRIDATOGedConditionCritere
        {
            public string codeCritere;
            public string[] valeurs;
            public BRIDATOGedConditionCritere(string codeCritere, string[] valeurs)
            {
                this.codeCritere = codeCritere;
                this.valeurs = valeurs;
            }
        }
    }

    /// <summary>
    /// Filters a classification-plan tree by code/value criteria, combined with AND or OR according
    /// to mode. The constructor defaults to OR.
    /// </summary>
    [Serializable()]
    /// <summary>
    /// Représente le filtre de documents à préparer en lecture pour un plan de classement donné fonction des critères documentaires.
    /// Ce filtre est utilisé au niveau de la Gestion Client et Web.
    /// </summary>
    public class BRIDATOGedFiltreCriterePlanDeClassement
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public BRIDATOGedFiltreCriterePlanDeClassement(MODECRITERE pMode = MODECRITERE.MODE_OR)
        {

            this.mode = pMode;
        }

        /// <summary>
        /// Représente le type de condition à appliquer sur les critères : soit avec des AND, soit avec des OR entre chaque critère.
        /// </summary>
        public MODECRITERE mode;
        /// <summary>
        /// Définit la liste des critères sur lesquels faire le filtre.
        /// </summary>
        public Critere[] criteres;

        /// <summary>
        /// Calcul libélé
        /// </summary>
        /// <returns></returns>
        internal string calculLibelle()
        {
            // Joins the "code=value" pairs with " ET " in AND mode or " OU " otherwise. Both
            // separators are four characters long, so one Substring removes the last one. With no
            // criterion the label is "aucun filtre".
            if (this.criteres != null && this.criteres.Count() > 0)
            {
                string libelle = "";
                foreach (Critere critere in this.criteres)
                {
                    libelle += critere.sCode + "=" + critere.sValeur;
                    if (this.mode == MODECRITERE.MODE_AND) { libelle += " ET "; }
                    else { libelle += " OU "; }
                }
                return libelle.Substring(0, libelle.Length - 4);
            }
            else
            {
                return "aucun filtre";
            }
        }

        /// <summary>
        /// Filtre un ArBorescence avec ce filtre
        /// </summary>
        /// <param name="racine"></param>
        /// <returns></returns>
        internal BRIDATOGedRacine filtreArborescence(BRIDATOGedRacine racine)
        {
            // Without criteria the tree is returned untouched. Otherwise only top-level branches
            // that satisfy the mode are kept, and each kept branch has its descendants pruned by
            // nbBranchesDansCritere. The racine passed in is modified and then returned.
            if (this.criteres != null && this.criteres.Length > 0)
            {
                List<BRIDATOEnrArboged> fils = new List<BRIDATOEnrArboged>();
                foreach (BRIDATOEnrArboged branche in racine.fils)
                {
                    // Each branch gets a fresh copy of the criteria, because nbBranchesDansCritere
                    // removes matched criteria from the list it receives.
                    int nb = nbBranchesDansCritere(branche, new List<Critere>(this.criteres));
                    if (this.testNbCriteresValide(nb))
                    {
                        fils.Add(branche);
                    }
                }
                racine.fils = fils.ToArray();
            }
            return racine;
        }

        /// <summary>
        /// Returns how many distinct criteria are met along a passing path from this node downward,
        /// starting from piNb, the count already reached on its ancestors.
        /// </summary>
        private int nbBranchesDansCritere(BRIDATOEnrArboged branche, List<Critere> criteres, int piNb = 0)
        {
            int iNbCritereOk = piNb;
            // Iterates over a snapshot so matched criteria can be removed from the live list.
            // Removal means a criterion met by an ancestor is not counted again lower down. A node
            // matches when its criterion-tree code equals the criterion code and its label equals
            // the criterion value.
            foreach (Critere critere in criteres.ToArray())
            {
                if (branche.oCritarbo != null && critere.sCode == branche.oCritarbo.sCode && critere.sValeur == branche.sLibelle)
                {
                    iNbCritereOk++;
                    criteres.Remove(critere);
                }
            }
            int iBrachesCritereOk = iNbCritereOk;
            // Recursion happens only while the count is still insufficient; once a node satisfies
            // the mode, its whole subtree is kept as it is. Example in AND mode with A=x and B=y:
            // a branch labelled x under code A counts 1, so each child is tested with the
            // remaining B=y and a count of 1. A child labelled y reaches 2 and is kept, the others
            // are dropped, and the branch reports 2.
            if (branche.fils != null && !this.testNbCriteresValide(iNbCritereOk))
            {
                List<BRIDATOEnrArboged> filsOk = new List<BRIDATOEnrArboged>();
                foreach (BRIDATOEnrArboged oFils in branche.fils)
                {
                    // Each child gets its own copy of the remaining criteria, so siblings do not
                    // consume each other's matches.
                    int iLocalNbCritereOk = nbBranchesDansCritere(oFils, new List<Critere>(criteres), iNbCritereOk);
                    if (this.testNbCriteresValide(iLocalNbCritereOk))
                    {
                        filsOk.Add(oFils);
                        // When several children pass, the count of the last passing child is
                        // reported. When none pass, the node's own count is returned.
                        iBrachesCritereOk = iLocalNbCritereOk;
                    }
                }
                // The children are replaced even when none passed, which leaves an empty array and
                // prunes this subtree in place.
                branche.fils = filsOk.ToArray();
            }
            return iBrachesCritereOk;
        }

        private bool testNbCriteresValide(int iNbCritereOk)
        {
            // OR mode needs at least one matched criterion. AND mode needs exactly as many matches
            // as there are criteria, and removing matched criteria keeps the count from going
            // higher. Any other mode never passes.
            if (this.mode == MODECRITERE.MODE_OR && iNbCritereOk > 0)
            {
                return true;
            }
            if (this.mode == MODECRITERE.MODE_AND && iNbCritereOk == this.criteres.Count())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ajoute un critère à la fin des critères
        /// </summary>
        /// <param name="critarbo"></param>
        internal void ajouteCritere(Critere critarbo)
        {
            // A null array is treated as empty. Each call copies into a list and allocates a new
            // array one element longer.
            if (this.criteres == null)
            {
                this.criteres = new Critere[0];
            }
            List<Critere> crits = new List<Critere>(this.criteres);
            crits.Add(critarbo);
            this.criteres = crits.ToArray();
        }

        /// <summary>
        /// Représente un critère.
        /// </summary>
        [Serializable()]
        public class Critere
        {
            public string sCode;
            public string sValeur;
        }

        /// <summary>
        /// Enumération des types de condition qu'il est possible d'utiliser dans ce filtre.
        /// </summary>
        public enum MODECRITERE
        {
            MODE_AND, MODE_OR
        }
    }

    /// <summary>
    /// Builds an OR condition on DOC_ARBO_ADR.EXO_CODE from flags that are relative to the current
    /// exercise sExoCode, resolved among the exercises of address iAdrId.
    /// </summary>
    [Serializable()]
    /// <summary>
    /// Décrit une liste de filtre sur des exercices dans l'arborescence Ged.
    /// </summary>
    public class BRIDATOGedFiltreExercice
    {
        /// <summary>
        /// Construction du filtre en fonction de l'adresse de l'utilisateur
        /// </summary>
        /// <param name="piAdrId"></param>
        /// <param name="psExoCode"></param>
        public BRIDATOGedFiltreExercice(long piAdrId, string psExoCode)
        {
            this.iAdrId = piAdrId;
            this.sExoCode = psExoCode;
        }

        private long iAdrId;
        private string sExoCode;

        /// <summary>
        /// Afficher ET les dossiers dont l'exercice vaut TOUS
        /// </summary>
        public bool bExerciceTous;
        /// <summary>
        /// Afficher les dossiers dont l'exercice vaut N+1
        /// </summary>
        public bool bExerciceN_Plus1;
        /// <summary>
        /// Afficher les dossiers dont l'exercice vaut N
        /// </summary>
        public bool bExerciceN;
        /// <summary>
        /// Afficher les dossiers dont l'exercice vaut N-1
        /// </summary>
        public bool bExerciceN_Moins1;
        /// <summary>
        /// Afficher les dossiers dont l'exercice vaut N-2
        /// </summary>
        public bool bExerciceN_Moins2;
        /// <summary>
        /// Afficher les dossiers dont l'exercice vaut vide
        /// </summary>
        public bool bSansExercice;

        /// <summary>
        /// Calcul la condition pour la recherche dans la base de donnée en fonction de ce filtre avancé
        /// </summary>
        /// <param name="cnx">Cnx de la BDD gedpro</param>
        /// <returns>SQL</returns>
        internal string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL oChSQL = new BRIDATOChaineSQL(cnx);
            string sSQL = "";

            // bExerciceTous turns the filter off entirely: the other flags are ignored and "" is
            // returned.
            if (!this.bExerciceTous)
            {
                BRIDATOTableExercice TEXO = new BRIDATOTableExercice(cnx);
                // The neighbours of N are found through sCodePrecedent links, not through the
                // order of this list.
                BRIDATOEnrExercice[] oEnrs = TEXO.getListeExercices(iAdrId, false);


                BRIDATOEnrExercice exerciceN = null;
                try
                {
                    // First throws when no exercise has code sExoCode. The exception is swallowed,
                    // so exerciceN stays null and only the "sans exercice" option can still add
                    // anything.
                    exerciceN = oEnrs.Where(T => T.sCode == this.sExoCode).First();
                }
                catch (Exception) { }

                // The group starts with the always-false 0 so each selected option can be joined
                // with OR. If nothing is selected the result is " AND ( 0 )", which matches no
                // document.
                sSQL = " AND ( 0 ";
                if (exerciceN != null)
                {
                    BRIDATOEnrExercice exerciceNP1 = null;
                    try
                    {
                        // N+1 is the exercise that names N as its previous one, N-1 is the one N
                        // names as previous, and N-2 is the one N-1 names as previous. Example:
                        // with links E1←E2←E3 and sExoCode E2, N+1 is E3, N-1 is E1, and N-2 is
                        // not found.
                        exerciceNP1 = oEnrs.Where(T => T.sCodePrecedent == exerciceN.sCode).First();
                    }
                    catch (Exception) { }

                    BRIDATOEnrExercice exerciceN_Moins1 = null;
                    try
                    {
                        exerciceN_Moins1 = oEnrs.Where(T => T.sCode == exerciceN.sCodePrecedent).First();
                    }
                    catch (Exception) { }

                    BRIDATOEnrExercice exerciceN_Moins2 = null;
                    try
                    {
                        // When N-1 was not found, the lambda dereferences null and throws; the
                        // catch leaves N-2 null as well.
                        exerciceN_Moins2 = oEnrs.Where(T => T.sCode == exerciceN_Moins1.sCodePrecedent).First();
                    }
                    catch (Exception) { }

                    // A selected neighbour that was not found adds nothing. N itself is always
                    // added when selected, because this block runs only once N has been found.
                    if (this.bExerciceN_Plus1 && exerciceNP1 != null)
                    {
                        sSQL += " OR DOC_ARBO_ADR.EXO_CODE = " + oChSQL.Quote(exerciceNP1.sCode);
                    }
                    if (this.bExerciceN)
                    {
                        sSQL += " OR DOC_ARBO_ADR.EXO_CODE = " + oChSQL.Quote(exerciceN.sCode);
                    }
                    if (this.bExerciceN_Moins1 && exerciceN_Moins1 != null)
                    {
                        sSQL += " OR DOC_ARBO_ADR.EXO_CODE = " + oChSQL.Quote(exerciceN_Moins1.sCode);
                    }
                    if (this.bExerciceN_Moins2 && exerciceN_Moins2 != null)
                    {
                        sSQL += " OR DOC_ARBO_ADR.EXO_CODE = " + oChSQL.Quote(exerciceN_Moins2.sCode);
                    }
                }
                if (this.bSansExercice)
                {
                    // Documents without an exercise are those whose EXO_CODE is the empty string.
                    sSQL += " OR DOC_ARBO_ADR.EXO_CODE = " + oChSQL.Quote("");
                }
                sSQL += ")";
            }

            return sSQL;
        }

        /// <summary>
        /// Calcul un résultat du filtre critère
        /// </summary>
        /// <returns></returns>
        internal string calculLibelle()
        {
            // Lists the selected options even when a neighbour exercise was not found, so the
            // label can mention an exercise that the SQL did not include.
            string sLibelle = "";
            if (!this.bExerciceTous)
            {
                if (this.bExerciceN_Plus1) { sLibelle += " Exercice N+1,"; }
                if (this.bExerciceN) { sLibelle += " Exercice N,"; }
                if (this.bExerciceN_Moins1) { sLibelle += " Exercice N-1,"; }
                if (this.bExerciceN_Moins2) { sLibelle += " Exercice N-2,"; }
                if (this.bSansExercice) { sLibelle += " Sans Exercice,"; }
            }
            return sLibelle;
        }
    }

    /// <summary>
    /// Display options for loading the classification-plan tree, plus the GED filter to apply. The
    /// parameterless constructor leaves filtreGed null.
    /// </summary>
    public class BRIDATOGedParamPlanDeClassement
    {
        public BRIDATOGedParamPlanDeClassement() { }
        public BRIDATOGedParamPlanDeClassement(BRIDATOGedFiltre pFiltreGed) { this.filtreGed = pFiltreGed; }

        /// <summary>
        /// Chargement les documents dans l'arboresence du Plan de Classement
        /// </summary>
        public bool bAvecDocuments;
        /// <summary>
        /// Cacher les PDC dont le type est invisible
        /// </summary>
        public bool bCachePlanDeClassementTypeInvisible;
        /// <summary>
        /// Afficher les emails dans l'arboresence du Plan de Classement en dehors des emails du filtre
        /// </summary>
        public bool bAvecEmails;
        /// <summary>
        /// Ne pas cacher les PDC qui n'ont aucun document dans l'arboresence du Plan de Classement
        /// </summary>
        public bool bAffichePlanDeClassementVide;
        /// <summary>
        /// Afficher l'espace I-Dépôt dans l'arboresence du Plan de Classement
        /// </summary>
        public bool bAvecIDepot;
        /// <summary>
        /// Afficher l'espace Archive dans l'arboresence du Plan de Classement
        /// </summary>
        public bool bArchive;
        /// <summary>
        /// Afficher les PDC System (Emails et GED)
        /// </summary>
        public bool bAvecSysteme;

        public bool bModeIPaie;
        public bool bModeICompta;

        /// <summary>
        /// Filtre d'affichage les documents diffusables du GED
        /// </summary>
        public BRIDATOGedFiltre filtreGed;
    }

    public class BRIDATOGedParamPlanDeClassementCritere
    {
        #region Constructeurs
        /// <summary>
        /// Every constructor creates its own BRIDATOGedParamPlanDeClassement, so paramGed is never
        /// null after construction. Only bAvecDocuments is copied into it; the other options keep
        /// their defaults.
        /// </summary>
        public BRIDATOGedParamPlanDeClassementCritere() { this.bAfficheSansCritere = false; this.paramGed = new BRIDATOGedParamPlanDeClassement(); }
        public BRIDATOGedParamPlanDeClassementCritere(bool pbAfficheSansCritere, bool pbAvecDocuments)
        {
            this.bAfficheSansCritere = pbAfficheSansCritere;
            this.paramGed = new BRIDATOGedParamPlanDeClassement();
            this.paramGed.bAvecDocuments = pbAvecDocuments;
        }
        public BRIDATOGedParamPlanDeClassementCritere(bool pbAfficheSansCritere, bool pbAvecDocuments, string psCodeCritere, string psValeurCritere)
        {
            this.bAfficheSansCritere = pbAfficheSansCritere;
            this.paramGed = new BRIDATOGedParamPlanDeClassement();
            this.paramGed.bAvecDocuments = pbAvecDocuments;
            this.sCodeCritere = psCodeCritere;
            this.sValeurCritere = psValeurCritere;
        }
        #endregion

        #region Propriétés
        public string sCodeCritere;
        public string sValeurCritere;
        public bool bAfficheSansCritere;
        /// <summary>
        /// Cacher les PDC dont le type est invisible (CRITGED_B_NEVERDISPLAY = 1 dans la table CRITGED)
        /// </summary>
        public bool bCachePlanDeClassementTypeInvisible;

        public BRIDATOGedParamPlanDeClassement paramGed;
        #endregion
    }

    /// <summary>
    /// Décrit un dossier de l'arborescence de l'espace GED.
    /// </summary>
    [Serializable()]
    public class BRIDATOGedPlanDeClassementCritere
    {
        /// <summary>
        /// The criterion code and value default to empty strings when the node is not tied to a
        /// criterion.
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere(BRIDATOEnrArboged arbogedReference, string psCodeCritere = "", string psValeurCritere = "")
        {
            this.arboged = arbogedReference;
            this.sCodeCritere = psCodeCritere;
            this.sValeurCritere = psValeurCritere;
        }

        #region Propriétés
        /// <summary>
        /// Enregistrement d'arborescence
        /// </summary>
        public BRIDATOEnrArboged arboged;


        /// <summary>
        /// Référence vers le noeud parent
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere parent;
        /// <summary>
        /// Liste de son noeud fils
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere[] fils;
        /// <summary>
        /// Receives the children that deplaceFilsInvisible moves out of fils.
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere[] filsInvisible;
        /// <summary>
        /// Nb de document contenu dans le dossier.
        /// </summary>
        public int iNbDoc;
        /// <summary>
        /// liste des documents contenu dans le dossier.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] documents;
        /// <summary>
        ///  Code critère lié au plan de classement
        /// </summary>
        public String sCodeCritere;
        /// <summary>
        /// Valeur critère lié au plan de classement
        /// </summary>
        public String sValeurCritere;
        #endregion

        /// <summary>
        /// Besides appending the child, sets its parent link so the tree can be walked upward.
        /// </summary>
        internal void ajouteFils(BRIDATOGedPlanDeClassementCritere nouveauFils)
        {
            if (this.fils == null)
            {
                this.fils = new BRIDATOGedPlanDeClassementCritere[0];
            }
            List<BRIDATOGedPlanDeClassementCritere> filsTemp = new List<BRIDATOGedPlanDeClassementCritere>(this.fils);
            filsTemp.Add(nouveauFils);
            nouveauFils.parent = this;
            this.fils = filsTemp.ToArray();
        }

        internal void deplaceFilsInvisible()
        {
            if (this.fils == null)
                return;
            try
            {
                // Children flagged invisible move to filsInvisible and the rest stay in fils.
                // Their document counts are added to this node, so its total still includes
                // documents held in hidden folders. Any exception, such as a child without
                // arboged, is swallowed and skips the remaining steps.
                this.filsInvisible = (from T in this.fils where T.arboged.bInvisiblevudossier == true select T).ToArray();
                this.fils = (from T in this.fils where T.arboged.bInvisiblevudossier == false select T).ToArray();
                this.iNbDoc += filsInvisible.Sum(T => T.iNbDoc);
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Recherche si on recherche si un arboged existe dans les fils
        /// </summary>
        /// <param name="iIdArboged"></param>
        /// <returns></returns>
        internal bool isArboGedIdInclue(long iIdArboged)
        {
            // A node includes an id when it is its own id or that of a direct invisible child.
            // Visible children and deeper levels are not searched.
            if (iIdArboged == this.arboged.idId)
                return true;
            if (this.filsInvisible != null)
            {
                try
                {
                    // First throws when nothing matches; the catch turns that into false.
                    var oFils = (from T in this.filsInvisible where T.arboged.idId == iIdArboged select T).First();
                    return true;
                }
                catch (Exception) { }

            }
            return false;
        }

        public override string ToString()
        {
            // Falls back to the default type name when arboged is null.
            try
            {
                return arboged.sLibelle;
            }
            catch (System.Exception)
            {
                return base.ToString();
            }
        }
    }

    /// <summary>
    /// Décrit une racine de l'arborescence de l'espace GED.
    /// </summary>
    public class BRIDATOGedRacine : BRIDATOEnrArboged
    {
        /// <summary>
        /// Starts with an empty email array, so callers can iterate dossiersEmails before
        /// ajouteRacinesEmail is called.
        /// </summary>
        public BRIDATOGedRacine()
        {
            this.dossiersEmails = new BRIDATOGedRacineEmail[0];
        }

        #region Propriétés
        /// <summary>
        /// Racine Email
        /// </summary>
        public BRIDATOGedRacineEmail[] dossiersEmails;
        public BRIDATOEnrDoc_arbo_adr[] documentsPerdus;
        public int iNbDocumentsPerdus;

        /// <summary>
        /// Racine IDepôt
        /// </summary>
        public BRIDATOGedRacineIDepot dossieridepot;

        /// <summary>
        /// Racine Archive
        /// </summary>
        public bool bArchive;
        #endregion

        internal void ajouteRacinesEmail()
        {
            // Replaces any existing email roots with exactly two: received at index 0 and sent at
            // index 1.
            this.dossiersEmails = new BRIDATOGedRacineEmail[2];
            this.dossiersEmails[0] = new BRIDATOGedRacineEmail(BRIDATOGedRacineEmail.BRIDATOGedRacineEmailBoite.ELEMENTS_RECUS);
            this.dossiersEmails[1] = new BRIDATOGedRacineEmail(BRIDATOGedRacineEmail.BRIDATOGedRacineEmailBoite.ELEMENTS_ENVOYES);
        }

        internal void ajouteRacineIDepot()
        {
            this.dossieridepot = new BRIDATOGedRacineIDepot();
        }

    }

    /// <summary>
    /// Décrit le dossier spécial des emails reçu ou des emails envoyés de l'espace GED.
    /// </summary>
    public class BRIDATOGedRacineEmail
    {
        public BRIDATOGedRacineEmail(BRIDATOGedRacineEmailBoite pBoiteEmail)
        {
            this.boiteEmail = pBoiteEmail;
            // The label follows the chosen box; each enum value has its own case.
            switch (this.boiteEmail)
            {
                case BRIDATOGedRacineEmailBoite.ELEMENTS_ENVOYES:
                    this.sLibelle = "Emails envoyés"; break;
                case BRIDATOGedRacineEmailBoite.ELEMENTS_RECUS:
                    this.sLibelle = "Emails reçus"; break;
            }
        }

        /// <summary>
        /// Enumération des boîtes email possibles.
        /// </summary>
        public enum BRIDATOGedRacineEmailBoite
        {
            ELEMENTS_ENVOYES, ELEMENTS_RECUS
        }

        #region Propriétés
        /// <summary>
        /// Libellé
        /// </summary>
        public string sLibelle;
        public BRIDATOGedRacineEmailBoite boiteEmail;
        /// <summary>
        /// Nombre de mail dans le dossier
        /// </summary>
        public int iNbMails;
        #endregion
    }

    /// <summary>
    /// Décrit le dossier spécial de l'ID@pôt de l'espace GED.
    /// </summary>
    public class BRIDATOGedRacineIDepot
    {
        public BRIDATOGedRacineIDepot()
        {
        }

        #region Propriétés
        /// <summary>
        /// Libellé
        /// </summary>
        public string sLibelle = "Panière I-Dépot";
        public int iNbDoc;
        public BRIDATOEnrPaniere_doc[] documents;
        #endregion
    }

    /// <summary>
    /// Gestion de la sécurité des plans de classement pour le WebServices Application Time Recording.
    /// </summary>
    internal class BRIDATOSecuritePlanDeClassementClient : IACDSecuritePlanDeClassement
    {
        /// <summary>
        /// Ids of the plans the current connection may see. planDeClassementVisible treats an empty
        /// list as no restriction.
        /// </summary>
        private List<long> _planDeClassementVisible;
        public BRIDATOSecuritePlanDeClassementClient(BRIDATOBddCnx cnx, long webUserId)
        {
            // The connection must also implement IACDConnexionDia; otherwise this cast throws
            // InvalidCastException.
            IACDConnexionDia cnxDia = (IACDConnexionDia)cnx;

            BRIDATOTableWebuser_arboged TWAR = new BRIDATOTableWebuser_arboged(cnx);
            _planDeClassementVisible = new List<long>(TWAR.recupPlanDeClassementAutorise(webUserId, cnxDia.adresseEnCours.idId));
        }

        /// <summary>
        /// Constructeur en fonction du mode de connexion.
        /// </summary>
        public BRIDATOSecuritePlanDeClassementClient(BRIDATOBddCnx cnx)
        {
            IACDConnexionDia cnxDia = (IACDConnexionDia)cnx;
            // Client connections see the plans that hold diffusable documents for the current
            // address, plus every plan flagged diffusable even when it has no documents; the union
            // is deduplicated. User connections see the plans authorised for their web user. Other
            // modes load no list.
            if (cnxDia.Mode == BRIDATOEnumTypeConnexion.Client)
            {
                // compte pour Smartphone
                BRIDATOTableDoc_arbo_adr TKSK = new BRIDATOTableDoc_arbo_adr(cnx);

                _planDeClassementVisible = new List<long>(TKSK.recupPlanDeClassementDiffusable(cnxDia.adresseEnCours.idId, null, false));

                // ajout des plans de classements diffusables n'ayant aucun document
                BRIDATOTableArboged TARB = new BRIDATOTableArboged(cnx);
                _planDeClassementVisible = _planDeClassementVisible.Concat(TARB.enregistrements.Where(T => T.bDiffusable == true).Select(T => T.idId)).ToList();
                _planDeClassementVisible = _planDeClassementVisible.Distinct().ToList();

            }
            else if (cnxDia.Mode == BRIDATOEnumTypeConnexion.Utilisateur)
            {
                // compte pour Time Recording
                BRIDATOTableWebuser_arboged TWAR = new BRIDATOTableWebuser_arboged(cnx);
                _planDeClassementVisible = new List<long>(TWAR.recupPlanDeClassementAutorise(cnxDia.webuserEnCours.idId, cnxDia.adresseEnCours.idId));
            }

        }

        // true, false, pour dire que le plan de classement est visible
        public bool planDeClassementVisible(long arbogedId)
        {
            // An empty list means no restriction, so every plan is then visible.
            if (_planDeClassementVisible.Count == 0)
                return true;
            return _planDeClassementVisible.Contains(arbogedId);
        }

        // true, false, pour dire que le plan de classement est en lecture seul
        public bool planDeClassementLectureSeul(long arbogedId)
        {
            // Every plan is reported as read-only for these connections.
            return true;
        }

        public bool planDeClassementSecurise(long arbogedId)
        {
            // No plan is ever reported as secured here.
            return false;
        }

        // true, false, pour dire que le plan de classement est visible dans le cadre des PDC pareillement visibles
        public bool parentDeVisible(long arbogedId, long arbogedIdParent)
        {
            // The parent id is not used; visibility depends only on the plan itself.
            return planDeClassementVisible(arbogedId);
        }

        public void ajoutePDCVisible(long arbogedId)
        {
            // Adds only plans that are not already visible. With an empty list everything is
            // already visible, so nothing is added and the list keeps its unrestricted meaning.
            if (!planDeClassementVisible(arbogedId))
                this._planDeClassementVisible.Add(arbogedId);
        }
    }
}
