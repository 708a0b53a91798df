/*
 * Converts between Balance entities and BRIDATOEnrBalance rows of the BALANCE table, and exposes
 * the generic table's operations in entity terms. A save copies each entity onto the row already
 * held for the same Id, or onto a new row, passes it to the base save, and converts the result
 * back. Reads build a condition on the sId column, run SQLSelectEnregistrements, and return the
 * table's enregistrements collection. Deletes by condition first select the same rows, then call
 * the base delete. BRIDATOEnrBalance holds one row, with setters that normalise strings, cut them
 * to column width, and record which fields changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    #region Table - BALANCE
    /// <summary>
    /// Table class for BALANCE rows. getTypeEnregistrement here and getTypeBRIDATOTable in
    /// BRIDATOEnrBalance point at each other.
    /// </summary>
    public class BRIDATOTableBalance : BRIDATOTable<BRIDATOEnrBalance>
    {
        // Methodes de la classe -------------------------------------------------
        // Constructeur
        public BRIDATOTableBalance(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        { }
        /// <summary>
        /// A call passing only the connection binds to the first constructor, not this one with its
        /// optional argument. Both then pass false for the archive flag.
        /// </summary>
        public BRIDATOTableBalance(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        { }

        // Retourne le type des enregistrements de la table
        protected override Type getTypeEnregistrement()
        {
            // Tells the generic base which record type to build for this table.
            return typeof(BRIDATOEnrBalance);
        }

        // Retourne la liste des entites
        public Balance[] Entites
        { get { return EnrsToEntites(enregistrements); } }

        // Double les apostrophes d'une valeur insérée dans une condition
        private static string ProtegeValeur(string valeur)
        {
            // Null becomes "", and each apostrophe is doubled so it stays inside the quoted SQL
            // literal. Example: l'actif becomes l''actif.
            return (valeur ?? "").Replace("'", "''");
        }

        // Copie l'entité dans l'enregistrement
        private void CopieEntiteToEnr(Balance entite, ref BRIDATOEnrBalance enr)
        {
            // Every column is assigned through the record's setters, which only log values that
            // differ. Copying onto an existing row therefore marks only the changed columns.
            // Strings are also cut to width here, so an Id longer than 13 characters is shortened.
            enr.sId = entite.Id;
            enr.sCptCateg = entite.CptCateg;
            enr.sRev = entite.Rev;
            enr.rDebN = entite.DebN;
            enr.rCreN = entite.CreN;
            enr.rDebNp1 = entite.DebNp1;
            enr.rCreNp1 = entite.CreNp1;
            enr.sCycCode = entite.CycCode;
            enr.rDebNRev = entite.DebNRev;
            enr.rCreNRev = entite.CreNRev;
            enr.rDebNp1Rev = entite.DebNp1Rev;
            enr.rCreNp1Rev = entite.CreNp1Rev;
            enr.sColCodeRev = entite.ColCodeRev;
            enr.sColCodeSup = entite.ColCodeSup;
            enr.sRevNp1 = entite.RevNp1;
            enr.sColCodeRevNp1 = entite.ColCodeRevNp1;
            enr.sColCodeSupNp1 = entite.ColCodeSupNp1;
        }

        //  Copie l'enregistrement dans l'entité
        private static void CopieEnrToEntite(BRIDATOEnrBalance enr, ref Balance entite)
        {
            // The entity receives the values as the record holds them, which means already
            // normalised and truncated by the setters.
            entite.Id = enr.sId;
            entite.CptCateg = enr.sCptCateg;
            entite.Rev = enr.sRev;
            entite.DebN = enr.rDebN;
            entite.CreN = enr.rCreN;
            entite.DebNp1 = enr.rDebNp1;
            entite.CreNp1 = enr.rCreNp1;
            entite.CycCode = enr.sCycCode;
            entite.DebNRev = enr.rDebNRev;
            entite.CreNRev = enr.rCreNRev;
            entite.DebNp1Rev = enr.rDebNp1Rev;
            entite.CreNp1Rev = enr.rCreNp1Rev;
            entite.ColCodeRev = enr.sColCodeRev;
            entite.ColCodeSup = enr.sColCodeSup;
            entite.RevNp1 = enr.sRevNp1;
            entite.ColCodeRevNp1 = enr.sColCodeRevNp1;
            entite.ColCodeSupNp1 = enr.sColCodeSupNp1;
        }

        // Retourne un enregistrement crée ou pris dans le collection à partir de l'entite donnée pour utiliser les méthodes de table
        public BRIDATOEnrBalance EntiteToEnr(Balance entite)
        {
            // A null entity gives null rather than an exception.
            if (entite == null)
                return null;
            // Reuses the row found for the entity's Id so the base treats the save as a
            // modification. If no row is found, a new record is created instead.
            BRIDATOEnrBalance enr = SelectUnEnregistrement(entite.Id);
            if (enr == null)
                enr = new BRIDATOEnrBalance();
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
       
        // Retourne un tableau d'enregistrement crée ou pris dans le table à partir des entites données pour utiliser les méthodes de table
        public BRIDATOEnrBalance[] EntiteToEnr(IEnumerable<Balance> entites)
        {
            // recupAll runs once, before the per-entity SelectUnEnregistrement lookups made inside
            // the loop.
            recupAll();
            var liste = new List<BRIDATOEnrBalance>();
            // Null entities are skipped, so the result can be shorter than the input. Three
            // entities with one null give two records.
            foreach (Balance entite in entites)
                if (entite != null)
                    liste.Add(EntiteToEnr(entite));
            return liste.ToArray();
        }

        // Retourne une entité à partir de l'enregistrement donné
        public static Balance EnrToEntite(BRIDATOEnrBalance enr)
        {
            // Null in gives null out.
            if (enr == null)
                return null;
            Balance entite = new Balance();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        // Retourne un tableau d'entités à partir des enregistrements donnés
        public static Balance[] EnrsToEntites(IEnumerable<BRIDATOEnrBalance> enrs)
        {
            var liste = new List<Balance>();
            foreach (BRIDATOEnrBalance enr in enrs)
            {
                // A null record keeps its slot as a null entity, so output order and length match
                // the input. Example: [r1, null, r2] gives [e1, null, e2].
                Balance entite = null;
                if (enr != null)
                {
                    entite = new Balance();
                    CopieEnrToEntite(enr, ref entite);
                }
                liste.Add(entite);
            }
            return liste.ToArray();
        }

        // Sauvegarde l'entité dans la collection, la créer ou modifier selon le cas.
        public Balance SauvegardeEnregistrement(Balance entite)
        {
            // Unlike EntiteToEnr, a null entity here raises an exception instead of returning
            // null.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            BRIDATOEnrBalance enr = EntiteToEnr(entite);
            // The record returned by the base save is converted into a new Balance, so callers get
            // a fresh entity rather than the one they passed.
            enr = base.SauvegardeEnregistrement(enr);
            return EnrToEntite(enr);
        }

        // Sauvegarde les entités dans la collection, la créer ou modifier selon le cas.
        public Balance[] SauvegardeEnregistrements(IEnumerable<Balance> entites)
        {
            // Null entities are dropped by EntiteToEnr before saving, so they never reach the base
            // save.
            BRIDATOEnrBalance[] enrs = EntiteToEnr(entites);
            enrs = base.SauvegardeEnregistrements(enrs);
            return EnrsToEntites(enrs);
        }

        // Recupère l'entité depuis la collection/base selon la clé primaire
        public Balance SelectUneEntite(object clePrimaire)
        {
            // When no row matches the key, the null record becomes a null entity.
            BRIDATOEnrBalance enr = SelectUnEnregistrement(clePrimaire);
            return EnrToEntite(enr);
        }
     
        // Recupere un tableau d'enregistrement depuis l'id.
        public BRIDATOEnrBalance[] SelectEnrsParId(string idLie)
        {
            // Example: idLie 41'0 produces (column='41''0'), where column is the text
            // ChampPourRequete returns for sId.
            string query = string.Format("({0}='{1}')", typeof(BRIDATOEnrBalance).ChampPourRequete("sId"), ProtegeValeur(idLie));
            SQLSelectEnregistrements(query);
            // Returns the table's enregistrements as they stand after the select, rather than a
            // separate copy built here.
            return enregistrements;
        }
     
        // Recuperer une liste d'enregistrement depuis les id.
        public BRIDATOEnrBalance[] SelectEnrsParId(IEnumerable<string> idsLies)
        {
            // A null or empty list returns an empty array without running a query.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrBalance[0];
            string strIds = "";
            // For 401 and 411 this builds ", '401', '411'". Substring(1) removes the leading
            // comma, leaving " '401', '411'" inside the IN list.
            foreach (string s in idsLies)
                strIds += ", '" + ProtegeValeur(s.ToString()) + "'";
            string query = string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBalance).ChampPourRequete("sId"), strIds.Substring(1));
            SQLSelectEnregistrements(query);
            return enregistrements;  
        }

        // Recupere des entités depuis un ensemble d'identifiant 
        public Balance[] SelectEntitesParId(IEnumerable<string> idLies)
        {
            // Runs the IN query through SelectEnrsParId, then converts each record. A null or
            // empty list yields an empty array.
            return EnrsToEntites(SelectEnrsParId(idLies));
        }
     
        // Recupere les entités depuis un identifiant 
        public Balance[] SelectEntitesParId(string idLie)
        {
            // Single-id version: one equality query, then conversion of every matching row.
            return EnrsToEntites(SelectEnrsParId(idLie));
        }

        // Supprime un enregistrement 
        public override bool DeleteEnregistrement(BRIDATOEnrBalance enregistrement)
        {
            // Passes straight to the base delete with no extra step.
            return base.DeleteEnregistrement(enregistrement);
        }
        
        // Supprime un enregistrement 
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A caller holding a string-typed key binds to the DeleteEnregistrement(string)
            // overload at compile time, so this overload sees a string only when the argument's
            // static type is object. Non-string keys load the row through SelectUnEnregistrement
            // before the base delete.
            if (!(clePrimaire is string))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        
        // Supprime un enregistrement 
        public override bool DeleteEnregistrements(string condition)
        {
            // Selecting with the same condition first places the matching rows in enregistrements
            // before the base delete runs.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }
        
        // Supprime des enregistrements 
        public override bool DeleteEnregistrements(BRIDATOEnrBalance[] enregistrements)
        {
            // A null or empty array counts as success without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        
        // Supprime l'enregistrement en fonction de l'entité donnée 
        public bool DeleteEnregistrement(Balance entite)
        {
            // The entity must not be null, because its Id is read directly. Deletion then goes
            // through the id-based condition path.
            return DeleteEnregistrement(entite.Id);
        }

        // Supprime un enregistrement 
        public bool DeleteEnregistrement(string id)
        {
            // Goes through the overridden DeleteEnregistrements(string), so the matching rows are
            // selected before they are deleted. The base result is returned.
            string condition = string.Format("({0}='{1}')", typeof(BRIDATOEnrBalance).ChampPourRequete("sId"), ProtegeValeur(id));
            return DeleteEnregistrements(condition);
        }
     
        // Supprime un enregistrement depuis l'id. 
        public bool DeleteParId(string idLie)
        {
            // Builds the same sId equality condition as DeleteEnregistrement(string) and follows
            // the same select-then-delete path.
            string condition = string.Format("({0}='{1}')", typeof(BRIDATOEnrBalance).ChampPourRequete("sId"), ProtegeValeur(idLie));
            return DeleteEnregistrements(condition);
        }
     
        // Suprrime des enregistrements depuis un ensemble d'identifiant 
        public bool DeleteParId(IEnumerable<string> idsLies)
        {
             // A null or empty list returns true without building a condition or querying.
             if (idsLies == null || idsLies.Count() == 0)
                return true;
            string strIds = "";
            foreach (string s in idsLies)
                strIds += ", '" + ProtegeValeur(s.ToString()) + "'";
            // Same IN list construction as SelectEnrsParId. The leading comma is removed by
            // Substring(1) before formatting.
            string condition = string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBalance).ChampPourRequete("sId"), strIds.Substring(1));
            return DeleteEnregistrements(condition);
        }
    }
    #endregion

    #region Enregistrement - BALANCE
    /// <summary>
    /// Maps the class to the BALANCE table. CPT_CODE is the only column whose attribute has true as
    /// its second argument, and it is exposed as sId.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("BALANCE", false, false)]
    public class BRIDATOEnrBalance : BRIDATO.SQL.BRIDATOEnr
    {
        //Variables associées aux colonnes de la base ---------------------------
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CPT_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 13)]
        private string private_sId = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CPT_CATEG", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 1)]
        private string private_sCptCateg = "";

        /// <summary>
        /// The attribute carries "N" as its third argument while the C# field starts as "".
        /// BAL_REV_NP1 below follows the same pattern.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_REV", false, "N", true, false, 1, 1)]
        private string private_sRev = "";

        /// <summary>
        /// Amount columns are doubles with "0" as the attribute's third argument, and their setters
        /// accept any value without rounding.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_DEB_N", false, "0", true, false, 1, 0)]
        private double private_rDebN;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_CRE_N", false, "0", true, false, 1, 0)]
        private double private_rCreN;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_DEB_NP1", false, "0", true, false, 1, 0)]
        private double private_rDebNp1;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_CRE_NP1", false, "0", true, false, 1, 0)]
        private double private_rCreNp1;

        /// <summary>
        /// One-character column; sCycCode keeps only the first character of longer input.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CYC_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 1)]
        private string private_sCycCode = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_DEB_N_REV", false, "0", true, false, 1, 0)]
        private double private_rDebNRev;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_CRE_N_REV", false, "0", true, false, 1, 0)]
        private double private_rCreNRev;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_DEB_NP1_REV", false, "0", true, false, 1, 0)]
        private double private_rDebNp1Rev;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_CRE_NP1_REV", false, "0", true, false, 1, 0)]
        private double private_rCreNp1Rev;

        /// <summary>
        /// COL_CODE columns have width 10, matching the truncation in their setters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE_REV", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 10)]
        private string private_sColCodeRev = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE_SUP", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 10)]
        private string private_sColCodeSup = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BAL_REV_NP1", false, "N", true, false, 1, 1)]
        private string private_sRevNp1 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE_REV_NP1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 10)]
        private string private_sColCodeRevNp1 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE_SUP_NP1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 10)]
        private string private_sColCodeSupNp1 = "";

        // Méthodes de la classe ------------------------------------------------- 
        public BRIDATOEnrBalance()
        { }

        /// <summary>
        /// Points back to BRIDATOTableBalance, whose getTypeEnregistrement returns this type.
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableBalance);
        }

        public override string ToString()
        {
            // Never null, because the field starts as "" and the setter maps null to "".
            return private_sId.ToString();
        }

        /// <summary>
        /// Example: a 15-character account code is compared with the stored value, cut to its first
        /// 13 characters, then stored and logged.
        /// </summary>
        public string sId
        {
            get
            {
                return private_sId;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sId)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13)
                        value = value.Substring(0, 13);
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }

        /// <summary>
        /// Keeps at most one character. "AB" is stored as "A", and null becomes "".
        /// </summary>
        public string sCptCateg
        {
            get
            {
                return private_sCptCateg;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCptCateg)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sCptCateg = value;
                    AjouteHistoriqueModification("private_sCptCateg");
                }
            }
        }

        /// <summary>
        /// One-character flag. Values of any length are reduced to their first character.
        /// </summary>
        public string sRev
        {
            get
            {
                return private_sRev;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sRev)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sRev = value;
                    AjouteHistoriqueModification("private_sRev");
                }
            }
        }
     
        /// <summary>
        /// Uses != on doubles. Since NaN never equals itself, assigning NaN to a field already
        /// holding NaN is logged as a change each time.
        /// </summary>
        public double rDebN
        {
            get
            {
                return private_rDebN;
            }
            set
            {
                if (value != private_rDebN)
                {
                    private_rDebN = value;
                    AjouteHistoriqueModification("private_rDebN");
                }
            }
        }
     
        public double rCreN
        {
            get
            {
                return private_rCreN;
            }
            set
            {
                if (value != private_rCreN)
                {
                    private_rCreN = value;
                    AjouteHistoriqueModification("private_rCreN");
                }
            }
        }
     
        public double rDebNp1
        {
            get
            {
                return private_rDebNp1;
            }
            set
            {
                if (value != private_rDebNp1)
                {
                    private_rDebNp1 = value;
                    AjouteHistoriqueModification("private_rDebNp1");
                }
            }
        }
     
        public double rCreNp1
        {
            get
            {
                return private_rCreNp1;
            }
            set
            {
                if (value != private_rCreNp1)
                {
                    private_rCreNp1 = value;
                    AjouteHistoriqueModification("private_rCreNp1");
                }
            }
        }

        /// <summary>
        /// One-character code, cut like sCptCateg.
        /// </summary>
        public string sCycCode
        {
            get
            {
                return private_sCycCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCycCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sCycCode = value;
                    AjouteHistoriqueModification("private_sCycCode");
                }
            }
        }
     
        /// <summary>
        /// Same compare, store and log pattern as rDebN, applied to the _REV amount columns.
        /// </summary>
        public double rDebNRev
        {
            get
            {
                return private_rDebNRev;
            }
            set
            {
                if (value != private_rDebNRev)
                {
                    private_rDebNRev = value;
                    AjouteHistoriqueModification("private_rDebNRev");
                }
            }
        }
     
        public double rCreNRev
        {
            get
            {
                return private_rCreNRev;
            }
            set
            {
                if (value != private_rCreNRev)
                {
                    private_rCreNRev = value;
                    AjouteHistoriqueModification("private_rCreNRev");
                }
            }
        }
     
        public double rDebNp1Rev
        {
            get
            {
                return private_rDebNp1Rev;
            }
            set
            {
                if (value != private_rDebNp1Rev)
                {
                    private_rDebNp1Rev = value;
                    AjouteHistoriqueModification("private_rDebNp1Rev");
                }
            }
        }
     
        public double rCreNp1Rev
        {
            get
            {
                return private_rCreNp1Rev;
            }
            set
            {
                if (value != private_rCreNp1Rev)
                {
                    private_rCreNp1Rev = value;
                    AjouteHistoriqueModification("private_rCreNp1Rev");
                }
            }
        }

        /// <summary>
        /// Example: "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ", the first 10 characters.
        /// </summary>
        public string sColCodeRev
        {
            get
            {
                return private_sColCodeRev;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sColCodeRev)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sColCodeRev = value;
                    AjouteHistoriqueModification("private_sColCodeRev");
                }
            }
        }
     
        public string sColCodeSup
        {
            get
            {
                return private_sColCodeSup;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sColCodeSup)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sColCodeSup = value;
                    AjouteHistoriqueModification("private_sColCodeSup");
                }
            }
        }

        /// <summary>
        /// One-character column like sRev, with the same null-to-empty and truncation rules.
        /// </summary>
        public string sRevNp1
        {
            get
            {
                return private_sRevNp1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sRevNp1)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sRevNp1 = value;
                    AjouteHistoriqueModification("private_sRevNp1");
                }
            }
        }
     
        /// <summary>
        /// Width 10, like sColCodeRev. Only a value that differs before truncation is stored and
        /// logged.
        /// </summary>
        public string sColCodeRevNp1
        {
            get
            {
                return private_sColCodeRevNp1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sColCodeRevNp1)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sColCodeRevNp1 = value;
                    AjouteHistoriqueModification("private_sColCodeRevNp1");
                }
            }
        }
     
        /// <summary>
        /// Same 10-character rule as the other COL_CODE properties.
        /// </summary>
        public string sColCodeSupNp1
        {
            get
            {
                return private_sColCodeSupNp1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sColCodeSupNp1)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sColCodeSupNp1 = value;
                    AjouteHistoriqueModification("private_sColCodeSupNp1");
                }
            }
        }
    }
    #endregion
}
