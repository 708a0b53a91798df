/*
 * Maps one row of the COMPTE table onto an object: each private field carries a
 * BRIDATOAttributRubriqueBdd naming its column, and a public property wraps each field. All
 * setters share one pattern. String setters turn null into "". Those with a fixed limit cut the
 * value to the length given as the attribute's last argument. When the incoming value differs from
 * the stored one, the field is written and the private field's name is passed to
 * AjouteHistoriqueModification from BRIDATOEnr. getTypeBRIDATOTable pairs the record with
 * BRIDATOTableCompte, and ToString yields the CPT_CODE value.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    using System;
    using BRIDATO.SQL;

    /// <summary>
    /// Ties the class to the table name COMPTE through BRIDATOAttributTableBdd, the same way each
    /// field below is tied to a column name.
    /// </summary>
    [BRIDATOAttributTableBdd("COMPTE", false, false)]
    public class BRIDATOEnrCompte : BRIDATOEnr
    {
        /// <summary>
        /// Adds no setup of its own beyond BRIDATOEnr's constructor. In C#, the field initializers
        /// below run before this base call, so strings already hold "", booleans false and numbers
        /// 0 when the base constructor starts.
        /// </summary>
        public BRIDATOEnrCompte() : base()
        {
        }

        /// <summary>
        /// Override of the BRIDATOEnr member that pairs this record type with BRIDATOTableCompte.
        /// Returning a different type here would pair COMPTE records with another table class.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCompte);
        }

        /// <summary>
        /// Shows the record by its CPT_CODE value alone, so two records with the same Id print
        /// alike. Values assigned through sId are never null, and ToString on a string returns the
        /// same text.
        /// </summary>
        public override string ToString()
        {
            return private_sId.ToString();
        }

        /// <summary>
        /// CPT_CODE is the only column here whose second attribute argument is true. Its last
        /// argument, 13, matches the cut applied in sId, as the last argument does for every string
        /// field with a nonzero limit.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_CODE", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
        private string private_sId = "";
        /// <summary>
        /// One-character column. The limit 1 reappears in the sCateg setter as its cut length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_CATEG", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 1)]
        private string private_sCateg = "";
        [BRIDATOAttributRubriqueBdd("CPT_LIB", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 30)]
        private string private_sLib = "";
        /// <summary>
        /// The third argument carries a value as text ("N" here), while the C# field starts at "".
        /// The same split holds for CPT_JNL_CENTR ("R"), CPT_QTE, CPT_ACT and CPT_ANA ("N"), and
        /// CPT_TYPE_TVA ("D").
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_LETTRABLE", false, "N", true, false, 1, 1)]
        private string private_sLettrable = "";
        [BRIDATOAttributRubriqueBdd("CPT_JNL_CENTR", false, "R", true, false, 1, 1)]
        private string private_sJnlCentr = "";
        [BRIDATOAttributRubriqueBdd("CPT_REGROUP_EC", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 20)]
        private string private_sRegroupEc = "";
        [BRIDATOAttributRubriqueBdd("CPT_QTE", false, "N", true, false, 1, 1)]
        private string private_sQte = "";
        /// <summary>
        /// CPT_NOTA has 0 as its last argument, like CPT_CALCUL, CPT_NOTE_TIERS, CPT_POSTE_NOTE,
        /// CPT_NOTA_NP1 and CPT_CALCUL_NP1. The setters for these six use 0x7fffffff in place of a
        /// column length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_NOTA", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sNota = "";

        /// <summary>
        /// CPT_COL is a bool column with default(ACDSQLConst) as its third argument. The later bool
        /// columns pass "false" or "true" as text instead. The field has no initializer, so C#
        /// starts it at false.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_COL", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private bool private_bCol;
        [BRIDATOAttributRubriqueBdd("CPT_ACT", false, "N", true, false, 1, 1)]
        private string private_sAct = "";
        /// <summary>
        /// CPT_CPT_COL shares the 13-character limit of CPT_CODE and CPT_COMPTE_REF.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_CPT_COL", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
        private string private_sCptcol = "";
        [BRIDATOAttributRubriqueBdd("CPT_DER_LET", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 2)]
        private string private_sDerLet = "";
        /// <summary>
        /// Held as a byte, so the value can only range from 0 to 255. The "0" in the attribute is
        /// text, while the field itself starts at the number 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_NIV_REL", false, "0", true, false, 1, 0)]
        private byte private_iNivRel = 0;
        [BRIDATOAttributRubriqueBdd("CPT_CALCUL", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sCalcul = "";
        [BRIDATOAttributRubriqueBdd("CR_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 16)]
        private string private_sCrCode = "";
        [BRIDATOAttributRubriqueBdd("CPT_COMPTE_REF", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
        private string private_sCompteRef = "";
        [BRIDATOAttributRubriqueBdd("CPT_INTRA_COMM", false, "false", true, false, 1, 0)]
        private bool private_bIntraComm = false;
        [BRIDATOAttributRubriqueBdd("CPT_TYPE_TVA", false, "D", true, false, 1, 1)]
        private string private_sTypeTva = "";
        [BRIDATOAttributRubriqueBdd("CPT_CA3", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 4)]
        private string private_sCa3 = "";
        [BRIDATOAttributRubriqueBdd("CPT_CA12", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 4)]
        private string private_sCa12 = "";
        [BRIDATOAttributRubriqueBdd("TVA_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 16)]
        private string private_sTvaCode = "";
        [BRIDATOAttributRubriqueBdd("BS_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 16)]
        private string private_sBsCode = "";
        [BRIDATOAttributRubriqueBdd("CPT_NOTE_TIERS", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sNoteTiers = "";
        [BRIDATOAttributRubriqueBdd("CPT_LIB1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 80)]
        private string private_sLib1 = "";
        [BRIDATOAttributRubriqueBdd("CPT_LIB2", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 80)]
        private string private_sLib2 = "";
        [BRIDATOAttributRubriqueBdd("CPT_ECR_TYPE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 6)]
        private string private_sEcrType = "";
        /// <summary>
        /// CPT_DER_ECR maps to an int with "0" as its attribute text. The field starts at 0, and
        /// the setter applies no range check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_DER_ECR", false, "0", true, false, 1, 0)]
        private int private_iDerEcr = 0;
        [BRIDATOAttributRubriqueBdd("CPT_HT_AUTO", false, "true", true, false, 1, 0)]
        private bool private_bHtAuto = false;
        [BRIDATOAttributRubriqueBdd("CPT_INTERDIT_SAISIE", false, "false", true, false, 1, 0)]
        private bool private_bInterditSaisie = false;
        [BRIDATOAttributRubriqueBdd("CPT_POSTE_LIB", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 50)]
        private string private_sPosteLib = "";
        [BRIDATOAttributRubriqueBdd("CPT_POSTE_NOTE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sPosteNote = "";
        [BRIDATOAttributRubriqueBdd("CPT_PEC_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 10)]
        private string private_sPecCode = "";
        [BRIDATOAttributRubriqueBdd("CPT_ASSIMILE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 12)]
        private string private_sAssimile = "";
        [BRIDATOAttributRubriqueBdd("CPT_PT_SUSPENS", false, "false", true, false, 1, 0)]
        private bool private_bPtSuspens = false;
        [BRIDATOAttributRubriqueBdd("CPT_PT_REGLE", false, "false", true, false, 1, 0)]
        private bool private_bPtRegle = false;
        [BRIDATOAttributRubriqueBdd("CPT_MON", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 1)]
        private string private_sMon = "";
        /// <summary>
        /// CPT_SEUIL_REL maps to a double with "0" as attribute text. The field has no initializer
        /// and so starts at 0.0 by C# rules.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_SEUIL_REL", false, "0", true, false, 1, 0)]
        private double private_rSeuilRel;
        [BRIDATOAttributRubriqueBdd("CPT_NOTA_NP1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sNotaNp1 = "";
        [BRIDATOAttributRubriqueBdd("CPT_CALCUL_NP1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sCalculNp1 = "";
        [BRIDATOAttributRubriqueBdd("CPT_PT_SUSPENS_NP1", false, "false", true, false, 1, 0)]
        private bool private_bPtSuspensNp1 = false;
        [BRIDATOAttributRubriqueBdd("CPT_PT_REGLE_NP1", false, "false", true, false, 1, 0)]
        private bool private_bPtRegleNp1 = false;
        [BRIDATOAttributRubriqueBdd("CPT_NOTE_IMPGL", false, "false", true, false, 1, 0)]
        private bool private_bNoteImpgl = false;
        [BRIDATOAttributRubriqueBdd("CPT_PERM", false, "false", true, false, 1, 0)]
        private bool private_bPerm = false;
        [BRIDATOAttributRubriqueBdd("CPT_PERM_NP1", false, "false", true, false, 1, 0)]
        private bool private_bPermNp1 = false;
        [BRIDATOAttributRubriqueBdd("CPT_NOTE_LET", false, "false", true, false, 1, 0)]
        private bool private_bNoteLet = false;
        [BRIDATOAttributRubriqueBdd("CPT_ANA", false, "N", true, false, 1, 1)]
        private string private_sAna = "";

        /// <summary>
        /// Wraps the key column. The getter returns the field as stored. The setter normalizes
        /// null, compares, cuts to 13 characters and reports, in that order.
        /// </summary>
        public string sId
        {
            get
            {
                return private_sId;
            }
            set
            {
                // Null and "" both become "", so a value assigned here never leaves null in the
                // field. The comparison and the Length test below therefore never see a null.
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                // The change test runs before the cut. Suppose the stored Id is "ABCDEFGHIJKLM"
                // and "ABCDEFGHIJKLMNO" is assigned. The test passes, the cut restores the same 13
                // characters, and AjouteHistoriqueModification is still called.
                if (value != this.private_sId)
                {
                    // Substring(0, 13) keeps characters 0 through 12. For example,
                    // "ABCDEFGHIJKLMNO" (15 characters) becomes "ABCDEFGHIJKLM", while a value of
                    // 13 characters or fewer passes unchanged.
                    if (string.IsNullOrEmpty(value) == false && value.Length > 13)
                    {
                        value = value.Substring(0, 13);
                    }
                    this.private_sId = value;
                    // Passes the private field's name, not the property's, to the BRIDATOEnr
                    // method. Every setter in this class follows that naming, so renaming a field
                    // means updating its string here as well.
                    this.AjouteHistoriqueModification("private_sId");
                }
            }
        }
        /// <summary>
        /// One-character column. Null becomes "", and a longer value such as "AB" is stored as "A".
        /// Only a value that differs from the stored one reaches AjouteHistoriqueModification.
        /// </summary>
        public string sCateg
        {
            get
            {
                return private_sCateg;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sCateg)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sCateg = value;
                    this.AjouteHistoriqueModification("private_sCateg");
                }
            }
        }
        /// <summary>
        /// Cut at 30 characters to fit CPT_LIB: a 35-character label keeps its first 30. Assigning
        /// the same text twice calls AjouteHistoriqueModification only the first time.
        /// </summary>
        public string sLib
        {
            get
            {
                return private_sLib;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sLib)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 30)
                    {
                        value = value.Substring(0, 30);
                    }
                    this.private_sLib = value;
                    this.AjouteHistoriqueModification("private_sLib");
                }
            }
        }
        /// <summary>
        /// One-character value. Assigning "" or null clears it to "", and that is reported only if
        /// the stored value was not already "".
        /// </summary>
        public string sLettrable
        {
            get
            {
                return private_sLettrable;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sLettrable)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sLettrable = value;
                    this.AjouteHistoriqueModification("private_sLettrable");
                }
            }
        }
        /// <summary>
        /// Keeps at most one character, like sCateg. Because the comparison comes before the cut,
        /// assigning "RX" while "R" is stored still reports a change, even though "R" is what stays
        /// in the field.
        /// </summary>
        public string sJnlCentr
        {
            get
            {
                return private_sJnlCentr;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sJnlCentr)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sJnlCentr = value;
                    this.AjouteHistoriqueModification("private_sJnlCentr");
                }
            }
        }
        /// <summary>
        /// Keeps up to 20 characters. A 25-character grouping value is stored as its first 20, and
        /// the report is made once for that assignment.
        /// </summary>
        public string sRegroupEc
        {
            get
            {
                return private_sRegroupEc;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sRegroupEc)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 20)
                    {
                        value = value.Substring(0, 20);
                    }
                    this.private_sRegroupEc = value;
                    this.AjouteHistoriqueModification("private_sRegroupEc");
                }
            }
        }
        /// <summary>
        /// One-character column. Assigning "NO" while "" is stored keeps "N" and reports the
        /// change.
        /// </summary>
        public string sQte
        {
            get
            {
                return private_sQte;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sQte)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sQte = value;
                    this.AjouteHistoriqueModification("private_sQte");
                }
            }
        }
        /// <summary>
        /// Text column without a fixed limit in its attribute. The setter only turns null into "",
        /// compares, stores and reports.
        /// </summary>
        public string sNota
        {
            get
            {
                return private_sNota;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sNota)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 0x7fffffff)
                    {
                        value = value.Substring(0, 0x7ffffffe);
                    }
                    this.private_sNota = value;
                    this.AjouteHistoriqueModification("private_sNota");
                }
            }
        }
        /// <summary>
        /// Value-type setters have no null step. They compare, write and report, so assigning the
        /// current flag again never calls AjouteHistoriqueModification.
        /// </summary>
        public bool bCol
        {
            get
            {
                return private_bCol;
            }
            set
            {
                if (value != this.private_bCol)
                {
                    this.private_bCol = value;
                    this.AjouteHistoriqueModification("private_bCol");
                }
            }
        }
        /// <summary>
        /// One-character column. A longer assigned value keeps only its first character.
        /// </summary>
        public string sAct
        {
            get
            {
                return private_sAct;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sAct)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sAct = value;
                    this.AjouteHistoriqueModification("private_sAct");
                }
            }
        }
        /// <summary>
        /// Shares the 13-character limit of sId and sCompteRef, so a value copied from sId of
        /// another record always fits without loss.
        /// </summary>
        public string sCptcol
        {
            get
            {
                return private_sCptcol;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sCptcol)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 13)
                    {
                        value = value.Substring(0, 13);
                    }
                    this.private_sCptcol = value;
                    this.AjouteHistoriqueModification("private_sCptcol");
                }
            }
        }
        /// <summary>
        /// Two-character column. "ABC" is stored as "AB", and "A" passes unchanged.
        /// </summary>
        public string sDerLet
        {
            get
            {
                return private_sDerLet;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sDerLet)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sDerLet = value;
                    this.AjouteHistoriqueModification("private_sDerLet");
                }
            }
        }
        /// <summary>
        /// The byte type already limits the value to 0 through 255, so the setter does no range
        /// check of its own and only compares and reports.
        /// </summary>
        public byte iNivRel
        {
            get
            {
                return private_iNivRel;
            }
            set
            {
                if (value != this.private_iNivRel)
                {
                    this.private_iNivRel = value;
                    this.AjouteHistoriqueModification("private_iNivRel");
                }
            }
        }
        /// <summary>
        /// Text without a fixed limit, like sNota. Null becomes "", and only a differing value is
        /// stored and reported.
        /// </summary>
        public string sCalcul
        {
            get
            {
                return private_sCalcul;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sCalcul)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 0x7fffffff)
                    {
                        value = value.Substring(0, 0x7ffffffe);
                    }
                    this.private_sCalcul = value;
                    this.AjouteHistoriqueModification("private_sCalcul");
                }
            }
        }
        /// <summary>
        /// Cut to 16 characters, the same limit used by sTvaCode and sBsCode. A 20-character code
        /// keeps its first 16.
        /// </summary>
        public string sCrCode
        {
            get
            {
                return private_sCrCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sCrCode)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 16)
                    {
                        value = value.Substring(0, 16);
                    }
                    this.private_sCrCode = value;
                    this.AjouteHistoriqueModification("private_sCrCode");
                }
            }
        }
        /// <summary>
        /// Same 13-character limit as sId. Assigning an over-long value whose first 13 characters
        /// equal the stored one still reports, because the comparison uses the uncut value.
        /// </summary>
        public string sCompteRef
        {
            get
            {
                return private_sCompteRef;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sCompteRef)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 13)
                    {
                        value = value.Substring(0, 13);
                    }
                    this.private_sCompteRef = value;
                    this.AjouteHistoriqueModification("private_sCompteRef");
                }
            }
        }
        /// <summary>
        /// Plain flag setter. Writing true over false reports once, and a second true does nothing.
        /// </summary>
        public bool bIntraComm
        {
            get
            {
                return private_bIntraComm;
            }
            set
            {
                if (value != this.private_bIntraComm)
                {
                    this.private_bIntraComm = value;
                    this.AjouteHistoriqueModification("private_bIntraComm");
                }
            }
        }
        /// <summary>
        /// One-character column. A two-letter value such as "DX" is stored as "D".
        /// </summary>
        public string sTypeTva
        {
            get
            {
                return private_sTypeTva;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sTypeTva)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sTypeTva = value;
                    this.AjouteHistoriqueModification("private_sTypeTva");
                }
            }
        }
        /// <summary>
        /// Cut to four characters. "12345" is stored as "1234", while "123" passes unchanged.
        /// </summary>
        public string sCa3
        {
            get
            {
                return private_sCa3;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sCa3)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCa3 = value;
                    this.AjouteHistoriqueModification("private_sCa3");
                }
            }
        }
        /// <summary>
        /// Same four-character limit as sCa3. The two setters differ only in the field they write
        /// and the name they report.
        /// </summary>
        public string sCa12
        {
            get
            {
                return private_sCa12;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sCa12)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCa12 = value;
                    this.AjouteHistoriqueModification("private_sCa12");
                }
            }
        }
        /// <summary>
        /// Cut to 16 characters, like sCrCode. An empty or null value clears the field to "".
        /// </summary>
        public string sTvaCode
        {
            get
            {
                return private_sTvaCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sTvaCode)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 16)
                    {
                        value = value.Substring(0, 16);
                    }
                    this.private_sTvaCode = value;
                    this.AjouteHistoriqueModification("private_sTvaCode");
                }
            }
        }
        /// <summary>
        /// Cut to 16 characters. The cut happens only after the value has been found to differ from
        /// the stored one.
        /// </summary>
        public string sBsCode
        {
            get
            {
                return private_sBsCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sBsCode)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 16)
                    {
                        value = value.Substring(0, 16);
                    }
                    this.private_sBsCode = value;
                    this.AjouteHistoriqueModification("private_sBsCode");
                }
            }
        }
        /// <summary>
        /// Text without a fixed limit. Null becomes "" before the comparison, so clearing an
        /// already empty note reports nothing.
        /// </summary>
        public string sNoteTiers
        {
            get
            {
                return private_sNoteTiers;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sNoteTiers)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 0x7fffffff)
                    {
                        value = value.Substring(0, 0x7ffffffe);
                    }
                    this.private_sNoteTiers = value;
                    this.AjouteHistoriqueModification("private_sNoteTiers");
                }
            }
        }
        /// <summary>
        /// Cut to 80 characters. A 100-character label keeps characters 0 through 79.
        /// </summary>
        public string sLib1
        {
            get
            {
                return private_sLib1;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sLib1)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 80)
                    {
                        value = value.Substring(0, 80);
                    }
                    this.private_sLib1 = value;
                    this.AjouteHistoriqueModification("private_sLib1");
                }
            }
        }
        /// <summary>
        /// Same 80-character rule as sLib1, applied to CPT_LIB2, and reported under its own field
        /// name.
        /// </summary>
        public string sLib2
        {
            get
            {
                return private_sLib2;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sLib2)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 80)
                    {
                        value = value.Substring(0, 80);
                    }
                    this.private_sLib2 = value;
                    this.AjouteHistoriqueModification("private_sLib2");
                }
            }
        }
        /// <summary>
        /// Cut to six characters. "ABCDEFG" is stored as "ABCDEF".
        /// </summary>
        public string sEcrType
        {
            get
            {
                return private_sEcrType;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sEcrType)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 6)
                    {
                        value = value.Substring(0, 6);
                    }
                    this.private_sEcrType = value;
                    this.AjouteHistoriqueModification("private_sEcrType");
                }
            }
        }
        /// <summary>
        /// Any int is accepted, negatives included. Only a value different from the stored number
        /// is written and reported.
        /// </summary>
        public int iDerEcr
        {
            get
            {
                return private_iDerEcr;
            }
            set
            {
                if (value != this.private_iDerEcr)
                {
                    this.private_iDerEcr = value;
                    this.AjouteHistoriqueModification("private_iDerEcr");
                }
            }
        }
        /// <summary>
        /// Flag setter. The field starts at false from its initializer, and only an assignment that
        /// changes it is reported.
        /// </summary>
        public bool bHtAuto
        {
            get
            {
                return private_bHtAuto;
            }
            set
            {
                if (value != this.private_bHtAuto)
                {
                    this.private_bHtAuto = value;
                    this.AjouteHistoriqueModification("private_bHtAuto");
                }
            }
        }
        /// <summary>
        /// Flag setter with the same compare, write and report steps as the other booleans.
        /// </summary>
        public bool bInterditSaisie
        {
            get
            {
                return private_bInterditSaisie;
            }
            set
            {
                if (value != this.private_bInterditSaisie)
                {
                    this.private_bInterditSaisie = value;
                    this.AjouteHistoriqueModification("private_bInterditSaisie");
                }
            }
        }
        /// <summary>
        /// Cut to 50 characters. A 60-character label keeps its first 50.
        /// </summary>
        public string sPosteLib
        {
            get
            {
                return private_sPosteLib;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sPosteLib)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 50)
                    {
                        value = value.Substring(0, 50);
                    }
                    this.private_sPosteLib = value;
                    this.AjouteHistoriqueModification("private_sPosteLib");
                }
            }
        }
        /// <summary>
        /// Text without a fixed limit. Null becomes "", and an unchanged value is not reported.
        /// </summary>
        public string sPosteNote
        {
            get
            {
                return private_sPosteNote;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sPosteNote)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 0x7fffffff)
                    {
                        value = value.Substring(0, 0x7ffffffe);
                    }
                    this.private_sPosteNote = value;
                    this.AjouteHistoriqueModification("private_sPosteNote");
                }
            }
        }
        /// <summary>
        /// Cut to 10 characters. "ABCDEFGHIJK" (11 characters) is stored as "ABCDEFGHIJ".
        /// </summary>
        public string sPecCode
        {
            get
            {
                return private_sPecCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sPecCode)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sPecCode = value;
                    this.AjouteHistoriqueModification("private_sPecCode");
                }
            }
        }
        /// <summary>
        /// Cut to 12 characters, one fewer than the account-code fields sId and sCptcol.
        /// </summary>
        public string sAssimile
        {
            get
            {
                return private_sAssimile;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sAssimile)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 12)
                    {
                        value = value.Substring(0, 12);
                    }
                    this.private_sAssimile = value;
                    this.AjouteHistoriqueModification("private_sAssimile");
                }
            }
        }
        /// <summary>
        /// Flag setter. Reporting happens only on a real change from the stored value.
        /// </summary>
        public bool bPtSuspens
        {
            get
            {
                return private_bPtSuspens;
            }
            set
            {
                if (value != this.private_bPtSuspens)
                {
                    this.private_bPtSuspens = value;
                    this.AjouteHistoriqueModification("private_bPtSuspens");
                }
            }
        }
        /// <summary>
        /// Flag setter with the same pattern as bPtSuspens, writing CPT_PT_REGLE's field.
        /// </summary>
        public bool bPtRegle
        {
            get
            {
                return private_bPtRegle;
            }
            set
            {
                if (value != this.private_bPtRegle)
                {
                    this.private_bPtRegle = value;
                    this.AjouteHistoriqueModification("private_bPtRegle");
                }
            }
        }
        /// <summary>
        /// One-character column. A longer value keeps only its first character.
        /// </summary>
        public string sMon
        {
            get
            {
                return private_sMon;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sMon)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMon = value;
                    this.AjouteHistoriqueModification("private_sMon");
                }
            }
        }
        /// <summary>
        /// The double is compared exactly with !=. So 0.1 + 0.2 assigned over a stored 0.3 counts
        /// as a change: the two differ in their last bit, and the new value is written and
        /// reported.
        /// </summary>
        public double rSeuilRel
        {
            get
            {
                return private_rSeuilRel;
            }
            set
            {
                if (value != this.private_rSeuilRel)
                {
                    this.private_rSeuilRel = value;
                    this.AjouteHistoriqueModification("private_rSeuilRel");
                }
            }
        }
        /// <summary>
        /// Text without a fixed limit, mirroring sNota for the CPT_NOTA_NP1 column.
        /// </summary>
        public string sNotaNp1
        {
            get
            {
                return private_sNotaNp1;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sNotaNp1)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 0x7fffffff)
                    {
                        value = value.Substring(0, 0x7ffffffe);
                    }
                    this.private_sNotaNp1 = value;
                    this.AjouteHistoriqueModification("private_sNotaNp1");
                }
            }
        }
        /// <summary>
        /// Text without a fixed limit, mirroring sCalcul for the CPT_CALCUL_NP1 column.
        /// </summary>
        public string sCalculNp1
        {
            get
            {
                return private_sCalculNp1;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sCalculNp1)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 0x7fffffff)
                    {
                        value = value.Substring(0, 0x7ffffffe);
                    }
                    this.private_sCalculNp1 = value;
                    this.AjouteHistoriqueModification("private_sCalculNp1");
                }
            }
        }
        /// <summary>
        /// Flag setter mirroring bPtSuspens for the CPT_PT_SUSPENS_NP1 column.
        /// </summary>
        public bool bPtSuspensNp1
        {
            get
            {
                return private_bPtSuspensNp1;
            }
            set
            {
                if (value != this.private_bPtSuspensNp1)
                {
                    this.private_bPtSuspensNp1 = value;
                    this.AjouteHistoriqueModification("private_bPtSuspensNp1");
                }
            }
        }
        /// <summary>
        /// Flag setter mirroring bPtRegle for the CPT_PT_REGLE_NP1 column.
        /// </summary>
        public bool bPtRegleNp1
        {
            get
            {
                return private_bPtRegleNp1;
            }
            set
            {
                if (value != this.private_bPtRegleNp1)
                {
                    this.private_bPtRegleNp1 = value;
                    this.AjouteHistoriqueModification("private_bPtRegleNp1");
                }
            }
        }
        /// <summary>
        /// Flag setter. An assignment equal to the stored value leaves both the field and the
        /// history untouched.
        /// </summary>
        public bool bNoteImpgl
        {
            get
            {
                return private_bNoteImpgl;
            }
            set
            {
                if (value != this.private_bNoteImpgl)
                {
                    this.private_bNoteImpgl = value;
                    this.AjouteHistoriqueModification("private_bNoteImpgl");
                }
            }
        }
        /// <summary>
        /// Flag setter. It reports "private_bPerm" when the value changes.
        /// </summary>
        public bool bPerm
        {
            get
            {
                return private_bPerm;
            }
            set
            {
                if (value != this.private_bPerm)
                {
                    this.private_bPerm = value;
                    this.AjouteHistoriqueModification("private_bPerm");
                }
            }
        }
        /// <summary>
        /// Flag setter mirroring bPerm for the CPT_PERM_NP1 column.
        /// </summary>
        public bool bPermNp1
        {
            get
            {
                return private_bPermNp1;
            }
            set
            {
                if (value != this.private_bPermNp1)
                {
                    this.private_bPermNp1 = value;
                    this.AjouteHistoriqueModification("private_bPermNp1");
                }
            }
        }
        /// <summary>
        /// Flag setter. It reports "private_bNoteLet" when the value changes.
        /// </summary>
        public bool bNoteLet
        {
            get
            {
                return private_bNoteLet;
            }
            set
            {
                if (value != this.private_bNoteLet)
                {
                    this.private_bNoteLet = value;
                    this.AjouteHistoriqueModification("private_bNoteLet");
                }
            }
        }
        /// <summary>
        /// One-character column, like sQte. "NO" assigned over "" is stored as "N" and reported.
        /// </summary>
        public string sAna
        {
            get
            {
                return private_sAna;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == true)
                {
                    value = "";
                }
                if (value != this.private_sAna)
                {
                    if (string.IsNullOrEmpty(value) == false && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sAna = value;
                    this.AjouteHistoriqueModification("private_sAna");
                }
            }
        }
    }
}
