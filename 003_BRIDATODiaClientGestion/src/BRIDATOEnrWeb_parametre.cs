using System;
using BRIDATO.SQL;
using BRIDATO.Util.Parametres;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Paramètre du portail web (WEB_PARAMETRE), par section et entrée, commun ou propre à une
    /// société ou à un collaborateur, comme PARAMETRE.
    /// </summary>
    [BRIDATOAttributTableBdd("WEB_PARAMETRE", false)]
    public class BRIDATOEnrWeb_parametre : BRIDATOEnr, IACDEnrParametre
    {
        [BRIDATOAttributRubriqueBdd("WPAR_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private Int64 private_idId;
        [BRIDATOAttributRubriqueBdd("WPAR_SECTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 100)]
        private String private_sSection = "";
        [BRIDATOAttributRubriqueBdd("WPAR_ENTREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 100)]
        private String private_sEntree = "";
        [BRIDATOAttributRubriqueBdd("SOC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 10)]
        private String private_sSocCode = "";
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 10)]
        private String private_sColCode = "";
        [BRIDATOAttributRubriqueBdd("WPAR_VAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 255)]
        private String private_sVal = "";

        public BRIDATOEnrWeb_parametre() : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableWeb_parametre);
        }

        public override String ToString()
        {
            return private_idId.ToString();
        }

        public Int64 idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public String sSection
        {
            get { return private_sSection; }
            // The change test uses the uncut value, and an overlong value is cut to 100
            // afterwards. Example: a 120-character section whose first 100 characters equal the
            // current one still records a change, though the stored text stays the same.
            set { if (value == null) value = ""; if (value != private_sSection) { if (value.Length > 100) value = value.Substring(0, 100); private_sSection = value; AjouteHistoriqueModification("private_sSection"); } }
        }

        public String sEntree
        {
            get { return private_sEntree; }
            set { if (value == null) value = ""; if (value != private_sEntree) { if (value.Length > 100) value = value.Substring(0, 100); private_sEntree = value; AjouteHistoriqueModification("private_sEntree"); } }
        }

        public String sSocCode
        {
            get { return private_sSocCode; }
            // Company and collaborator codes are cut to 10 characters, matching the 10 in their
            // column attributes. Null becomes "" first.
            set { if (value == null) value = ""; if (value != private_sSocCode) { if (value.Length > 10) value = value.Substring(0, 10); private_sSocCode = value; AjouteHistoriqueModification("private_sSocCode"); } }
        }

        public String sColCode
        {
            get { return private_sColCode; }
            set { if (value == null) value = ""; if (value != private_sColCode) { if (value.Length > 10) value = value.Substring(0, 10); private_sColCode = value; AjouteHistoriqueModification("private_sColCode"); } }
        }

        public String sVal
        {
            get { return private_sVal; }
            // sValeur reads and writes sVal, so callers going through the interface get the same
            // null handling and 255-character cut.
            set { if (value == null) value = ""; if (value != private_sVal) { if (value.Length > 255) value = value.Substring(0, 255); private_sVal = value; AjouteHistoriqueModification("private_sVal"); } }
        }

        //IACDEnrParametre
        public string sValeur { get => sVal; set => sVal = value; }
    }
}
