/*
 * Maps DROIT_FONCTIONNEL to a record with a code, two text columns, an int, a long and two
 * booleans, plus an internal table class. The table's getTypeEnregistrement and the record's
 * getTypeBRIDATOTable name each other. String setters turn null into "", store only values that
 * differ from the current one, cap them at a maximum length, and then log the backing field's name
 * through AjouteHistoriqueModification. Numeric and boolean setters skip the normalization and the
 * cap but keep the same store-only-on-change rule.
 */
using System;
using BRIDATO.SQL;

/// <summary>
/// Enregistrement de la table DROIT_FONCTIONNEL
/// </summary>
namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Table des BRIDATOEnrDroit_fonctionnel
    /// </summary>
    internal class BRIDATOTableDroit_fonctionnel : BRIDATOTable<BRIDATOEnrDroit_fonctionnel>
    {
        /// <summary>
        /// Constructeur sur une connexion
        /// </summary>
        public BRIDATOTableDroit_fonctionnel(BRIDATOBddCnx bddcnx) : base (bddcnx, false) { }
        /// <summary>
        /// Constructeur accessible du namespace pour Utilisateur mais pas Droit_fonctionnel
        /// Car il est en internal dans IPaie.Gestion
        /// </summary>
        internal BRIDATOTableDroit_fonctionnel(BRIDATOBddCnx bddcnx, bool barchive = false) : base (bddcnx, barchive) { }

        /// <summary>
        /// Type des enregistrements de la table
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            // This is paired with getTypeBRIDATOTable in the record class: the table names its
            // record type and the record names its table type, so renaming either class means
            // updating both returns.
            return typeof(BRIDATOEnrDroit_fonctionnel);
        }
    }

    /// <summary>
    /// Enregistrement DROIT_FONCTIONNEL
    /// </summary>
    [BRIDATOAttributTableBdd("DROIT_FONCTIONNEL", false, false)]
    public class BRIDATOEnrDroit_fonctionnel : BRIDATOEnr
    {
        #region Champs de la table DROIT_FONCTIONNEL

        /// <summary>
        /// Each attribute ties a private field to a column by name. The setters log changes under
        /// these field names, not under the column names.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DROITFCT_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 15, 0)]
        private int private_iType;
        [BRIDATOAttributRubriqueBdd("DROITFCT_I_OPTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 15, 0)]
        private long private_idIOption;
        [BRIDATOAttributRubriqueBdd("DROITFCT_B_NOMADE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 15, 0)]
        private bool private_bNomade;
        [BRIDATOAttributRubriqueBdd("DROITFCT_B_DEFAULT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 15, 0)]
        private bool private_bDefault;
        [BRIDATOAttributRubriqueBdd("DROITFCT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 15, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("DROITFCT_TITRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 15, 0)]
        private string private_sTitre = "";
        [BRIDATOAttributRubriqueBdd("DROITFCT_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 15, 0)]
        private string private_sLib = "";
        #endregion

        #region Constructeur de BRIDATOEnrDroit_fonctionnel
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public BRIDATOEnrDroit_fonctionnel() : base()
        {
        }
        #endregion

        /// <summary>
        /// Type de la table associée
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDroit_fonctionnel);
        }

        /// <summary>
        /// Représentation texte : le code
        /// </summary>
        public override string ToString()
        {
            // The text form is the code. Because the field starts as "" and the setter maps null
            // to "", this stays non-null for records filled through sCode.
            return this.private_sCode.ToString();
        }

        #region Accesseurs sur la table DROIT_FONCTIONNEL

        #region sCode [DROITFCT_CODE]
        /// <summary>
        /// Accesseur sCode
        /// </summary>
        public string sCode
        {
            get { return this.private_sCode; }
            set
            {
                // Null becomes "" before the comparison, so null and "" count as the same value,
                // and assigning either one to an empty code logs nothing.
                if (string.IsNullOrEmpty(value))
                    { value = ""; }
                if (value != this.private_sCode)
                {
                    // Codes are capped at 10 characters, so a 12-character "ABCDEFGHIJKL" is
                    // stored as "ABCDEFGHIJ". Because the cap is applied after the inequality
                    // test, a longer value with the same first 10 characters as the current code
                    // is still stored and logged.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10))
                        { value = value.Substring(0, 10); }
                    this.private_sCode = value;
                    // Logs the backing field's name, so this string has to follow any rename of
                    // private_sCode.
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        #endregion

        #region sTitre [DROITFCT_TITRE]
        /// <summary>
        /// Accesseur sTitre
        /// </summary>
        public string sTitre
        {
            get { return this.private_sTitre; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    { value = ""; }
                if (value != this.private_sTitre)
                {
                    // The title is capped at 100 characters, with the same null-to-"" mapping and
                    // the same compare-then-cut order as sCode.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 100))
                        { value = value.Substring(0, 100); }
                    this.private_sTitre = value;
                    this.AjouteHistoriqueModification("private_sTitre");
                }
            }
        }
        #endregion

        #region sLib [DROITFCT_LIB]
        /// <summary>
        /// Accesseur sLib
        /// </summary>
        public string sLib
        {
            get { return this.private_sLib; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    { value = ""; }
                if (value != this.private_sLib)
                {
                    // Uses the same 100-character cap and the same order of steps as sTitre.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 100))
                        { value = value.Substring(0, 100); }
                    this.private_sLib = value;
                    this.AjouteHistoriqueModification("private_sLib");
                }
            }
        }
        #endregion

        #region iType [DROITFCT_I_TYPE]
        /// <summary>
        /// Accesseur iType
        /// </summary>
        public int iType
        {
            get { return this.private_iType; }
            set
            {
                // As a value type, this property has no null case. Only a real change is stored
                // and logged, so setting 0 on a new record, whose field defaults to 0, logs
                // nothing.
                if (value != this.private_iType)
                {
                    this.private_iType = value;
                    this.AjouteHistoriqueModification("private_iType");
                }
            }
        }
        #endregion

        #region idIOption [DROITFCT_I_OPTION]
        /// <summary>
        /// Accesseur idIOption
        /// </summary>
        public long idIOption
        {
            get { return this.private_idIOption; }
            set
            {
                // The long follows the same rule: assigning the current value does nothing.
                if (value != this.private_idIOption)
                {
                    this.private_idIOption = value;
                    this.AjouteHistoriqueModification("private_idIOption");
                }
            }
        }
        #endregion

        #region bNomade [DROITFCT_B_NOMADE]
        /// <summary>
        /// Accesseur bNomade
        /// </summary>
        public bool bNomade
        {
            get { return this.private_bNomade; }
            set
            {
                // Setting the flag to true and then back to false calls
                // AjouteHistoriqueModification twice, once for each real change.
                if (value != this.private_bNomade)
                {
                    this.private_bNomade = value;
                    this.AjouteHistoriqueModification("private_bNomade");
                }
            }
        }
        #endregion

        #region bDefault [DROITFCT_B_DEFAULT]
        /// <summary>
        /// Accesseur bDefault
        /// </summary>
        public bool bDefault
        {
            get { return this.private_bDefault; }
            set
            {
                // bDefault follows the same change-only rule, starting from the bool default of
                // false.
                if (value != this.private_bDefault)
                {
                    this.private_bDefault = value;
                    this.AjouteHistoriqueModification("private_bDefault");
                }
            }
        }
        #endregion

        #endregion
    }
}
