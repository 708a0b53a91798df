/*
 * Maps one row of the REGION table: a region code, its label and the code of the country it
 * belongs to. Each string field follows the same pattern as the other records. The setter turns
 * null into "", cuts the value to the column length and reports the field name to
 * AjouteHistoriqueModification only when the stored value changes. getTypeBRIDATOTable points to
 * BRIDATOTableRegion, the table class for these records.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("REGION", false)]
    public class BRIDATOEnrRegion : BRIDATOEnr
    {
        #region Membres

        [BRIDATOAttributRubriqueBdd("REGION_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 150, 10)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("REGION_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 150, 50)]
        private string private_sLibelle = "";

        [BRIDATOAttributRubriqueBdd("PAYS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 150, 3)]
        private string private_sPaysCode = "";

        #endregion

        #region Constructeurs et Destructeurs

        public BRIDATOEnrRegion()
        {
        }

        #endregion

        #region Méthodes

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableRegion);
        }

        public override string ToString()
        {
            // Returns the code; the field starts as "" and the setter never stores null.
            return private_sCode + "";
        }

        public string sCode
        {
            get { return private_sCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sCode)
                {
                    // Codes keep at most 10 characters, matching the last number in the column
                    // attribute.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibelle)
                {
                    // Labels allow up to 50 characters, so a 60-character label is stored as its
                    // first 50.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

        public string sPaysCode
        {
            get { return private_sPaysCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sPaysCode)
                {
                    // The country code keeps at most 3 characters, so 'ABCD' is stored as 'ABC'.
                    if (!string.IsNullOrEmpty(value) && value.Length > 3)
                        value = value.Substring(0, 3);
                    private_sPaysCode = value;
                    AjouteHistoriqueModification("private_sPaysCode");
                }
            }
        }

        #endregion
    }
}
