/*
 * Maps rows of the STRUCTBASE_CHPPARAM table to records and gives a typed table class that loads
 * them. The table returns the record type and the record returns the table type, so the base
 * classes can pair them. Every column is an attributed private field with a public property. Each
 * setter skips unchanged values, stores the new value, and records the change through
 * AjouteHistoriqueModification under the field's name. Text setters turn null into "" and truncate
 * to the length cap written as the attribute's last argument: 100 for most text columns and 65536
 * for the formula memo.
 */
using System;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO;


namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Typed table of BRIDATOEnrStructbase_chpparam records; it adds only the record type to
    /// BRIDATOTable.
    /// </summary>
    class BRIDATOTableStructbase_chpparam : BRIDATOTable<BRIDATOEnrStructbase_chpparam>
    {
        /// <summary>
        /// A single-argument call binds here rather than to the internal overload and always passes
        /// false as the archive flag.
        /// </summary>
        public BRIDATOTableStructbase_chpparam(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// Needed only when a caller in this assembly wants to pass true as the archive flag.
        /// </summary>
        internal BRIDATOTableStructbase_chpparam(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Must name the same record class whose getTypeBRIDATOTable returns this table type.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrStructbase_chpparam);
        }
    }

    [BRIDATOAttributTableBdd("STRUCTBASE_CHPPARAM", false)]
    public class BRIDATOEnrStructbase_chpparam : BRIDATOEnr
    {
        /// <summary>
        /// STRCHP_ID is the only column with true as the second argument; in all numeric, boolean
        /// and date columns the last argument is 0, since no length cap applies.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("STRCHP_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 0)]
        private long private_idId;
        [BRIDATOAttributRubriqueBdd("STRCHP_TABLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 100)]
        private String private_sTable = "";
        [BRIDATOAttributRubriqueBdd("STRCHP_RUBRIQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 100)]
        private String private_sRubrique = "";
        [BRIDATOAttributRubriqueBdd("STRCHP_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 100)]
        private String private_sNom = "";
        [BRIDATOAttributRubriqueBdd("STRCHP_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 100)]
        private String private_sLibelle = "";
        [BRIDATOAttributRubriqueBdd("STRCHP_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 0)]
        private int private_iType;
        [BRIDATOAttributRubriqueBdd("STRCHP_I_LONGUEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 0)]
        private int private_iLongueur;
        [BRIDATOAttributRubriqueBdd("STRCHP_MASQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 100)]
        private String private_sMasque = "";
        [BRIDATOAttributRubriqueBdd("STRCHP_AIDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 100)]
        private String private_sAide = "";
        /// <summary>
        /// Unlike every other column in this class, STRCHP_I_ORDRE has 2 rather than 40 as its
        /// second-to-last argument.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("STRCHP_I_ORDRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 2, 0)]
        private int private_iOrdre;
        [BRIDATOAttributRubriqueBdd("STRCHP_I_METATYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 0)]
        private int private_iMetatype;
        /// <summary>
        /// The 65536 here matches the cap that the sFormule setter truncates to, so keep both in
        /// step.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("STRCHP_MEMO_FORMULE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 65536)]
        private String private_sFormule = "";
        /// <summary>
        /// A bool column; its setter records a change only when the flag actually flips.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("STRCHP_B_OBLIGATOIRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 0)]
        private bool private_bObligatoire;

        public BRIDATOEnrStructbase_chpparam() : base() { }
        /// <summary>
        /// Closes the loop with getTypeEnregistrement in the table class.
        /// </summary>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableStructbase_chpparam); }
        /// <summary>
        /// Returns STRCHP_ID as text, for example 7 gives "7".
        /// </summary>
        public override string ToString() { return private_idId.ToString(); }
        #region "Propriétés Get/Set"
        public long idId
        {
            get { return private_idId; }
            // Setting the same id twice logs only the first change. The literal "private_idId" has
            // to follow the field if it is renamed.
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }
        public String sTable
        {
            get { return private_sTable; }
            // Null becomes "", so setting null on a field that is already empty records nothing. A
            // 120-character table name is compared while still 120 characters long, then stored as
            // its first 100 and logged.
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sTable) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); private_sTable = value; AjouteHistoriqueModification("private_sTable"); } }
        }
        public String sRubrique
        {
            get { return private_sRubrique; }
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sRubrique) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); private_sRubrique = value; AjouteHistoriqueModification("private_sRubrique"); } }
        }
        public String sNom
        {
            get { return private_sNom; }
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sNom) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); private_sNom = value; AjouteHistoriqueModification("private_sNom"); } }
        }
        public String sLibelle
        {
            get { return private_sLibelle; }
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sLibelle) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); private_sLibelle = value; AjouteHistoriqueModification("private_sLibelle"); } }
        }
        public int iType
        {
            get { return private_iType; }
            set { if (value != private_iType) { private_iType = value; AjouteHistoriqueModification("private_iType"); } }
        }
        public int iLongueur
        {
            get { return private_iLongueur; }
            // Plain int comparison: a new value is stored and logged, while the same value leaves
            // the change history untouched.
            set { if (value != private_iLongueur) { private_iLongueur = value; AjouteHistoriqueModification("private_iLongueur"); } }
        }
        public String sMasque
        {
            get { return private_sMasque; }
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sMasque) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); private_sMasque = value; AjouteHistoriqueModification("private_sMasque"); } }
        }
        public String sAide
        {
            get { return private_sAide; }
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sAide) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); private_sAide = value; AjouteHistoriqueModification("private_sAide"); } }
        }
        public int iOrdre
        {
            get { return private_iOrdre; }
            set { if (value != private_iOrdre) { private_iOrdre = value; AjouteHistoriqueModification("private_iOrdre"); } }
        }
        public int iMetatype
        {
            get { return private_iMetatype; }
            set { if (value != private_iMetatype) { private_iMetatype = value; AjouteHistoriqueModification("private_iMetatype"); } }
        }
        public String sFormule
        {
            get { return private_sFormule; }
            // The same normalize, compare and truncate steps as the other text setters, but with a
            // 65536-character cap for the formula memo.
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sFormule) { if (!String.IsNullOrEmpty(value) && value.Length > 65536) value = value.Substring(0, 65536); private_sFormule = value; AjouteHistoriqueModification("private_sFormule"); } }
        }
        public bool bObligatoire
        {
            get { return private_bObligatoire; }
            // Setting false on a new record changes nothing, because the field already defaults to
            // false.
            set { if (value != private_bObligatoire) { private_bObligatoire = value; AjouteHistoriqueModification("private_bObligatoire"); } }
        }
        #endregion "Propriétés Get/Set"
    }
}
