/*
 * Holds one row of the BI_PTS_SENSIBLES table, a string key and a one-character type, behind
 * properties that turn null into "", ignore unchanged values, truncate to the attribute's last
 * argument and then call AjouteHistoriqueModification with the field name.
 * BRIDATOTableBi_pts_sensibles copies entities through these setters and looks records up by sId.
 */
using System;

using BRIDATO.SQL;

using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    ///  Gestionnaire et représentation d'un enregistrement de la table data : data[0].BI_PTS_SENSIBLES.
    /// </summary>
    [BRIDATOAttributTableBdd("BI_PTS_SENSIBLES", false, false)]
    public class BRIDATOEnrBi_pts_sensibles : BRIDATOEnr
    {
        /// <summary>
        /// REG_CODE
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REG_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 32)]
        private string private_sId = "";
        /// <summary>
        /// V/F
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BI_TYPE", false, "V", true, false, 1, 1)]
        private string private_sType = "";

        /// <summary>
        /// Bi_pts_sensibles record object
        /// </summary>
        public BRIDATOEnrBi_pts_sensibles()
        {
        }

        /// <summary>
        ///  Retourne le type de la table associée.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableBi_pts_sensibles);
        }

        /// <summary>
        /// Transform object in sql string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // private_sId is already a string, so this returns the key itself, which is "" when it
            // was never set.
            return private_sId.ToString();
        }

       /// <summary>
       ///  Champ : Bi_pts_sensiblesId (System.String)
       /// </summary>
        public string sId
        {
            get { return private_sId; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sId)
                {
                    // The key is truncated to 32 characters after the change check, so two ids
                    // that share their first 32 characters end up as the same key.
                    if(!string.IsNullOrEmpty(value) && value.Length > 32)
                    {
                        value = value.Substring(0,32);
                    }
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }
       /// <summary>
       ///  Champ : Type (System.String)
       /// V/F.
       /// </summary>
        public string sType
        {
            get { return private_sType; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sType)
                {
                    // Only the first character survives, with no check against V or F, so "Faux"
                    // becomes "F". The field starts as "" even though the column attribute
                    // declares "V".
                    if(!string.IsNullOrEmpty(value) && value.Length > 1)
                    {
                        value = value.Substring(0,1);
                    }
                    private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }
    }
}
