/*
 * Holds one row of the LIGNEBULLETIN table: a payslip line for an activity and a period, with its
 * code, type, label, current value, previous-month value, order, format and modified flag. Columns
 * are bound to the private fields through the attribute on each field. The activity is bound as a
 * linked record, not a bare id: the foreign-key attribute joins LIGNEBULLETIN.ACT_ID to
 * ACTIVITE.ACT_ID under the name "activites", so the field holds a BRIDATOEnrActivite. Every
 * setter writes only when the value differs, then passes the field name to
 * AjouteHistoriqueModification.
 */
using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// String setters turn null into "" and shorten long input instead of rejecting it: sType keeps
    /// 10 characters, sLibelle 50, sVal and sValM1 100, sAaaamm 6, while sCode is stored at any
    /// length. The private regroupementColonne joins the first 30 characters of the label with
    /// code, type and format; with label "Salaire de base", code "B100", type "G" and format 2 it
    /// yields "Salaire de baseB100G2", and a 40-character label contributes only its first 30.
    /// </summary>
    [BRIDATOAttributTableBdd("LIGNEBULLETIN", false, false)]
    public class BRIDATOEnrLignebulletin : BRIDATOEnr
    {
        #region variables et propriétés
        /// <summary>
        /// No Id de l'enregistrement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_ID", true)]
        long private_idId;

        /// <summary>
        /// No activité associée à la ligne de bulletin
        /// </summary>
        [BRIDATOAttributCleExterneBdd("activites", "LIGNEBULLETIN.ACT_ID", "ACTIVITE.ACT_ID", 0 )]
        BRIDATOEnrActivite private_oActivite;

        /// <summary>
        /// Champ code
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_CODE", false, csStringLength = 5)]
        string private_sCode = "";

        /// <summary>
        /// Champ type
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_TYPE", false, csStringLength = 1)]
        string private_sType = "";

        /// <summary>
        /// Champ LIBELLE
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_LIBELLE", false, csStringLength = 1)]
        string private_sLibelle = "";

        /// <summary>
        /// Champ VAL
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_VAL", false, csStringLength = 1)]
        string private_sVal = "";

        /// <summary>
        /// Champ VAL_M1
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_VAL_M1", false, csStringLength = 1)]
        string private_sValM1 = "";

        /// <summary>
        /// Champ aaaamm
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_AAAAMM", false, csStringLength = 13)]
        string private_sAaaamm = "";

        /// <summary>
        /// Champ ordre
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_I_ORDRE", false, csStringLength = 1)]
        int private_iOrdre;

        /// <summary>
        /// Champ format
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_I_FORMAT", false, csStringLength = 1)]
        int private_iFormat;

        /// <summary>
        /// Champ bModifie
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGBULL_B_MODIFIE", false, csStringLength = 8)]
        bool private_bModifie;

        /// <summary>
        /// Regroupement de colonne
        /// </summary>
        string regroupementColonne { get { return (((sLibelle.Length > 30) ? sLibelle.Substring(0, 30) : sLibelle) + sCode + sType + iFormat.ToString()); } }
        #endregion

        #region constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        public BRIDATOEnrLignebulletin() { }
        /// <summary>
        /// Names BRIDATOTableLignebulletin as the table class for this record type, the generic
        /// table whose queries return these records.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableLignebulletin));
        }
        /// <summary>
        /// Prints only LGBULL_ID; code, period and values are left out.
        /// </summary>
        public override string ToString()
        {
            return (private_idId.ToString());
        }
        #endregion

        #region getter et setter
        /// <summary>
        /// No Id de l'enregistrement
        /// </summary>
        public long idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }

        /// <summary>
        /// No activité associée à la ligne de bulletin
        /// </summary>
        public BRIDATOEnrActivite oActivite { get { return private_oActivite; } set { if (value != private_oActivite) { private_oActivite = value; AjouteHistoriqueModification("private_oActivite"); } } }

        /// <summary>
        /// Champ code
        /// </summary>
        public string sCode { get { return private_sCode; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sCode) { private_sCode = value; AjouteHistoriqueModification("private_sCode"); } } }

        /// <summary>
        /// Champ type
        /// </summary>
        public string sType { get { return private_sType; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sType) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 10)) value = value.Substring(0, 10); private_sType = value; AjouteHistoriqueModification("private_sType"); } } }

        /// <summary>
        /// Champ LIBELLE
        /// </summary>
        public string sLibelle { get { return private_sLibelle; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sLibelle) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 50)) value = value.Substring(0, 50); private_sLibelle = value; AjouteHistoriqueModification("private_sLibelle"); } } }

        /// <summary>
        /// Champ VAL
        /// </summary>
        public string sVal { get { return private_sVal; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sVal) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 100)) value = value.Substring(0, 100); private_sVal = value; AjouteHistoriqueModification("private_sVal"); } } }

        /// <summary>
        /// Champ VAL_M1
        /// </summary>
        public string sValM1 { get { return private_sValM1; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sValM1) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 100)) value = value.Substring(0, 100); private_sValM1 = value; AjouteHistoriqueModification("private_sValM1"); } } }

        /// <summary>
        /// Champ ordre
        /// </summary>
        public int iOrdre { get { return private_iOrdre; } set { if (value != private_iOrdre) { private_iOrdre = value; AjouteHistoriqueModification("private_iOrdre"); } } }

        /// <summary>
        /// Champ format
        /// </summary>
        public int iFormat { get { return private_iFormat; } set { if (value != private_iFormat) { private_iFormat = value; AjouteHistoriqueModification("private_iFormat"); } } }

        /// <summary>
        /// Champ aaaamm
        /// </summary>
        public string sAaaamm { get { return private_sAaaamm; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sAaaamm) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 6)) value = value.Substring(0, 6); private_sAaaamm = value; AjouteHistoriqueModification("private_sAaaamm"); } } }

        /// <summary>
        /// Champ bModifie
        /// </summary>
        public bool bModifie { get { return private_bModifie; } set { if (value != private_bModifie) { private_bModifie = value; AjouteHistoriqueModification("private_bModifie"); } } }
        #endregion
    }
}
