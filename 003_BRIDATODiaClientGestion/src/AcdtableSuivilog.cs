/*
 * Maps rows of the SUIVILOG table to record objects and gives a typed table class that works with
 * them. The table class and the record class name each other's types through their overrides, so
 * the base BRIDATOTable and BRIDATOEnr can go from one to the other. Each column is a private
 * field with a BRIDATOAttributRubriqueBdd attribute. Each public setter writes its field only when
 * the value differs and then calls AjouteHistoriqueModification with the field's name. String
 * setters also turn null into "" and cut the text to the length given as the attribute's last
 * argument.
 */
using System;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO;


namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Typed table of BRIDATOEnrSuivilog records; it adds nothing to BRIDATOTable except naming the
    /// record type.
    /// </summary>
    class BRIDATOTableSuivilog : BRIDATOTable<BRIDATOEnrSuivilog>
    {
        /// <summary>
        /// A call with only a connection resolves to this overload, because C# prefers the
        /// candidate that needs no default argument, so such callers always get false as the
        /// archive flag.
        /// </summary>
        public BRIDATOTableSuivilog(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// The only way to pass true as the archive flag, and it is visible only inside this
        /// assembly.
        /// </summary>
        internal BRIDATOTableSuivilog(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Tells the base table which record type to build; it must stay paired with
        /// getTypeBRIDATOTable in the record class.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrSuivilog);
        }
    }

    [BRIDATOAttributTableBdd("SUIVILOG", false)]
    public class BRIDATOEnrSuivilog : BRIDATOEnr
    {
        /// <summary>
        /// SUIVI_ID is the only column here whose second attribute argument is true; the last
        /// argument is 0 for non-string columns and the setter's length cap for string columns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SUIVI_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 550, 0)]
        private long private_idId;
        /// <summary>
        /// The only column in this file that uses YYYYMMDDHHMMSS rather than NONE as its format
        /// constant.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SUIVI_TIMESTP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.YYYYMMDDHHMMSS, true, false, 550, 0)]
        private DateTime private_timestpTimestp;
        [BRIDATOAttributRubriqueBdd("SUIVI_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 550, 0)]
        private int private_iType;
        [BRIDATOAttributRubriqueBdd("SUIVI_SOUSTYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 550, 0)]
        private int private_iSoustype;
        /// <summary>
        /// The 100 here must match the Substring(0, 100) cap in sUser, so change both together.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SUIVI_USER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 550, 100)]
        private String private_sUser = "";
        [BRIDATOAttributRubriqueBdd("SUIVI_TABLE_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 550, 0)]
        private long private_idTable;
        [BRIDATOAttributRubriqueBdd("SUIVI_HASH", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 550, 128)]
        private String private_sHash = "";
        [BRIDATOAttributRubriqueBdd("SUIVI_TABLE_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 550, 10)]
        private String private_sTableCode = "";
        [BRIDATOAttributRubriqueBdd("SUIVI_SESSION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 550, 100)]
        private String private_sSession = "";
        [BRIDATOAttributRubriqueBdd("SOC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 552, 10)]
        private String private_sSoc = "";
        [BRIDATOAttributRubriqueBdd("SUIVI_MEMO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 553, 65536)]
        private String private_s = "";
        [BRIDATOAttributRubriqueBdd("SUIVI_REP_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 553, 0)]
        private long private_idRep;

        public BRIDATOEnrSuivilog() : base() { }
        /// <summary>
        /// Counterpart of getTypeEnregistrement, pointing back to the table class.
        /// </summary>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableSuivilog); }
        /// <summary>
        /// The text form is the SUIVI_ID value, so an id of 42 gives "42".
        /// </summary>
        public override string ToString() { return private_idId.ToString(); }
        #region "Propriétés Get/Set"
        public long idId
        {
            get { return private_idId; }
            // Assigning the current value again records nothing. A new value is stored and then
            // logged under a literal field name, which must be edited by hand if the field is
            // renamed.
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }
        public DateTime timestpTimestp
        {
            get { return private_timestpTimestp; }
            set { if (value != private_timestpTimestp) { private_timestpTimestp = value; AjouteHistoriqueModification("private_timestpTimestp"); } }
        }
        public int iType
        {
            get { return private_iType; }
            set { if (value != private_iType) { private_iType = value; AjouteHistoriqueModification("private_iType"); } }
        }
        public int iSoustype
        {
            get { return private_iSoustype; }
            set { if (value != private_iSoustype) { private_iSoustype = value; AjouteHistoriqueModification("private_iSoustype"); } }
        }
        public String sUser
        {
            get { return private_sUser; }
            // Null and "" both become "". The comparison runs before truncation, so if the field
            // holds 100 characters and a 105-character value starts with those same 100, the
            // values still differ. The value is cut back to the same 100 characters and a
            // modification is still recorded.
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sUser) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); private_sUser = value; AjouteHistoriqueModification("private_sUser"); } }
        }
        public long idTable
        {
            get { return private_idTable; }
            set { if (value != private_idTable) { private_idTable = value; AjouteHistoriqueModification("private_idTable"); } }
        }
        public String sHash
        {
            get { return private_sHash; }
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sHash) { if (!String.IsNullOrEmpty(value) && value.Length > 128) value = value.Substring(0, 128); private_sHash = value; AjouteHistoriqueModification("private_sHash"); } }
        }
        public String sTableCode
        {
            get { return private_sTableCode; }
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sTableCode) { if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10); private_sTableCode = value; AjouteHistoriqueModification("private_sTableCode"); } }
        }
        public String sSession
        {
            get { return private_sSession; }
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sSession) { if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100); private_sSession = value; AjouteHistoriqueModification("private_sSession"); } }
        }
        public String sSoc
        {
            get { return private_sSoc; }
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sSoc) { if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10); private_sSoc = value; AjouteHistoriqueModification("private_sSoc"); } }
        }
        public String s
        {
            get { return private_s; }
            // Same pattern with a cap of 65536, so a 70000-character memo keeps only its first
            // 65536 characters.
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_s) { if (!String.IsNullOrEmpty(value) && value.Length > 65536) value = value.Substring(0, 65536); private_s = value; AjouteHistoriqueModification("private_s"); } }
        }
        public long idRep
        {
            get { return private_idRep; }
            set { if (value != private_idRep) { private_idRep = value; AjouteHistoriqueModification("private_idRep"); } }
        }
        #endregion "Propriétés Get/Set"
    }
}
