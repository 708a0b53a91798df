/*
 * Holds one establishment row identified by a code, with a label and two indexed labels. Each
 * setter turns null into "" and stores a value only when it differs from the current one, then
 * passes the field's name to AjouteHistoriqueModification. The three labels are cut to 100
 * characters, while the code is kept whole. sLibelleCalcule builds a display text from the label
 * and code on each read and keeps the latest result in _sLibelleCalcule.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Enregistrement de la table Etablissement.
    /// </summary>
    [BRIDATOAttributTableBdd("ETABLISSEMENT", false, false)]
    public class BRIDATOEnrEtablissement : BRIDATOEnr
    {
        /// <summary>
        /// Holds the last text built by sLibelleCalcule. It is refreshed only when that property is
        /// read, so it can lag behind later changes to sLibelle or sCode.
        /// </summary>
        internal string _sLibelleCalcule;

        /// <summary>
        /// Constructeur.
        /// </summary>
        public BRIDATOEnrEtablissement()
		{
        }

        /// <summary>
        /// Renvoi le type de la table liée à l'enregistrement.
        /// </summary>
		/// <returns>Type</returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEtablissement);
        }

        /// <summary>
        /// Donne la valeur convertie en string.
        /// </summary>
		/// <returns>String.</returns>
        public override string ToString()
        {
            // The record is shown by its code, not by its label; an unset code gives "".
            return this.private_sCode.ToString();
        }

        #region Proprietes du bd.
        /// <summary>
        /// Code
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETAB_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 5)]
        private string private_sCode = "";

        public string sCode
        {
            set
            {
                // The code is normalised from null to "" but, unlike the labels, is never
                // truncated.
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sCode)
                {
                    private_sCode = value;
                    // Logged under the field name "private_sCode", only when the code actually
                    // changes.
                    this.AjouteHistoriqueModification(nameof(private_sCode));
                }
            }
            get { return private_sCode; }
        }

        /// <summary>
        /// Libelle
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETAB_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 14)]
        private string private_sLibelle = "";

        public string sLibelle
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibelle)
                {
                    // Labels over 100 characters keep only their first 100: a 130-character label
                    // is stored as its first 100 characters.
                    if (!String.IsNullOrEmpty(value))
                        if (value.Length > 100)
                            value = value.Substring(0, 100);

                    private_sLibelle = value;
                    this.AjouteHistoriqueModification(nameof(private_sLibelle));
                }
            }
            get { return private_sLibelle; }
        }

        /// <summary>
        /// Libelle indice 1
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETAB_LIB_INDICE1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 16)]
        private string private_sLibIndice1 = "";

        public string sLibIndice1
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibIndice1)
                {
                    // Both indexed labels share the null and 100-character rules of sLibelle, and
                    // each logs its own field name.
                    if (!String.IsNullOrEmpty(value))
                        if (value.Length > 100)
                            value = value.Substring(0, 100);

                    private_sLibIndice1 = value;
                    this.AjouteHistoriqueModification(nameof(private_sLibIndice1));
                }
            }
            get { return private_sLibIndice1; }
        }

        /// <summary>
        /// Libelle indice 2
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETAB_LIB_INDICE2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 16)]
        private string private_sLibIndice2 = "";

        public string sLibIndice2
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibIndice2)
                {
                    if (!String.IsNullOrEmpty(value))
                        if (value.Length > 100)
                            value = value.Substring(0, 100);

                    private_sLibIndice2 = value;
                    this.AjouteHistoriqueModification(nameof(private_sLibIndice2));
                }
            }
            get { return private_sLibIndice2; }
        }
        #endregion

        #region Proprietes hors table liée. -------------------------------------------------------


        public string sLibelleCalcule
        {
            get
            {
                // Recomputed on every read: label "Siège" and code "01" give "Siège (01)", and an
                // empty label and code give " ()".
                _sLibelleCalcule = sLibelle + " (" + sCode + ")";
                return _sLibelleCalcule;
            }
        }
        #endregion
    }
}
