/*
 * Maps one row of the INT_IMMO_DETAIL table onto a BRIDATOEnr subclass. Each column sits in a
 * private field tagged by BRIDATOAttributRubriqueBdd and is exposed through a property.
 * getTypeBRIDATOTable ties the record to BRIDATOTableInt_immo_detail. Every setter writes only
 * when the new value differs from the stored one. It then passes the backing field's name, not the
 * property name, to AjouteHistoriqueModification, so assigning an equal value leaves both the
 * field and that call untouched.
 */
using System;
using System.Data.SqlClient;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("INT_IMMO_DETAIL", false)]
    public class BRIDATOEnrInt_immo_detail : BRIDATOEnr
    {
        public BRIDATOEnrInt_immo_detail() { ; }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableInt_immo_detail);
        }

        [BRIDATOAttributRubriqueBdd("INT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default)]
        private int private_iCode;
        public int iCode
        {
            get
            {
                return private_iCode;
            }
            set
            {
                if (value != private_iCode)
                {
                    private_iCode = value;
                    AjouteHistoriqueModification("private_iCode");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("INT_CHAMP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default, true)]
        private string private_sChamp = "";
        public string sChamp
        {
            get
            {
                return private_sChamp;
            }
            set
            {
                // Null and empty both become the empty string, so the field never holds null.
                // Assigning null to a field that is already empty is not treated as a change.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sChamp)
                {
                    // Values longer than 32 characters keep only their first 32; for example, a
                    // 40-character string stores characters 0 to 31.
                    if (!String.IsNullOrEmpty(value) && value.Length > 32)
                    {
                        value = value.Substring(0, 32);
                    }
                    private_sChamp = value;
                    AjouteHistoriqueModification("private_sChamp");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("INT_POS", false, "0")]
        private int private_iPos;
        public int iPos
        {
            get
            {
                return private_iPos;
            }
            set
            {
                if (value != private_iPos)
                {
                    private_iPos = value;
                    AjouteHistoriqueModification("private_iPos");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("INT_OBLIGATOIRE", false, "false")]
        private bool private_bObligatoire = false;
        public bool bObligatoire
        {
            get
            {
                return private_bObligatoire;
            }
            set
            {
                if (value != private_bObligatoire)
                {
                    private_bObligatoire = value;
                    AjouteHistoriqueModification("private_bObligatoire");
                }
            }
        }

        /// <summary>
        /// Returns the INT_DETAIL_ID value as text, so 42 gives "42"; no other column affects the
        /// result.
        /// </summary>
        public override string ToString()
        {
            return private_iId.ToString();
        }

        /// <summary>
        /// This is the only column here whose second attribute argument is true, and it is the
        /// field ToString reads.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_DETAIL_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default)]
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
    }
}
