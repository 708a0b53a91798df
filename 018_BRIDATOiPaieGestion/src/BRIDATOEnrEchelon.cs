using System;
using BRIDATO.SQL;

/// <summary>
/// Enregistrement de la table ECHELON
/// </summary>
namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Table des BRIDATOEnrEchelon
    /// </summary>
    internal class BRIDATOTableEchelon : BRIDATOTable<BRIDATOEnrEchelon>
    {
        /// <summary>
        /// Constructeur sur une connexion
        /// </summary>
        public BRIDATOTableEchelon(BRIDATOBddCnx bddcnx) : base (bddcnx, false) { }
        /// <summary>
        /// Constructeur accessible du namespace pour Utilisateur mais pas Echelon
        /// Car il est en internal dans IPaie.Gestion
        /// </summary>
        internal BRIDATOTableEchelon(BRIDATOBddCnx bddcnx, bool barchive = false) : base (bddcnx, barchive) { }

        /// <summary>
        /// Type des enregistrements de la table
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEchelon);
        }
    }

    /// <summary>
    /// Enregistrement ECHELON
    /// </summary>
    [BRIDATOAttributTableBdd("ECHELON", false, false)]
    public class BRIDATOEnrEchelon : BRIDATOEnr
    {
        #region Champs de la table ECHELON

        /// <summary>
        /// ECHE_CODE is the key column and, unlike the label, has no length cut in its setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECHE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("ECHE_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 14, 0)]
        private string private_sLibelle = "";
        #endregion

        #region Constructeur de BRIDATOEnrEchelon
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public BRIDATOEnrEchelon() : base()
        {
        }
        #endregion

        /// <summary>
        /// Type de la table associée
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEchelon);
        }

        /// <summary>
        /// Représentation texte : le code
        /// </summary>
        public override string ToString()
        {
            // The code is the text form; a new record prints as empty.
            return this.private_sCode.ToString();
        }

        #region Accesseurs sur la table ECHELON

        #region sCode [ECHE_CODE]
        /// <summary>
        /// Accesseur sCode
        /// </summary>
        public string sCode
        {
            get { return this.private_sCode; }
            set
            {
                // Null is turned into an empty string so the code and ToString never see null.
                if (string.IsNullOrEmpty(value))
                    { value = ""; }
                // An equal value does not enter the modification history.
                if (value != this.private_sCode)
                {
                    this.private_sCode = value;
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        #endregion

        #region sLibelle [ECHE_LIBELLE]
        /// <summary>
        /// Accesseur sLibelle
        /// </summary>
        public string sLibelle
        {
            get { return this.private_sLibelle; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    { value = ""; }
                if (value != this.private_sLibelle)
                {
                    // Labels past 100 characters are truncated: a 150-character value keeps its
                    // first 100.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 100))
                        { value = value.Substring(0, 100); }
                    this.private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
        #endregion

        #endregion
    }
}
