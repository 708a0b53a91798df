/*
 * Represents one row of PARAMETRE as a record class. A parameter is identified by section, entry,
 * company code and collaborator code, and holds a value. Column attributes map the private fields.
 * The change-only setters turn null into "", truncate and log the private field name through
 * AjouteHistoriqueModification. The record implements IACDEnrParametre, with sValeur mapped onto
 * sVal, so parameter tables can return it through that interface.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util.Parametres;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Maps the class to the PARAMETRE table.
    /// </summary>
    [BRIDATOAttributTableBdd("PARAMETRE", false)]
    public class BRIDATOEnrParametre : BRIDATOEnr, IACDEnrParametre
    {
        /// <summary>
        /// The only field whose second attribute argument is true.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ID", true,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private Int64 private_idId;
        /// <summary>
        /// Every string column in this class declares length 0. The limits of 100, 10 and 255 exist
        /// only in the setters below.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_SECTION", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private String private_sSection = "";
        [BRIDATOAttributRubriqueBdd("PAR_ENTREE", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private String private_sEntree = "";
        /// <summary>
        /// Company code; "" marks a parameter not tied to one company.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SOC_CODE", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private String private_sSocCode = "";
        /// <summary>
        /// Collaborator code; "" marks a parameter shared by all collaborators.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private String private_sColCode = "";
        /// <summary>
        /// Parameter value, truncated to 255 by its setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_VAL", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private String private_sVal = "";


        /// <summary>
        /// héritage de BRIDATOEnr
        /// </summary>
        public BRIDATOEnrParametre()
                : base()
        {
        }

        /// <summary>
        /// Revoie le type de la bdd BRIDATO
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            // Pairs the record with BRIDATOTableParametre.
            return typeof(BRIDATOTableParametre);
        }

        /// <summary>
        /// affiche l'objet 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Displays only the id.
            return private_idId.ToString();
        }

        #region Getseteur

        /// <summary>
        /// <para>Champ "PAR_ID"</para>
        /// </summary>
        public Int64 idId
        {
            get { return private_idId; }
            set
            {
                // Change-only assignment, so rewriting the id logs nothing.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// <para>Champ "PAR_SECTION"</para>
        /// </summary>
        public String sSection
        {
            get { return private_sSection; }
            set
            {
                // Null becomes "" before the comparison.
                if (value == null) value = "";
                if (value != private_sSection)
                {
                    // Truncates to 100 after the comparison; the history entry is written even
                    // when only characters beyond 100 differed.
                    if (value != null && value.Length > 100) value = value.Substring(0, 100);
                    private_sSection = value;
                    AjouteHistoriqueModification("private_sSection");
                }
            }
        }

        /// <summary>
        /// <para>Champ "PAR_ENTREE"</para>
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
        /// <para>Champ "SOC_CODE"</para>
        /// </summary>
        public String sSocCode
        {
            get { return private_sSocCode; }
            set
            {
                if (value == null) value = "";
                if (value != private_sSocCode)
                {
                    // Limit of 10, e.g. a 12-character code keeps its first 10.
                    if (value != null && value.Length > 10) value = value.Substring(0, 10);
                    private_sSocCode = value;
                    AjouteHistoriqueModification("private_sSocCode");
                }
            }
        }

        /// <summary>
        /// <para>Champ "COL_CODE"</para>
        /// </summary>
        public String sColCode
        {
            get { return private_sColCode; }
            set
            {
                if (value == null) value = "";
                if (value != private_sColCode)
                {
                    // Limit of 10, as for the company code.
                    if (value != null && value.Length > 10) value = value.Substring(0, 10);
                    private_sColCode = value;
                    AjouteHistoriqueModification("private_sColCode");
                }
            }
        }

        /// <summary>
        /// <para>Champ "PAR_VAL"</para>
        /// </summary>
        public String sVal
        {
            // sValeur reads and writes through this property, so interface writes get the null and
            // 255-character handling.
            get { return private_sVal; }
            set
            {
                if (value == null) value = "";
                if (value != private_sVal)
                {
                    // Limit of 255.
                    if (value != null && value.Length > 255) value = value.Substring(0, 255);
                    private_sVal = value;
                    AjouteHistoriqueModification("private_sVal");
                }
            }
        }

        #endregion

        //IACDEnrParametre
        public string sValeur { get => sVal; set => sVal = value; }
    }
}
