/*
 * Maps one row of the GEN_EDI_TDFC table to a record object: each private field carries an
 * attribute naming its column, and each public property guards writes to that field. Every setter
 * ignores a value equal to the current one; otherwise it stores the value and passes the field's
 * own name to AjouteHistoriqueModification, so the change is reported per column. String setters
 * first turn null into an empty string, then compare, then cut the value to the column's width
 * before storing. getTypeBRIDATOTable ties the record to its table class, and ToString prints only
 * the GET_CODE value.
 */
using System;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    #region Enregistrement de la table GEN_EDI_TDFC

    // Attributs de l'enregistrement
    [BRIDATOAttributTableBdd("GEN_EDI_TDFC", false, false)]
    public class BRIDATOEnrGen_edi_tdfc : BRIDATOEnr
    {
        /// <summary>
        /// GET_CODE is the only column in this record whose second attribute argument is true; its
        /// field is also the one ToString prints.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GET_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private int private_iId = 0;
        [BRIDATOAttributRubriqueBdd("GET_NUM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sNum = "";
        /// <summary>
        /// The third attribute argument varies by column: most use ACDSQLConst.EMPTY, while some,
        /// such as this one, give a literal as text. The literal is written as a string even for
        /// int, bool and double fields.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GET_MILLESIME", false, "0", true, false)]
        private int private_iMillesime = 0;
        /// <summary>
        /// DateTime fields start at 1 January of year 1, which equals DateTime.MinValue, so an
        /// unset date compares equal to DateTime.MinValue.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GET_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private DateTime private_dDate = new DateTime(1, 1, 1);
        [BRIDATOAttributRubriqueBdd("GET_HEURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private DateTime private_dHeure = new DateTime(1, 1, 1);
        [BRIDATOAttributRubriqueBdd("GET_FICHIER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sFichier = "";
        [BRIDATOAttributRubriqueBdd("GET_TYPE_ENVOI", false, "T", true, false)]
        private string private_sTypeEnvoi = "";
        [BRIDATOAttributRubriqueBdd("GET_TYPE_DECL", false, "N", true, false)]
        private string private_sTypeDecl = "";
        /// <summary>
        /// The bool column gives its literal as the text "false", which matches the field's initial
        /// value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GET_PREM_ENVOI", false, "false", true, false)]
        private bool private_bPremEnvoi = false;
        [BRIDATOAttributRubriqueBdd("GET_DATE_RECEPT_CR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private DateTime private_dDateReceptCr = new DateTime(1, 1, 1);
        [BRIDATOAttributRubriqueBdd("GET_MOTIF_CR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sMotifCr = "";
        [BRIDATOAttributRubriqueBdd("GET_NIVEAU_ACC", false, " ", true, false)]
        private string private_sNiveauAcc = "";
        [BRIDATOAttributRubriqueBdd("GET_HEURE_RECEPT_CR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private DateTime private_dHeureReceptCr = new DateTime(1, 1, 1);
        [BRIDATOAttributRubriqueBdd("GET_TYPE_EDI", false, "F", true, false)]
        private string private_sTypeEdi = "";
        [BRIDATOAttributRubriqueBdd("DOS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sDosCode = "";
        [BRIDATOAttributRubriqueBdd("GET_MOTIF_ARS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sMotifArs = "";
        [BRIDATOAttributRubriqueBdd("GET_ATTESTATION_OG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sAttestationOg = "";
        [BRIDATOAttributRubriqueBdd("GET_MTT_TELEREGLER", false, "0", true, false)]
        private double private_rMttTeleregler = 0;
        [BRIDATOAttributRubriqueBdd("GET_COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sColCode = "";
        [BRIDATOAttributRubriqueBdd("GET_IDENT_DEST", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sIdentDest = "";
        [BRIDATOAttributRubriqueBdd("GET_ROF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sRof = "";
        [BRIDATOAttributRubriqueBdd("GET_NIVEAU_ACS", false, " ", true, false)]
        private string private_sNiveauAcs = "";
        [BRIDATOAttributRubriqueBdd("CAB_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private string private_sCabCode = "";
        [BRIDATOAttributRubriqueBdd("GET_PERIODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.EMPTY, true, false)]
        private DateTime private_dPeriode = new DateTime(1, 1, 1);
        [BRIDATOAttributRubriqueBdd("TMP_GET_NUM_DECL", false, "0", true, false)]
        private int private_iTmpNumDecl = 0;
        [BRIDATOAttributRubriqueBdd("GET_DADS", false, "0", true, false)]
        private int private_iDads = 0;
        /// <summary>
        /// GET_NUM_DECL is held as a string even though its literal is "0"; its setter cuts it to
        /// 15 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GET_NUM_DECL", false, "0", true, false)]
        private string private_sNumDecl = "";

        // Constructeur
        public BRIDATOEnrGen_edi_tdfc() : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            // Names the table class that pairs with this record type, in the way
            // BRIDATOTableInterface.getTypeEnregistrement names its record type.
            return typeof(BRIDATOTableGen_edi_tdfc);
        }

        public override string ToString()
        {
            // Only the GET_CODE value appears in the text, so an iId of 42 gives "42" and no other
            // column is shown.
            return private_iId.ToString();
        }

        // Accesseurs
        public int iId
        {
            get { return private_iId; }            
            // Equal values are ignored, so assigning the current id again records no modification.
            // The string passed on is the private field's name, not the property's, so renaming
            // the field means updating this string too.
            set { if (value != private_iId) {
                      private_iId=value;
                      AjouteHistoriqueModification("private_iId");
            }}
        }
        public string sNum
        {
            get { return private_sNum; }            
            // Null and empty both become "" before the comparison, so assigning null when the
            // field already holds "" records nothing.
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sNum) {
		              // Values longer than 64 characters keep only their first 64; a 70-character
		              // number is stored as its first 64 characters.
		              if (!string.IsNullOrEmpty(value) && value.Length > 64) { value = value.Substring(0, 64); }
                      private_sNum=value;
                      AjouteHistoriqueModification("private_sNum");
            }}
        }
        public int iMillesime
        {
            get { return private_iMillesime; }            
            // Int columns use a plain value comparison, so only a different number reaches the
            // history call.
            set { if (value != private_iMillesime) {
                      private_iMillesime=value;
                      AjouteHistoriqueModification("private_iMillesime");
            }}
        }
        public DateTime dDate
        {
            get { return private_dDate; }            
            // DateTime comparison is by value, so reassigning the same instant records nothing.
            set { if (value != private_dDate) {
                      private_dDate=value;
                      AjouteHistoriqueModification("private_dDate");
            }}
        }
        public DateTime dHeure
        {
            get { return private_dHeure; }            
            // dHeure is a separate DateTime from dDate and gets its own change entry.
            set { if (value != private_dHeure) {
                      private_dHeure=value;
                      AjouteHistoriqueModification("private_dHeure");
            }}
        }
        public string sFichier
        {
            get { return private_sFichier; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sFichier) {
		              // The file name column is 255 wide, and anything past that is dropped.
		              if (!string.IsNullOrEmpty(value) && value.Length > 255) { value = value.Substring(0, 255); }
                      private_sFichier=value;
                      AjouteHistoriqueModification("private_sFichier");
            }}
        }
        public string sTypeEnvoi
        {
            get { return private_sTypeEnvoi; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sTypeEnvoi) {
		              // One-character column: "AB" is stored as "A".
		              if (!string.IsNullOrEmpty(value) && value.Length > 1) { value = value.Substring(0, 1); }
                      private_sTypeEnvoi=value;
                      AjouteHistoriqueModification("private_sTypeEnvoi");
            }}
        }
        public string sTypeDecl
        {
            get { return private_sTypeDecl; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sTypeDecl) {
		              // Also cut to a single character.
		              if (!string.IsNullOrEmpty(value) && value.Length > 1) { value = value.Substring(0, 1); }
                      private_sTypeDecl=value;
                      AjouteHistoriqueModification("private_sTypeDecl");
            }}
        }
        public bool bPremEnvoi
        {
            get { return private_bPremEnvoi; }            
            // A bool only reaches the history call when it actually flips.
            set { if (value != private_bPremEnvoi) {
                      private_bPremEnvoi=value;
                      AjouteHistoriqueModification("private_bPremEnvoi");
            }}
        }
        public DateTime dDateReceptCr
        {
            get { return private_dDateReceptCr; }            
            // Same value comparison as the other dates.
            set { if (value != private_dDateReceptCr) {
                      private_dDateReceptCr=value;
                      AjouteHistoriqueModification("private_dDateReceptCr");
            }}
        }
        public string sMotifCr
        {
            get { return private_sMotifCr; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sMotifCr) {
                      // No length cut applies here, unlike most string setters, so the whole text
                      // is stored.
                      private_sMotifCr=value;
                      AjouteHistoriqueModification("private_sMotifCr");
            }}
        }
        public string sNiveauAcc
        {
            get { return private_sNiveauAcc; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sNiveauAcc) {
		              // Cut to one character, like the other single-character columns.
		              if (!string.IsNullOrEmpty(value) && value.Length > 1) { value = value.Substring(0, 1); }
                      private_sNiveauAcc=value;
                      AjouteHistoriqueModification("private_sNiveauAcc");
            }}
        }
        public DateTime dHeureReceptCr
        {
            get { return private_dHeureReceptCr; }            
            set { if (value != private_dHeureReceptCr) {
                      private_dHeureReceptCr=value;
                      AjouteHistoriqueModification("private_dHeureReceptCr");
            }}
        }
        public string sTypeEdi
        {
            get { return private_sTypeEdi; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sTypeEdi) {
		              // Cut to one character.
		              if (!string.IsNullOrEmpty(value) && value.Length > 1) { value = value.Substring(0, 1); }
                      private_sTypeEdi=value;
                      AjouteHistoriqueModification("private_sTypeEdi");
            }}
        }
        public string sDosCode
        {
            get { return private_sDosCode; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sDosCode) {
		              // Ten-character column; longer codes keep their first 10 characters.
		              if (!string.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); }
                      private_sDosCode=value;
                      AjouteHistoriqueModification("private_sDosCode");
            }}
        }
        public string sMotifArs
        {
            get { return private_sMotifArs; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sMotifArs) {
                      // Stored without a length cut.
                      private_sMotifArs=value;
                      AjouteHistoriqueModification("private_sMotifArs");
            }}
        }
        public string sAttestationOg
        {
            get { return private_sAttestationOg; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sAttestationOg) {
                      // Stored without a length cut.
                      private_sAttestationOg=value;
                      AjouteHistoriqueModification("private_sAttestationOg");
            }}
        }
        public double rMttTeleregler
        {
            get { return private_rMttTeleregler; }            
            // Compared with !=, so only an exact double match counts as unchanged; 0.1+0.2 is not
            // equal to 0.3 and would record a change.
            set { if (value != private_rMttTeleregler) {
                      private_rMttTeleregler=value;
                      AjouteHistoriqueModification("private_rMttTeleregler");
            }}
        }
        public string sColCode
        {
            get { return private_sColCode; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sColCode) {
		              // Ten-character column.
		              if (!string.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); }
                      private_sColCode=value;
                      AjouteHistoriqueModification("private_sColCode");
            }}
        }
        public string sIdentDest
        {
            get { return private_sIdentDest; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sIdentDest) {
		              // Twenty-four-character column.
		              if (!string.IsNullOrEmpty(value) && value.Length > 24) { value = value.Substring(0, 24); }
                      private_sIdentDest=value;
                      AjouteHistoriqueModification("private_sIdentDest");
            }}
        }
        public string sRof
        {
            get { return private_sRof; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sRof) {
		              // Thirteen-character column.
		              if (!string.IsNullOrEmpty(value) && value.Length > 13) { value = value.Substring(0, 13); }
                      private_sRof=value;
                      AjouteHistoriqueModification("private_sRof");
            }}
        }
        public string sNiveauAcs
        {
            get { return private_sNiveauAcs; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sNiveauAcs) {
		              // Cut to one character.
		              if (!string.IsNullOrEmpty(value) && value.Length > 1) { value = value.Substring(0, 1); }
                      private_sNiveauAcs=value;
                      AjouteHistoriqueModification("private_sNiveauAcs");
            }}
        }
        public string sCabCode
        {
            get { return private_sCabCode; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sCabCode) {
		              // Ten-character column.
		              if (!string.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); }
                      private_sCabCode=value;
                      AjouteHistoriqueModification("private_sCabCode");
            }}
        }
        public DateTime dPeriode
        {
            get { return private_dPeriode; }            
            set { if (value != private_dPeriode) {
                      // Same value comparison as the other dates.
                      private_dPeriode=value;
                      AjouteHistoriqueModification("private_dPeriode");
            }}
        }
        public int iTmpNumDecl
        {
            get { return private_iTmpNumDecl; }            
            set { if (value != private_iTmpNumDecl) {
                      // Same compare-then-record pattern as the other int columns.
                      private_iTmpNumDecl=value;
                      AjouteHistoriqueModification("private_iTmpNumDecl");
            }}
        }
        public int iDads
        {
            get { return private_iDads; }            
            set { if (value != private_iDads) {
                      // Same compare-then-record pattern.
                      private_iDads=value;
                      AjouteHistoriqueModification("private_iDads");
            }}
        }
        public string sNumDecl
        {
            get { return private_sNumDecl; }            
            set { if (string.IsNullOrEmpty(value)) { value=""; }
 			      if (value != private_sNumDecl) {
		              // Fifteen-character column, so "1234567890123456" is stored as
		              // "123456789012345".
		              if (!string.IsNullOrEmpty(value) && value.Length > 15) { value = value.Substring(0, 15); }
                      private_sNumDecl=value;
                      AjouteHistoriqueModification("private_sNumDecl");
            }}
        }
    }

    #endregion
}
