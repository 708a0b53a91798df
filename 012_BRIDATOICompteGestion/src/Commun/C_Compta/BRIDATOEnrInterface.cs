/*
 * Persists one interface configuration record: each private field is tied to a column of the
 * INTERFACE table through its attribute, and each public property guards writes to that field.
 * String setters turn null into an empty string and, except for the comment, cut the value to a
 * fixed length. Every setter calls AjouteHistoriqueModification with the field's own name only
 * when the incoming value differs from the stored one, so assigning an unchanged value leaves the
 * change history untouched. getTypeBRIDATOTable ties this record type to BRIDATOTableInterface.
 */
using System;
using BRIDATO.SQL;
using System.ComponentModel.DataAnnotations;
using BRIDATO.ICompte.Gestion.Extension;
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Maps the class to the INTERFACE table; the field attributes below name each field's column.
    /// </summary>
    [BRIDATOAttributTableBdd("INTERFACE", false, false)]
    public class BRIDATOEnrInterface : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("INT_RADICAL", false, "false", true, false, 1, 0)]
        bool private_bRadical;
        [BRIDATOAttributRubriqueBdd("INT_FORMAT_WIN", false, "true", true, false, 1, 0)]
        bool private_bFormatWin;
        [BRIDATOAttributRubriqueBdd("INT_RAZ_FICHIERS", false, "false", true, false, 1, 0)]
        bool private_bRazFichiers;
        [BRIDATOAttributRubriqueBdd("INT_CENT", false, "false", true, false, 1, 0)]
        bool private_bCent;
        [BRIDATOAttributRubriqueBdd("IB_CODE", false, "0", true, false, 1, 0)]
        int private_iIbCode;
        [BRIDATOAttributRubriqueBdd("IE_CODE", false, "0", true, false, 1, 0)]
        int private_iIeCode;
        [BRIDATOAttributRubriqueBdd("INT_SUPPR_ZERO", false, "false", true, false, 1, 0)]
        bool private_bSupprZero;

        /// <summary>
        /// INT_CODE is the only column declared with true as its second attribute argument; sId
        /// reads and writes it, and ToString returns it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 0)]
        string private_sId = "";
        [BRIDATOAttributRubriqueBdd("INT_LIB", false, "Interface", true, false, 1, 0)]
        string private_sLib = "";
        [BRIDATOAttributRubriqueBdd("INT_CPT_C_DEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 0)]
        string private_sCptCDeb = "";
        [BRIDATOAttributRubriqueBdd("INT_CPT_C_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 0)]
        string private_sCptCFin = "";
        [BRIDATOAttributRubriqueBdd("INT_CPT_F_DEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 0)]
        string private_sCptFDeb = "";
        [BRIDATOAttributRubriqueBdd("INT_CPT_F_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 0)]
        string private_sCptFFin = "";
        [BRIDATOAttributRubriqueBdd("INT_TYPE_SEP", false, "X", true, false, 1, 0)]
        string private_sTypeSep = "";
        [BRIDATOAttributRubriqueBdd("INT_COMMENTAIRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 0)]
        string private_sCommentaire = "";
        /// <summary>
        /// Fields keep their initializers, so a new record starts with empty strings, false flags
        /// and zero codes in memory.
        /// </summary>
        public BRIDATOEnrInterface()
        {
        }
        /// <summary>
        /// Links this record type to the table class that loads and saves it.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableInterface);
        }
        /// <summary>
        /// Returns the code itself, so a list showing these records displays each one by its code.
        /// </summary>
        public override string ToString()
        {
            return private_sId.ToString();
        }
        public string sId
        {
            get { return private_sId; }
            set
            {
                // Null and empty are treated alike, so the stored code is never null.
                if (string.IsNullOrEmpty(value)) value = "";
                // The comparison uses the value before it is cut, so a 40-character code whose
                // first 32 characters equal the current code still logs a modification.
                if (value != private_sId)
                {
                    // Keeps at most 32 characters: a 40-character code is stored as its first 32.
                    if (!string.IsNullOrEmpty(value) && value.Length > 32) value = value.Substring(0, 32);
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }
        public string sLib
        {
            get { return private_sLib; }
            set
            {
                // Same pattern as sId, with a limit of 128 characters for the label.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLib)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 128) value = value.Substring(0, 128);
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }
        /// <summary>
        /// The four account bounds sCptCDeb, sCptCFin, sCptFDeb and sCptFFin each keep at most 13
        /// characters, so a 15-character account number is stored as its first 13.
        /// </summary>
        public string sCptCDeb
        {
            get { return private_sCptCDeb; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptCDeb)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) value = value.Substring(0, 13);
                    private_sCptCDeb = value;
                    AjouteHistoriqueModification("private_sCptCDeb");
                }
            }
        }
        public string sCptCFin
        {
            get { return private_sCptCFin; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptCFin)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) value = value.Substring(0, 13);
                    private_sCptCFin = value;
                    AjouteHistoriqueModification("private_sCptCFin");
                }
            }
        }
        public string sCptFDeb
        {
            get { return private_sCptFDeb; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptFDeb)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) value = value.Substring(0, 13);
                    private_sCptFDeb = value;
                    AjouteHistoriqueModification("private_sCptFDeb");
                }
            }
        }
        public string sCptFFin
        {
            get { return private_sCptFFin; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptFFin)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) value = value.Substring(0, 13);
                    private_sCptFFin = value;
                    AjouteHistoriqueModification("private_sCptFFin");
                }
            }
        }
        /// <summary>
        /// Boolean and integer setters need no normalization; they only record a change when the
        /// value actually flips or differs.
        /// </summary>
        public bool bRadical
        {
            get { return private_bRadical; }
            set
            {
                if (value != private_bRadical)
                {
                    private_bRadical = value;
                    AjouteHistoriqueModification("private_bRadical");
                }
            }
        }
        /// <summary>
        /// Holds a single character; the column's attribute gives it the string "X".
        /// </summary>
        public string sTypeSep
        {
            get { return private_sTypeSep; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sTypeSep)
                {
                    // Only the first character is kept, so "AB" is stored as "A".
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sTypeSep = value;
                    AjouteHistoriqueModification("private_sTypeSep");
                }
            }
        }
        public bool bFormatWin
        {
            get { return private_bFormatWin; }
            set
            {
                if (value != private_bFormatWin)
                {
                    private_bFormatWin = value;
                    AjouteHistoriqueModification("private_bFormatWin");
                }
            }
        }
        public bool bRazFichiers
        {
            get { return private_bRazFichiers; }
            set
            {
                if (value != private_bRazFichiers)
                {
                    private_bRazFichiers = value;
                    AjouteHistoriqueModification("private_bRazFichiers");
                }
            }
        }
        public bool bCent
        {
            get { return private_bCent; }
            set
            {
                if (value != private_bCent)
                {
                    private_bCent = value;
                    AjouteHistoriqueModification("private_bCent");
                }
            }
        }
        /// <summary>
        /// No range check is made on the two codes; any int is stored as given.
        /// </summary>
        public int iIbCode
        {
            get { return private_iIbCode; }
            set
            {
                if (value != private_iIbCode)
                {
                    private_iIbCode = value;
                    AjouteHistoriqueModification("private_iIbCode");
                }
            }
        }
        public int iIeCode
        {
            get { return private_iIeCode; }
            set
            {
                if (value != private_iIeCode)
                {
                    private_iIeCode = value;
                    AjouteHistoriqueModification("private_iIeCode");
                }
            }
        }
        public bool bSupprZero
        {
            get { return private_bSupprZero; }
            set
            {
                if (value != private_bSupprZero)
                {
                    private_bSupprZero = value;
                    AjouteHistoriqueModification("private_bSupprZero");
                }
            }
        }
        /// <summary>
        /// Unlike the other strings, the comment has no length limit in this setter.
        /// </summary>
        public string sCommentaire
        {
            get { return private_sCommentaire; }
            set
            {
                // A null comment is stored as an empty string, so readers never get null back.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCommentaire)
                {
                    private_sCommentaire = value;
                    AjouteHistoriqueModification("private_sCommentaire");
                }
            }
        }
    }
}
