/*
 * Represents one row of MODELE_PARAM as a record class. The record also exposes it through the
 * IACDEnrParametre interface that parameter tables return. Column attributes map each private
 * field, and change-only setters normalize null strings to "", truncate to the column length and
 * log the private field name through AjouteHistoriqueModification. The interface view maps sValeur
 * onto sValdef. It reports sSocCode and sColCode as "" and ignores writes to them, so a caller
 * reading these records through the interface always sees them as common to every collaborator and
 * company.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util.Parametres;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Maps the class to the MODELE_PARAM table.
    /// </summary>
    [BRIDATOAttributTableBdd("MODELE_PARAM", false)]
    public class BRIDATOEnrModele_param : BRIDATOEnr , IACDEnrParametre
    {
        /// <summary>
        /// The only field whose second attribute argument is true.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_ID", true,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private Int64 private_idId;
        /// <summary>
        /// Section name, length 100, matched by the sSection setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_SECTION", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 100)]
        private String private_sSection = "";
        /// <summary>
        /// Entry key within the section, length 100.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_ENTREE", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 100)]
        private String private_sEntree = "";
        /// <summary>
        /// Length 100, matched by the sType setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_TYPE", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 100)]
        private String private_sType = "";
        /// <summary>
        /// Length 255. Through the interface this is the value callers read as sValeur.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_VALDEF", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 255)]
        private String private_sValdef = "";
        /// <summary>
        /// Length 255, matched by the sAide setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_AIDE", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 255)]
        private String private_sAide = "";

        /// <summary>
        /// Boolean column with no default and a length argument of 0, like the integer columns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_B_MODIF", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private bool private_bModif;

        /// <summary>
        /// Boolean column declared like MPAR_B_MODIF.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_B_COMMUN", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private bool private_bCommun;


        /// <summary>
        /// héritage de BRIDATOEnr
        /// </summary>
        public BRIDATOEnrModele_param()
                : base()
        {
        }

        /// <summary>
        /// Revoie le type de la bdd BRIDATO
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            // Pairs the record with BRIDATOTableModele_param, which returns these records as
            // IACDEnrParametre.
            return typeof(BRIDATOTableModele_param);
        }

        /// <summary>
        /// affiche l'objet 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Displays only the id, "0" before the record has one.
            return private_idId.ToString();
        }

        #region Getseteur

        /// <summary>
        /// <para>Champ "MPAR_ID"</para>
        /// </summary>
        public Int64 idId
        {
            get { return private_idId; }
            set
            {
                // Only a different value is stored and logged.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// <para>Champ "MPAR_SECTION"</para>
        /// </summary>
        public String sSection
        {
            get { return private_sSection; }
            set
            {
                // Null becomes "", so clearing an empty section logs nothing.
                if (value == null) value = "";
                if (value != private_sSection)
                {
                    // Truncates to 100 after the comparison, e.g. a 120-character section keeps
                    // its first 100 characters.
                    if (value != null && value.Length > 100) value = value.Substring(0, 100);
                    private_sSection = value;
                    AjouteHistoriqueModification("private_sSection");
                }
            }
        }

        /// <summary>
        /// <para>Champ "MPAR_ENTREE"</para>
        /// </summary>
        public String sEntree
        {
            get { return private_sEntree; }
            set
            {
                if (value == null) value = "";
                if (value != private_sEntree)
                {
                    // Same 100-character rule as sSection.
                    if (value != null && value.Length > 100) value = value.Substring(0, 100);
                    private_sEntree = value;
                    AjouteHistoriqueModification("private_sEntree");
                }
            }
        }

        /// <summary>
        /// <para>Champ "MPAR_TYPE"</para>
        /// </summary>
        public String sType
        {
            get { return private_sType; }
            set
            {
                if (value == null) value = "";
                if (value != private_sType)
                {
                    // Same 100-character rule as sSection.
                    if (value != null && value.Length > 100) value = value.Substring(0, 100);
                    private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }

        /// <summary>
        /// <para>Champ "MPAR_VALDEF"</para>
        /// </summary>
        public String sValdef
        {
            get { return private_sValdef; }
            set
            {
                if (value == null) value = "";
                if (value != private_sValdef)
                {
                    // Limit of 255. Writing through sValeur goes through this setter, so it gets
                    // the same null and length handling.
                    if (value != null && value.Length > 255) value = value.Substring(0, 255);
                    private_sValdef = value;
                    AjouteHistoriqueModification("private_sValdef");
                }
            }
        }

        /// <summary>
        /// <para>Champ "MPAR_AIDE"</para>
        /// </summary>
        public String sAide
        {
            get { return private_sAide; }
            set
            {
                if (value == null) value = "";
                if (value != private_sAide)
                {
                    // Limit of 255, as for sValdef.
                    if (value != null && value.Length > 255) value = value.Substring(0, 255);
                    private_sAide = value;
                    AjouteHistoriqueModification("private_sAide");
                }
            }
        }

        /// <summary>
        /// Boolean flag with the same change-only logging.
        /// </summary>
        public bool bModif
        {
            get { return private_bModif; }
            set
            {
                if (value != private_bModif)
                {
                    private_bModif = value;
                    AjouteHistoriqueModification("private_bModif");
                }
            }
        }

        /// <summary>
        /// Boolean flag with the same change-only logging.
        /// </summary>
        public bool bCommun
        {
            get { return private_bCommun; }
            set
            {
                if (value != private_bCommun)
                {
                    private_bCommun = value;
                    AjouteHistoriqueModification("private_bCommun");
                }
            }
        }

        #endregion
        //Modele_param : IACDEnrParametre

        public string sValeur { get => sValdef; set => sValdef = value; }
        /// <summary>
        /// Together with sValeur above, this completes the interface view. The company code always
        /// reads "" and any assigned value is discarded without logging a change.
        /// </summary>
        public string sSocCode { get => ""; set { } }
        /// <summary>
        /// Same as sSocCode: reads "" and drops writes, so this record has no collaborator scope.
        /// </summary>
        public string sColCode { get => ""; set { } }
    }
}
