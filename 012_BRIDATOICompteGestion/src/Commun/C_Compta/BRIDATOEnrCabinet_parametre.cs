/*
 * Maps one row of the CABINET_PARAMETRE table onto an object with one property per column, on top
 * of the BRIDATOEnr base record. Each property wraps a private field whose attribute carries the
 * column name, a default given as text or as ACDSQLConst.Null, and further flags passed through as
 * they stand. Every setter follows the same steps: string setters turn null into "", any setter
 * returns early when the value equals the stored one, and most string setters then cut the value
 * to a fixed length. Only after those steps does the setter store the value and pass the private
 * field's name to the inherited AjouteHistoriqueModification. getTypeBRIDATOTable pairs this
 * record type with BRIDATOTableCabinet_parametre, and ToString exposes the CAB_CODE value.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// The table name in this attribute and the column names on the fields below are plain string
    /// literals. Renaming the class, a property or a field therefore never changes which table or
    /// column it is bound to.
    /// </summary>
    [BRIDATOAttributTableBdd("CABINET_PARAMETRE", false, false)]
    public class BRIDATOEnrCabinet_parametre : BRIDATOEnr
    {
        /// <summary>
        /// Only the base constructor runs here. Every string field starts as "" from its
        /// initializer, and the bool, Int16, int and DateTime fields start at their C# defaults
        /// (false, 0, 0 and default(DateTime)). Those starting values hold no matter what default
        /// text the column attributes carry.
        /// </summary>
        public BRIDATOEnrCabinet_parametre() : base()
        {

        }
        /// <summary>
        /// Returns the table type that goes with this record type, so code working through the
        /// BRIDATOEnr base can reach BRIDATOTableCabinet_parametre without knowing the concrete
        /// record class.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCabinet_parametre);
        }

        /// <summary>
        /// Returns the CAB_CODE value. The field starts as "" and the sId setter turns null into
        /// "", so a null can only show up here if the field is filled without going through that
        /// setter.
        /// </summary>
        public override string ToString()
        {
            return private_sId.ToString();
        }

        /// <summary>
        /// CAB_CODE is the only column in this class whose attribute passes true as the second
        /// argument; every other field passes false. Its default is ACDSQLConst.Null, not a literal
        /// string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sId = "";
        public string sId
        {
            get { return private_sId; }
            // The setter runs its steps in a fixed order: it normalizes null, compares with the
            // stored value, truncates to 10 characters, stores the result, then records the
            // change. Every truncating string setter below uses this same order, with its own
            // length limit.
            set
            {
                // Null and "" are treated as the same value. Assigning null while the field holds
                // "" counts as no change, so nothing is stored and no history entry is added.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison is an ordinal, case-sensitive string comparison. Setting "abc"
                // when the field holds "ABC" counts as a change and is recorded, but assigning the
                // value already stored returns without touching the history.
                if (value != private_sId)
                {
                    // Input longer than 10 characters is cut rather than rejected, and no error is
                    // raised. For example, "ABCDEFGHIJKL" (12 characters) is stored as
                    // "ABCDEFGHIJ".
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sId = value;
                    // The argument is the private field's name, not the property name or the
                    // column name. It is a plain literal rather than nameof, so renaming the field
                    // does not update it.
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }

        /// <summary>
        /// The value is held as Int16, so the stored range is -32768 to 32767. An int larger than
        /// that has to be cast explicitly before it can be assigned. The attribute's default is the
        /// text "0".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LONG_CPT", false, "0", true, false, 1, 0)]
        private Int16 private_iLongCpt;
        public Int16 iLongCpt
        {
            get { return private_iLongCpt; }
            set
            {
                // Value types are compared directly, so a history entry is added only when the
                // number actually changes. Writing 0 over a fresh instance, for example, records
                // nothing.
                if (value != private_iLongCpt)
                {
                    private_iLongCpt = value;
                    AjouteHistoriqueModification("private_iLongCpt");
                }
            }
        }

        /// <summary>
        /// The attribute gives "false" as the text default, which matches the field's C# starting
        /// value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_ECH", false, "false", true, false, 1, 0)]
        private bool private_bEch;
        public bool bEch
        {
            get { return private_bEch; }
            set
            {
                if (value != private_bEch)
                {
                    private_bEch = value;
                    AjouteHistoriqueModification("private_bEch");
                }
            }
        }

        /// <summary>
        /// The attribute's default text is "true", but a new instance still holds false here until
        /// this value is set or loaded. That means a first assignment of true is recorded as a
        /// change.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_CTRL_CPT", false, "true", true, false, 1, 0)]
        private bool private_bCtrlCpt;
        public bool bCtrlCpt
        {
            get { return private_bCtrlCpt; }
            set
            {
                if (value != private_bCtrlCpt)
                {
                    private_bCtrlCpt = value;
                    AjouteHistoriqueModification("private_bCtrlCpt");
                }
            }
        }

        /// <summary>
        /// This is a one-character code column, and its attribute default text is "O". The
        /// in-memory field still starts as "" until it is set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_DUP_INT", false, "O", true, false, 1, 0)]
        private string private_sDupInt = "";
        public string sDupInt
        {
            get { return private_sDupInt; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sDupInt)
                {
                    // Anything longer than one character keeps only its first character. For
                    // example, "Oui" is stored as "O", and because the comparison runs before this
                    // cut, it is made against the full "Oui".
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sDupInt = value;
                    AjouteHistoriqueModification("private_sDupInt");
                }
            }
        }

        /// <summary>
        /// Another one-character column; here the attribute default text is "N". It uses the same
        /// null, compare, truncate and record steps as sDupInt.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_RAZ_LIB", false, "N", true, false, 1, 0)]
        private string private_sRazLib = "";
        public string sRazLib
        {
            get { return private_sRazLib; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sRazLib)
                {
                    // A multi-character input keeps only its first character. For example, "No"
                    // becomes "N".
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sRazLib = value;
                    AjouteHistoriqueModification("private_sRazLib");
                }
            }
        }

        /// <summary>
        /// A one-character column whose attribute default text is "O".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_RAZ_NUM_CPT", false, "O", true, false, 1, 0)]
        private string private_sRazNumCpt = "";
        public string sRazNumCpt
        {
            get { return private_sRazNumCpt; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sRazNumCpt)
                {
                    // Input is limited to a single character, kept from the left.
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sRazNumCpt = value;
                    AjouteHistoriqueModification("private_sRazNumCpt");
                }
            }
        }

        /// <summary>
        /// A one-character column whose attribute default text is "C". As with the other code
        /// columns, the allowed letters are not checked here; any character is accepted.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_CPT09", false, "C", true, false, 1, 0)]
        private string private_sCpt09 = "";
        public string sCpt09
        {
            get { return private_sCpt09; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sCpt09)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sCpt09 = value;
                    AjouteHistoriqueModification("private_sCpt09");
                }
            }
        }

        /// <summary>
        /// sLa0 through sLa9 are ten parallel columns, CAB_LA0 to CAB_LA9. Each has a Null default
        /// and is cut to 10 characters, and each records its own field name, so changing one of
        /// them never marks the others as modified.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA0", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa0 = "";
        public string sLa0
        {
            get { return private_sLa0; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa0)
                {
                    // For example, "0123456789AB" is stored as "0123456789".
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa0 = value;
                    AjouteHistoriqueModification("private_sLa0");
                }
            }
        }


        /// <summary>
        /// Second of the ten CAB_LA columns; same 10-character limit and the same setter steps as
        /// sLa0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa1 = "";
        public string sLa1
        {
            get { return private_sLa1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa1)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa1 = value;
                    AjouteHistoriqueModification("private_sLa1");
                }
            }
        }

        /// <summary>
        /// Same pattern as the other CAB_LA columns: Null default and a cut at 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa2 = "";
        public string sLa2
        {
            get { return private_sLa2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa2)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa2 = value;
                    AjouteHistoriqueModification("private_sLa2");
                }
            }
        }

        /// <summary>
        /// Same pattern as the other CAB_LA columns: Null default and a cut at 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa3 = "";
        public string sLa3
        {
            get { return private_sLa3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa3)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa3 = value;
                    AjouteHistoriqueModification("private_sLa3");
                }
            }
        }

        /// <summary>
        /// Same pattern as the other CAB_LA columns: Null default and a cut at 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa4 = "";
        public string sLa4
        {
            get { return private_sLa4; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa4)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa4 = value;
                    AjouteHistoriqueModification("private_sLa4");
                }
            }
        }

        /// <summary>
        /// Same pattern as the other CAB_LA columns: Null default and a cut at 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa5 = "";
        public string sLa5
        {
            get { return private_sLa5; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa5)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa5 = value;
                    AjouteHistoriqueModification("private_sLa5");
                }
            }
        }

        /// <summary>
        /// Same pattern as the other CAB_LA columns: Null default and a cut at 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa6 = "";
        public string sLa6
        {
            get { return private_sLa6; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa6)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa6 = value;
                    AjouteHistoriqueModification("private_sLa6");
                }
            }
        }

        /// <summary>
        /// Same pattern as the other CAB_LA columns: Null default and a cut at 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa7 = "";
        public string sLa7
        {
            get { return private_sLa7; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa7)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa7 = value;
                    AjouteHistoriqueModification("private_sLa7");
                }
            }
        }

        /// <summary>
        /// Same pattern as the other CAB_LA columns: Null default and a cut at 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa8 = "";
        public string sLa8
        {
            get { return private_sLa8; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa8)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa8 = value;
                    AjouteHistoriqueModification("private_sLa8");
                }
            }
        }

        /// <summary>
        /// Last of the ten CAB_LA columns; it is cut at 10 characters like the rest.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_LA9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sLa9 = "";
        public string sLa9
        {
            get { return private_sLa9; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLa9)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sLa9 = value;
                    AjouteHistoriqueModification("private_sLa9");
                }
            }
        }

        /// <summary>
        /// As with bCtrlCpt, the attribute text is "true" while the C# field starts false. Setting
        /// true on a new instance is therefore recorded as a modification.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_AFF_RS", false, "true", true, false, 1, 0)]
        private bool private_bAffRs;
        public bool bAffRs
        {
            get { return private_bAffRs; }
            set
            {
                if (value != private_bAffRs)
                {
                    private_bAffRs = value;
                    AjouteHistoriqueModification("private_bAffRs");
                }
            }
        }

        /// <summary>
        /// This column is limited to 7 characters. For example, "12345678" is stored as "1234567".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_NUM_AGR_DGI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sNumAgrDgi = "";
        public string sNumAgrDgi
        {
            get { return private_sNumAgrDgi; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sNumAgrDgi)
                {
                    // The 7-character limit is specific to this column; the other limits in this
                    // class are 1, 6, 8, 10, 20, 64 and 128.
                    if (!string.IsNullOrEmpty(value) && value.Length > 7) value = value.Substring(0, 7);
                    private_sNumAgrDgi = value;
                    AjouteHistoriqueModification("private_sNumAgrDgi");
                }
            }
        }

        /// <summary>
        /// The email columns CAB_EMAIL_EDITDFC, EDITVA, EDIPAYE and EDIREQUETE are each cut at 64
        /// characters. No format check is made on them, so any text up to that length is stored.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_EMAIL_EDITDFC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sEmailEditdfc = "";
        public string sEmailEditdfc
        {
            get { return private_sEmailEditdfc; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sEmailEditdfc)
                {
                    // A 70-character value keeps its first 64 characters. The cut is a plain
                    // substring, so an address may end up broken off in the middle.
                    if (!string.IsNullOrEmpty(value) && value.Length > 64) value = value.Substring(0, 64);
                    private_sEmailEditdfc = value;
                    AjouteHistoriqueModification("private_sEmailEditdfc");
                }
            }
        }

        /// <summary>
        /// Same 64-character limit and the same setter steps as sEmailEditdfc.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_EMAIL_EDITVA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sEmailEditva = "";
        public string sEmailEditva
        {
            get { return private_sEmailEditva; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sEmailEditva)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 64) value = value.Substring(0, 64);
                    private_sEmailEditva = value;
                    AjouteHistoriqueModification("private_sEmailEditva");
                }
            }
        }

        /// <summary>
        /// This column is limited to 8 characters, so a longer input such as "ABCDEFGHIJ" is stored
        /// as "ABCDEFGH".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_ALIAS_TEDECO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sAliasTedeco = "";
        public string sAliasTedeco
        {
            get { return private_sAliasTedeco; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sAliasTedeco)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 8) value = value.Substring(0, 8);
                    private_sAliasTedeco = value;
                    AjouteHistoriqueModification("private_sAliasTedeco");
                }
            }
        }

        /// <summary>
        /// The attribute's default is ACDSQLConst.Null, but DateTime is a value type and cannot
        /// hold null. A new instance therefore holds default(DateTime) until this value is set or
        /// loaded.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_DATE_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private DateTime private_dDateCpt;
        public DateTime dDateCpt
        {
            get { return private_dDateCpt; }
            set
            {
                // DateTime equality compares ticks only and ignores Kind. Assigning the same
                // instant with a different Kind counts as no change and records nothing.
                if (value != private_dDateCpt)
                {
                    private_dDateCpt = value;
                    AjouteHistoriqueModification("private_dDateCpt");
                }
            }
        }

        /// <summary>
        /// A 32-bit integer column with a default text of "0". There is no range check here, so any
        /// int value, negative ones included, is stored.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_NUM_GEN_JOUR", false, "0", true, false, 1, 0)]
        private int private_iNumGenJour;
        public int iNumGenJour
        {
            get { return private_iNumGenJour; }
            set
            {
                if (value != private_iNumGenJour)
                {
                    private_iNumGenJour = value;
                    AjouteHistoriqueModification("private_iNumGenJour");
                }
            }
        }

        /// <summary>
        /// This column is limited to 6 characters. For example, "1234567" becomes "123456".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_NUM_AGR_OGA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sNumAgrOga = "";
        public string sNumAgrOga
        {
            get { return private_sNumAgrOga; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sNumAgrOga)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 6) value = value.Substring(0, 6);
                    private_sNumAgrOga = value;
                    AjouteHistoriqueModification("private_sNumAgrOga");
                }
            }
        }

        /// <summary>
        /// Default text "false", which matches the field's starting value; the change is recorded
        /// only when the value flips.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_SIGNE", false, "false", true, false, 1, 0)]
        private bool private_bSigne;
        public bool bSigne
        {
            get { return private_bSigne; }
            set
            {
                if (value != private_bSigne)
                {
                    private_bSigne = value;
                    AjouteHistoriqueModification("private_bSigne");
                }
            }
        }

        /// <summary>
        /// A 10-character column; longer input is cut from the right, keeping the leading 10
        /// characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_DOS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sDosCode = "";
        public string sDosCode
        {
            get { return private_sDosCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sDosCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sDosCode = value;
                    AjouteHistoriqueModification("private_sDosCode");
                }
            }
        }

        /// <summary>
        /// The column name is CAB_POS_DEB_CRE while the property is bPosDecre. Only the attribute
        /// string links the two, and the history call uses "private_bPosDecre".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_POS_DEB_CRE", false, "false", true, false, 1, 0)]
        private bool private_bPosDecre;
        public bool bPosDecre
        {
            get { return private_bPosDecre; }
            set
            {
                if (value != private_bPosDecre)
                {
                    private_bPosDecre = value;
                    AjouteHistoriqueModification("private_bPosDecre");
                }
            }
        }

        /// <summary>
        /// CAB_PAR_SAISIE0 through CAB_PAR_SAISIE5 are six string columns whose setters do no
        /// truncation. Any length passed in is stored and recorded as it is, apart from null
        /// becoming "".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_PAR_SAISIE0", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sParSaisie0 = "";
        public string sParSaisie0
        {
            get { return private_sParSaisie0; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The setter skips straight from the change check to storing the value; unlike the
                // other string setters, there is no length cut in between.
                if (value != private_sParSaisie0)
                {
                    private_sParSaisie0 = value;
                    AjouteHistoriqueModification("private_sParSaisie0");
                }
            }
        }

        /// <summary>
        /// Same as sParSaisie0: null becomes "" and the value is stored at full length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_PAR_SAISIE1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sParSaisie1 = "";
        public string sParSaisie1
        {
            get { return private_sParSaisie1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sParSaisie1)
                {
                    private_sParSaisie1 = value;
                    AjouteHistoriqueModification("private_sParSaisie1");
                }
            }
        }

        /// <summary>
        /// Same as sParSaisie0: null becomes "" and the value is stored at full length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_PAR_SAISIE2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sParSaisie2 = "";
        public string sParSaisie2
        {
            get { return private_sParSaisie2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sParSaisie2)
                {
                    private_sParSaisie2 = value;
                    AjouteHistoriqueModification("private_sParSaisie2");
                }
            }
        }

        /// <summary>
        /// Same as sParSaisie0: null becomes "" and the value is stored at full length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_PAR_SAISIE3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sParSaisie3 = "";
        public string sParSaisie3
        {
            get { return private_sParSaisie3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sParSaisie3)
                {
                    private_sParSaisie3 = value;
                    AjouteHistoriqueModification("private_sParSaisie3");
                }
            }
        }

        /// <summary>
        /// Same as sParSaisie0: null becomes "" and the value is stored at full length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_PAR_SAISIE4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sParSaisie4 = "";
        public string sParSaisie4
        {
            get { return private_sParSaisie4; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sParSaisie4)
                {
                    private_sParSaisie4 = value;
                    AjouteHistoriqueModification("private_sParSaisie4");
                }
            }
        }

        /// <summary>
        /// Last of the six CAB_PAR_SAISIE columns; like the others, it has no length limit.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_PAR_SAISIE5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sParSaisie5 = "";
        public string sParSaisie5
        {
            get { return private_sParSaisie5; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sParSaisie5)
                {
                    private_sParSaisie5 = value;
                    AjouteHistoriqueModification("private_sParSaisie5");
                }
            }
        }

        /// <summary>
        /// Stored as Int16 like iLongCpt, with a default text of "0". Values outside -32768 to
        /// 32767 need an explicit cast before they can be assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_SAISIE", false, "0", true, false, 1, 0)]
        private Int16 private_iSaisie;
        public Int16 iSaisie
        {
            get { return private_iSaisie; }
            set
            {
                if (value != private_iSaisie)
                {
                    private_iSaisie = value;
                    AjouteHistoriqueModification("private_iSaisie");
                }
            }
        }

        /// <summary>
        /// A one-character column with a default text of "N". Longer input keeps only its first
        /// character.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_AFF_TAB_BORD", false, "N", true, false, 1, 0)]
        private string private_sAffTabBord = "";
        public string sAffTabBord
        {
            get { return private_sAffTabBord; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sAffTabBord)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sAffTabBord = value;
                    AjouteHistoriqueModification("private_sAffTabBord");
                }
            }
        }


        /// <summary>
        /// Like dDateCpt, the attribute declares a Null default, but the field is a DateTime that
        /// starts at default(DateTime) and compares by ticks only.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_DATE_AGR_OGA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private DateTime private_dDateAgrOga;
        public DateTime dDateAgrOga
        {
            get { return private_dDateAgrOga; }
            set
            {
                if (value != private_dDateAgrOga)
                {
                    private_dDateAgrOga = value;
                    AjouteHistoriqueModification("private_dDateAgrOga");
                }
            }
        }

        /// <summary>
        /// Same 64-character cut as the other email columns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_EMAIL_EDIPAYE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sEmailEdipaye = "";
        public string sEmailEdipaye
        {
            get { return private_sEmailEdipaye; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sEmailEdipaye)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 64) value = value.Substring(0, 64);
                    private_sEmailEdipaye = value;
                    AjouteHistoriqueModification("private_sEmailEdipaye");
                }
            }
        }

        /// <summary>
        /// A plain int column with a default text of "0". Any change of value, including to a
        /// negative number, is recorded.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_ORIENT_DOTATIONS", false, "0", true, false, 1, 0)]
        private int private_iOrientDotations;
        public int iOrientDotations
        {
            get { return private_iOrientDotations; }
            set
            {
                if (value != private_iOrientDotations)
                {
                    private_iOrientDotations = value;
                    AjouteHistoriqueModification("private_iOrientDotations");
                }
            }
        }

        /// <summary>
        /// A plain int column with a default text of "0"; it uses the same change-only recording as
        /// iOrientDotations.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_ORIENT_INVENTAIRE", false, "0", true, false, 1, 0)]
        private int private_iOrientInventaire;
        public int iOrientInventaire
        {
            get { return private_iOrientInventaire; }
            set
            {
                if (value != private_iOrientInventaire)
                {
                    private_iOrientInventaire = value;
                    AjouteHistoriqueModification("private_iOrientInventaire");
                }
            }
        }

        /// <summary>
        /// The last email column, cut at 64 characters like the others.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_EMAIL_EDIREQUETE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sEmailEdirequete = "";
        public string sEmailEdirequete
        {
            get { return private_sEmailEdirequete; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sEmailEdirequete)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 64) value = value.Substring(0, 64);
                    private_sEmailEdirequete = value;
                    AjouteHistoriqueModification("private_sEmailEdirequete");
                }
            }
        }

        /// <summary>
        /// A plain int column with a default text of "0". No range check is made on it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_CHOIX_ETEBAC", false, "0", true, false, 1, 0)]
        private int private_iChoixEtebac;
        public int iChoixEtebac
        {
            get { return private_iChoixEtebac; }
            set
            {
                if (value != private_iChoixEtebac)
                {
                    private_iChoixEtebac = value;
                    AjouteHistoriqueModification("private_iChoixEtebac");
                }
            }
        }

        /// <summary>
        /// The attribute's default text is "[NOM_DOC]" (9 characters), which fits well within this
        /// column's 128-character limit; the field itself starts as "".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_MASQ_PIECE", false, "[NOM_DOC]", true, false, 1, 0)]
        private string private_sMasqPiece = "";
        public string sMasqPiece
        {
            get { return private_sMasqPiece; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sMasqPiece)
                {
                    // This is the longest cap in the class: input of 130 characters keeps its
                    // first 128.
                    if (!string.IsNullOrEmpty(value) && value.Length > 128) value = value.Substring(0, 128);
                    private_sMasqPiece = value;
                    AjouteHistoriqueModification("private_sMasqPiece");
                }
            }
        }

        /// <summary>
        /// The default text "JJ/MM/AAAA" is 10 characters, within the 20-character cap, and is not
        /// checked as a date pattern here.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_MASQ_DATE", false, "JJ/MM/AAAA", true, false, 1, 0)]
        private string private_sMasqDate = "";
        public string sMasqDate
        {
            get { return private_sMasqDate; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sMasqDate)
                {
                    // For example, a 25-character mask keeps only its first 20 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
                    private_sMasqDate = value;
                    AjouteHistoriqueModification("private_sMasqDate");
                }
            }
        }

        /// <summary>
        /// A one-character column with a default text of "O", like sDupInt and sRazNumCpt.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_AFF_DATE_EDITION", false, "O", true, false, 1, 0)]
        private string private_sAffDateEdition = "";
        public string sAffDateEdition
        {
            get { return private_sAffDateEdition; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sAffDateEdition)
                {
                    // Only the first character of the input is kept; for example, "Oui" is stored
                    // as "O".
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sAffDateEdition = value;
                    AjouteHistoriqueModification("private_sAffDateEdition");
                }
            }
        }
    }
}
