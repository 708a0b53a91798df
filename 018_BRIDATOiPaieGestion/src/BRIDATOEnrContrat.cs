/*
 * Maps the CONTRAT table to a record class with two string columns, and binds an empty partial
 * table class to it through getTypeBRIDATOTable. Each setter turns null into "", stores the value
 * only when it differs from the current one, and then records the change by passing the backing
 * field's name to AjouteHistoriqueModification.
 */
using System;
using BRIDATO.SQL;

/// <summary>
/// Enregistrement de la table CONTRAT
/// </summary>
namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Table des BRIDATOEnrContrat
    /// </summary>
    public partial class BRIDATOTableContrat : BRIDATOTable<BRIDATOEnrContrat>
    {
    }

    /// <summary>
    /// Enregistrement CONTRAT
    /// </summary>
    [BRIDATOAttributTableBdd("CONTRAT", false, false)]
    public class BRIDATOEnrContrat : BRIDATOEnr
    {
        #region Champs de la table CONTRAT

        [BRIDATOAttributRubriqueBdd("CONTRAT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 5, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("CONTRAT_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 14, 0)]
        private string private_sLibelle = "";
        #endregion

        #region Constructeur de BRIDATOEnrContrat
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public BRIDATOEnrContrat() : base()
        {
        }
        #endregion

        /// <summary>
        /// Type de la table associée
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            // Links the record to its table type. The partial table class shown here declares no
            // constructor or record type of its own.
            return typeof(BRIDATOTableContrat);
        }

        /// <summary>
        /// Représentation texte : le code
        /// </summary>
        public override string ToString()
        {
            // Returns the code column as text. The field starts as "" and the setter maps null to
            // "", so a record filled through sCode does not yield null here.
            return this.private_sCode.ToString();
        }

        #region Accesseurs sur la table CONTRAT

        #region sCode [CONTRAT_CODE]
        /// <summary>
        /// Accesseur sCode
        /// </summary>
        public string sCode
        {
            get { return this.private_sCode; }
            set
            {
                // Null and "" are treated alike, so assigning null to a code that is already ""
                // stores and logs nothing.
                if (string.IsNullOrEmpty(value))
                    { value = ""; }
                if (value != this.private_sCode)
                {
                    this.private_sCode = value;
                    // The string names the backing field, not the column, so it has to be kept
                    // identical to private_sCode if that field is renamed.
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        #endregion

        #region sLibelle [CONTRAT_LIBELLE]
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
                    // Unlike sCode, the label is cut to 100 characters. The cut comes after the
                    // inequality test, so a 120-character value whose first 100 characters equal
                    // the current label is still stored and logged.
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
