/*
 * Represents one LIGNE_TYPE row as a BRIDATOEnr, pairing each column with a private field tagged
 * by BRIDATOAttributRubriqueBdd and a property over it. BRIDATOTableLigne_type is both the table
 * type it reports and the class that maps it to LigneType. Setters store a value and call
 * AjouteHistoriqueModification with the backing field's name only when the value differs from the
 * current one. String setters turn null into the empty string and, except for sFormule, cut the
 * value to a fixed length before storing it, so a stored string never exceeds that length. Besides
 * the key, ET_CODE (held in sEtCode) is the column the table class selects and deletes by.
 */
using System;
using System.Data.SqlClient;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("LIGNE_TYPE", false)]
    public class BRIDATOEnrLigne_type : BRIDATOEnr
    {
        public BRIDATOEnrLigne_type() { ; }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableLigne_type);
        }

        /// <summary>
        /// Gives LT_CODE as text, so 3 gives "3"; sLib and the other columns are not included.
        /// </summary>
        public override string ToString()
        {
            return private_iId.ToString();
        }

        /// <summary>
        /// This is the only column with true as its second attribute argument.
        /// BRIDATOTableLigne_type looks records up and deletes them by this value through iId.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default)]
        private int private_iId;
        public int iId
        {
            get
            {
                return private_iId;
            }
            set
            {
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LT_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default, true)]
        private string private_sLib = "";
        public string sLib
        {
            get
            {
                return private_sLib;
            }
            set
            {
                // Null and empty both map to "", so assigning null to an empty label is not
                // reported as a change.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLib)
                {
                    // Labels longer than 30 characters keep their first 30.
                    if (!String.IsNullOrEmpty(value) && value.Length > 30)
                    {
                        value = value.Substring(0, 30);
                    }
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LT_ORDRE", false, "0")]
        private int private_iOrdre;
        public int iOrdre
        {
            get
            {
                return private_iOrdre;
            }
            set
            {
                if (value != private_iOrdre)
                {
                    private_iOrdre = value;
                    AjouteHistoriqueModification("private_iOrdre");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LT_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default, true)]
        private string private_sCpt = "";
        public string sCpt
        {
            get
            {
                return private_sCpt;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sCpt)
                {
                    // sCpt keeps at most 13 characters, so a 15-character value stores only its
                    // first 13.
                    if (!String.IsNullOrEmpty(value) && value.Length > 13)
                    {
                        value = value.Substring(0, 13);
                    }
                    private_sCpt = value;
                    AjouteHistoriqueModification("private_sCpt");
                }
            }
        }

        /// <summary>
        /// The attribute's third argument is "A", whereas the field initializer sets the empty
        /// string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_COL", false, "A")]
        private string private_sCol = "";
        public string sCol
        {
            get
            {
                return private_sCol;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sCol)
                {
                    // Only one character is kept, so "AB" is stored as "A".
                    if (!String.IsNullOrEmpty(value) && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    private_sCol = value;
                    AjouteHistoriqueModification("private_sCol");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("ET_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default, true)]
        private string private_sEtCode = "";
        public string sEtCode
        {
            get
            {
                return private_sEtCode;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sEtCode)
                {
                    // sEtCode keeps at most 6 characters. The ET_CODE selects and deletes in the
                    // table class pass their argument into the query without this shortening.
                    if (!String.IsNullOrEmpty(value) && value.Length > 6)
                    {
                        value = value.Substring(0, 6);
                    }
                    private_sEtCode = value;
                    AjouteHistoriqueModification("private_sEtCode");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LT_TVA_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default, true)]
        private string private_sTvaCode = "";
        public string sTvaCode
        {
            get
            {
                return private_sTvaCode;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sTvaCode)
                {
                    // Tax codes keep at most 16 characters.
                    if (!String.IsNullOrEmpty(value) && value.Length > 16)
                    {
                        value = value.Substring(0, 16);
                    }
                    private_sTvaCode = value;
                    AjouteHistoriqueModification("private_sTvaCode");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LT_TVA_MONTANT", false, "0")]
        private double private_rTvaMontant;
        public double rTvaMontant
        {
            get
            {
                return private_rTvaMontant;
            }
            set
            {
                // As with other doubles, NaN always counts as a change, while 0.0 and -0.0 count
                // as equal.
                if (value != private_rTvaMontant)
                {
                    private_rTvaMontant = value;
                    AjouteHistoriqueModification("private_rTvaMontant");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LT_QTE", false, "0")]
        private double private_rQte;
        public double rQte
        {
            get
            {
                return private_rQte;
            }
            set
            {
                if (value != private_rQte)
                {
                    private_rQte = value;
                    AjouteHistoriqueModification("private_rQte");
                }
            }
        }

        /// <summary>
        /// The attribute's third argument is a single space, whereas the field initializer sets the
        /// empty string; the setter below keeps at most one character.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_UNITE", false, " ")]
        private string private_sUnite = "";
        public string sUnite
        {
            get
            {
                return private_sUnite;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sUnite)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    private_sUnite = value;
                    AjouteHistoriqueModification("private_sUnite");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LT_FORMULE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default, true)]
        private string private_sFormule = "";
        public string sFormule
        {
            get
            {
                return private_sFormule;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // sFormule is the only string here with no length cap, so any non-empty value is
                // stored whole.
                if (value != private_sFormule)
                {
                    private_sFormule = value;
                    AjouteHistoriqueModification("private_sFormule");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LT_MONTANT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default, true)]
        private string private_sMontant = "";
        public string sMontant
        {
            get
            {
                return private_sMontant;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sMontant)
                {
                    // sMontant is held as text, not as a number; values longer than 255 characters
                    // are cut to their first 255.
                    if (!String.IsNullOrEmpty(value) && value.Length > 255)
                    {
                        value = value.Substring(0, 255);
                    }
                    private_sMontant = value;
                    AjouteHistoriqueModification("private_sMontant");
                }
            }
        }
    }
}
