/*
 * Maps one row of the CLT_MT_FORCE_ECHEANCE table to a record object: each private field carries a
 * column attribute, and each public property wraps one field. A setter stores a new value only
 * when it differs from the current one, then passes the backing field's name to
 * AjouteHistoriqueModification, so assigning an unchanged value leaves no trace in that history.
 * getTypeBRIDATOTable ties the record to BRIDATOTableClt_mt_force_echeance, and ToString shows
 * only the MFE_CODE value.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [BRIDATOAttributTableBdd("CLT_MT_FORCE_ECHEANCE", false, false)]
    public class BRIDATOEnrClt_mt_force_echeance : BRIDATOEnr
    {

        [BRIDATOAttributRubriqueBdd("MFE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_0, true, false, 1, 0)]
        private int private_iId;

        [BRIDATOAttributRubriqueBdd("MFE_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_0, true, false, 1, 8)]
        private DateTime private_dDate;

        [BRIDATOAttributRubriqueBdd("MFE_MONTANT", false, "0", true, false, 1, 0)]
        private double private_rMontant;

        [BRIDATOAttributRubriqueBdd("MFE_VAL", false, "false", true, false, 1, 0)]
        private bool private_bVal;

        [BRIDATOAttributRubriqueBdd("MFE_VAL_ECR", false, "0", true, false, 1, 0)]
        private int private_iValEcr;

        /// <summary>
        /// The 13 in this attribute matches the length the sCpt setter truncates to. The field
        /// starts as an empty string and the setter never stores null, so the getter never returns
        /// null.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MFE_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_0, true, false, 1, 13)]
        private string private_sCpt = "";
        public BRIDATOEnrClt_mt_force_echeance() : base()
        {
        }

        // Retourne la description de la table associée à cet enregistrement
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableClt_mt_force_echeance);
        }

        // Cette méthode est surchargée pour retourner un descriptif d'enregistrement 
        public override string ToString()
        {
            return private_iId.ToString();
        }

        /// <summary>
        /// The name passed to AjouteHistoriqueModification in every setter is the backing field
        /// name, not the property name.
        /// </summary>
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

        public string sCpt
        {
            get
            {
                return private_sCpt;
            }
            set
            {
                // Null and empty both become "", so assigning null over an empty value counts as
                // no change.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The change test runs before truncation. With "ABCDEFGHIJKLM" stored, assigning
                // "ABCDEFGHIJKLMNOP" differs, is cut back to the same 13 characters, and is still
                // recorded as a modification.
                if (value != private_sCpt)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13)
                    {
                        value = value.Substring(0, 13);
                    }
                    private_sCpt = value;
                    AjouteHistoriqueModification("private_sCpt");
                }
            }
        }
        public DateTime dDate
        {
            get
            {
                return private_dDate;
            }
            set
            {
                // DateTime inequality compares ticks only, so a value that differs only in Kind
                // counts as unchanged.
                if (value != private_dDate)
                {
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }
        public double rMontant
        {
            get
            {
                return private_rMontant;
            }
            set
            {
                // Doubles are compared exactly, and NaN never equals itself, so assigning NaN
                // records a modification every time.
                if (value != private_rMontant)
                {
                    private_rMontant = value;
                    AjouteHistoriqueModification("private_rMontant");
                }
            }
        }
        public bool bVal
        {
            get
            {
                return private_bVal;
            }
            set
            {
                if (value != private_bVal)
                {
                    private_bVal = value;
                    AjouteHistoriqueModification("private_bVal");
                }
            }
        }
        public int iValEcr
        {
            get
            {
                return private_iValEcr;
            }
            set
            {
                if (value != private_iValEcr)
                {
                    private_iValEcr = value;
                    AjouteHistoriqueModification("private_iValEcr");
                }
            }
        }
    }
}
