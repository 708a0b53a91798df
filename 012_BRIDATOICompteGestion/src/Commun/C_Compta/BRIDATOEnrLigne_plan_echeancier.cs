/*
 * Holds one LIGNE_PLAN_ECHEANCIER row as a BRIDATOEnr: the key column LPE_CODE exposed as iId,
 * plus integer, boolean and double columns and the string column PEC_CODE. getTypeBRIDATOTable
 * names BRIDATOTableLigne_plan_echeancier, which copies these properties to and from
 * LignePlanEcheancier entities field by field. Each setter stores a value and calls
 * AjouteHistoriqueModification with the backing field's name only when the value differs, so
 * reassigning the current value is not reported.
 */
using System;
using System.Data.SqlClient;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("LIGNE_PLAN_ECHEANCIER", false)]
    public class BRIDATOEnrLigne_plan_echeancier : BRIDATOEnr
    {
        public BRIDATOEnrLigne_plan_echeancier() { ; }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableLigne_plan_echeancier);
        }

        /// <summary>
        /// Returns LPE_CODE as text, so 15 gives "15".
        /// </summary>
        public override string ToString()
        {
            return private_iId.ToString();
        }

        /// <summary>
        /// Unlike the other columns, this one has true as its second attribute argument. The table
        /// class looks records up and deletes them by this value through iId.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LPE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default)]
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

        [BRIDATOAttributRubriqueBdd("LPE_DELAIS", false, "0")]
        private int private_iDelais;
        public int iDelais
        {
            get
            {
                return private_iDelais;
            }
            set
            {
                if (value != private_iDelais)
                {
                    private_iDelais = value;
                    AjouteHistoriqueModification("private_iDelais");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LPE_FIN_MOIS", false, "false")]
        private bool private_bFinMois = false;
        public bool bFinMois
        {
            get
            {
                return private_bFinMois;
            }
            set
            {
                if (value != private_bFinMois)
                {
                    private_bFinMois = value;
                    AjouteHistoriqueModification("private_bFinMois");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LPE_JOUR", false, "0")]
        private int private_iJour;
        public int iJour
        {
            get
            {
                return private_iJour;
            }
            set
            {
                if (value != private_iJour)
                {
                    private_iJour = value;
                    AjouteHistoriqueModification("private_iJour");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LPE_TAUX", false, "0")]
        private double private_rTaux;
        public double rTaux
        {
            get
            {
                return private_rTaux;
            }
            set
            {
                // Doubles are compared with !=, so assigning NaN always counts as a change because
                // NaN never equals itself. By contrast, 0.0 and -0.0 compare equal and count as no
                // change.
                if (value != private_rTaux)
                {
                    private_rTaux = value;
                    AjouteHistoriqueModification("private_rTaux");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("PEC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Default, true)]
        private string private_sPecCode = "";
        public string sPecCode
        {
            get
            {
                return private_sPecCode;
            }
            set
            {
                // Null becomes the empty string before the comparison, so the field never holds
                // null.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sPecCode)
                {
                    // Codes longer than 10 characters are cut to their first 10; for example,
                    // "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                    if (!String.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sPecCode = value;
                    AjouteHistoriqueModification("private_sPecCode");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LPE_DECAD", false, "false")]
        private bool private_bDecad = false;
        public bool bDecad
        {
            get
            {
                return private_bDecad;
            }
            set
            {
                if (value != private_bDecad)
                {
                    private_bDecad = value;
                    AjouteHistoriqueModification("private_bDecad");
                }
            }
        }
    }
}
