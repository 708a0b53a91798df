/*
 * Maps one DETAIL_SOC_MEMBRE row onto a record object whose properties mirror the columns declared
 * in their attributes. Each setter compares the new value with the stored one. It calls
 * AjouteHistoriqueModification with the backing field name only when the value really changes, so
 * reassigning an equal value records nothing. getTypeBRIDATOTable pairs the record with
 * BRIDATOTableDetail_soc_membre, which reads and writes it.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
        
    [BRIDATOAttributTableBdd("DETAIL_SOC_MEMBRE", false,false)]
    public class BRIDATOEnrDetail_soc_membre : BRIDATOEnr
    {
        public BRIDATOEnrDetail_soc_membre()
        {
        }
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDetail_soc_membre);
        }
        public override string ToString()
        {
            // The text form is only the DSM_CODE key, e.g. "42".
            return this.private_iId.ToString();
        }

        [BRIDATOAttributRubriqueBdd("DSM_CODE", true , BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private int private_iId; public int iId
        {
            get { return private_iId; }
            set { if (value != private_iId) { private_iId = value; AjouteHistoriqueModification(nameof(private_iId)); } }
        }

        [BRIDATOAttributRubriqueBdd("LSM_CODE", false , "0", true, false, 1, 0)]
        private int private_iLsmCode; public int iLsmCode
        {
            get { return private_iLsmCode; }
            set { if (value != private_iLsmCode) { private_iLsmCode = value; AjouteHistoriqueModification(nameof(private_iLsmCode)); } }
        }

        [BRIDATOAttributRubriqueBdd("REG_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 32)]
        private string private_sRegCode=""; public string sRegCode
        {
            get { return private_sRegCode; }
            // Null becomes the empty string, so null and "" count as the same value, and assigning
            // either to an empty field records no change.
            set { if (String.IsNullOrEmpty(value)) value = "";
                // A value longer than 32 characters is cut to its first 32, e.g. a 40-character
                // code is stored as characters 0 to 31.
                if (value != private_sRegCode) { if (!String.IsNullOrEmpty(value) && value.Length > 32) value = value.Substring(0, 32); private_sRegCode = value; AjouteHistoriqueModification(nameof(private_sRegCode)); }
            }
        }

        [BRIDATOAttributRubriqueBdd("DSM_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 128)]
        private string private_sLibelle=""; public string sLibelle
        {
            get { return private_sLibelle; }
            set { if (String.IsNullOrEmpty(value)) value = "";
                // Same null handling as sRegCode, but the cap here is 128 characters.
                if (value != private_sLibelle) { if (!String.IsNullOrEmpty(value) && value.Length > 128) value = value.Substring(0, 128); private_sLibelle = value; AjouteHistoriqueModification(nameof(private_sLibelle)); }
            }
        }

        [BRIDATOAttributRubriqueBdd("DSM_VALEUR", false, "0", true, false, 1, 0)]
        private double private_rValeur; public double rValeur
        {
            get { return private_rValeur; }
            set { if (value != private_rValeur) { private_rValeur = value; AjouteHistoriqueModification(nameof(private_rValeur)); } }
        }

	}
}
