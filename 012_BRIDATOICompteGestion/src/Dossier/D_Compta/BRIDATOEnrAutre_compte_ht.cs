/*
 * Represents one row of the AUTRE_COMPTE_HT table: attributes bind each private field to a column,
 * and getTypeBRIDATOTable names BRIDATOTableAutre_compte_ht as its table. Every public setter
 * writes its field and calls AjouteHistoriqueModification with the field name only when the new
 * value differs from the stored one, so assigning an unchanged value leaves the history untouched.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [BRIDATOAttributTableBdd("AUTRE_COMPTE_HT")]
    public class BRIDATOEnrAutre_compte_ht : BRIDATOEnr
    {
        /// <summary>
        /// Longueur = 13 matches the 13-character cut applied in the sCptCode setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_CODE", Index = 1, Longueur = 13)]
        string private_sCptCode = "";
        [BRIDATOAttributRubriqueBdd("ACH_CPT_CODE", Index = 1, Longueur = 13)]
        string private_sCptCodeHt = "";
        [BRIDATOAttributRubriqueBdd("ACH_FREQUENCE", Defaut = "0", Index = 1)]
        int private_iFrequence = 0;
        [BRIDATOAttributRubriqueBdd("ACH_ORDRE", Defaut = "0", Index = 1)]
        int private_iOrdre = 0;
        /// <summary>
        /// EstIdentifiant marks ACH_ID as the record's identifier, and ToString returns this value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACH_ID", EstIdentifiant = true, Index = 1)]
        int private_iId = 0;

        public BRIDATOEnrAutre_compte_ht() { }
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableAutre_compte_ht);
        }
        public string sCptCode
        {
            get => private_sCptCode;
            set
            {
                // Null becomes an empty string, so the field never holds null.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptCode)
                {
                    // Longer codes are cut, so a 15-character value keeps only its first 13
                    // characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) value = value.Substring(0, 13);
                    private_sCptCode = value;
                    // The private field's name is logged rather than the property's, which matches
                    // the field that carries the column attribute.
                    this.AjouteHistoriqueModification(nameof(private_sCptCode));
                }
            }
        }
        public string sCptCodeHt
        {
            get => private_sCptCodeHt;
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptCodeHt)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) value = value.Substring(0, 13);
                    private_sCptCodeHt = value;
                    this.AjouteHistoriqueModification(nameof(private_sCptCodeHt));
                }
            }
        }
        public int iFrequence
        {
            get => private_iFrequence;
            set
            {
                if (value != private_iFrequence)
                {
                    private_iFrequence = value;
                    this.AjouteHistoriqueModification(nameof(private_iFrequence));
                }
            }
        }
        public int iOrdre
        {
            get => private_iOrdre;
            set
            {
                if (value != private_iOrdre)
                {
                    private_iOrdre = value;
                    this.AjouteHistoriqueModification(nameof(private_iOrdre));
                }
            }
        }
        public override string ToString()
        {
            return private_iId.ToString();
        }
        public int iId
        {
            get => private_iId;
            set
            {
                if (value != private_iId)
                {
                    private_iId = value;
                    this.AjouteHistoriqueModification(nameof(private_iId));
                }
            }
        }
    }
}
