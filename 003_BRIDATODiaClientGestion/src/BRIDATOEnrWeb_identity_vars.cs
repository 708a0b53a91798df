/*
 * Maps one row of the WEB_IDENTITY_VARS table onto a record object: the four private fields carry
 * the column attributes, and public properties wrap them. Each setter writes only when the new
 * value differs from the stored one, then passes the private field's name to the inherited
 * AjouteHistoriqueModification. The string setters also turn null into "" and cut values to 100
 * characters, the length given in each field's attribute. getTypeBRIDATOTable ties the record to
 * its table class.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Représente une ligne de la table WEB_IDENTITY_VARS
    /// </summary>
    [BRIDATOAttributTableBdd("WEB_IDENTITY_VARS", false)]
    public class BRIDATOEnrWeb_identity_vars : BRIDATOEnr
    {
        /// <summary><para>(V)(*)</para><para>Exemple : 40 (décimal)</para></summary>
        [BRIDATOAttributRubriqueBdd("WIDV_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 50, 0)]
        private long private_idId;

        /// <summary><para>(V)</para><para>Exemple : 78</para></summary>
        [BRIDATOAttributRubriqueBdd("WID_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 50, 0)]
        private long private_idW;

        /// <summary>Nom de la variable</summary>
        [BRIDATOAttributRubriqueBdd("WIDV_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 50, 100)]
        private string private_sNom = "";

        /// <summary>Valeur de la variable</summary>
        [BRIDATOAttributRubriqueBdd("WIDV_VALEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 50, 100)]
        private string private_sValeur = "";

        /// <summary>
        /// Returns the table type for this enr
        /// </summary>
        /// <returns>Type of table context</returns>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableWeb_identity_vars); }

        /// <summary>
        /// Returns a string (cast) representing this object
        /// </summary>
        /// <returns>The string cast form of this enr</returns>
        public override string ToString()
        {
            // Only the key is shown, so a record with idId 40 prints as "40" whatever its name or
            // value.
            return private_idId.ToString();
        }

        /// <summary>(V)(*)Exemple : 40 (décimal)</summary>
        public long idId
        {
            get { return this.private_idId; }
            set
            {
                // Assigning the value already held is a no-op, so nothing is handed to
                // AjouteHistoriqueModification.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The private field's name is passed, not the property's, matching the field
                    // that carries the column attribute.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>(V)Exemple : 78</summary>
        public long idW
        {
            get { return this.private_idW; }
            set
            {
                if (value != this.private_idW)
                {
                    this.private_idW = value;
                    AjouteHistoriqueModification("private_idW");
                }
            }
        }

        /// <summary>Nom de la variable</summary>
        public string sNom
        {
            get { return this.private_sNom; }
            set
            {
                // Null and "" both become "", so setting null on an empty name counts as no
                // change.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sNom)
                {
                    // The limit matches the 100 in the field attribute: a 150-character input
                    // keeps only its first 100 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);
                    this.private_sNom = value;
                    AjouteHistoriqueModification("private_sNom");
                }
            }
        }

        /// <summary>Valeur de la variable</summary>
        public string sValeur
        {
            get { return this.private_sValeur; }
            set
            {
                // Same rules as sNom: null becomes "", and values are cut to 100 characters.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sValeur)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);
                    this.private_sValeur = value;
                    AjouteHistoriqueModification("private_sValeur");
                }
            }
        }
    }
}
