using System;

using Newtonsoft.Json;

using BRIDATO.SQL;

using BRIDATO.ICompte.Gestion.Commun.C_Compta;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Record type for the TALRAVEX table. Each record is a simple typed value: a type code plus its
    /// value.
    /// </summary>
    [BRIDATOAttributTableBdd("TALRAVEX", false, false)]
    public class BRIDATOEnrTalravex : BRIDATOEnr
    {
        /// <summary>
        /// Primary key. The attribute asks for auto-incrementation when the value is null at
        /// creation; the int default is 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MI_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO_INCREMENTATION_SI_VALEUR_NULLE_A_LA_CREATION)]
        private int private_iId;
        /// <summary>
        /// MI_TYPE and MI_VALEUR use the attribute's default settings. Their fields start as "", so
        /// they never hold null.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MI_TYPE")]
        private string private_sType = "";
        [BRIDATOAttributRubriqueBdd("MI_VALEUR")]
        private string private_sValeur = "";

        /// <summary>
        /// Parameterless, as the table layer and Talravex conversion create records with new().
        /// </summary>
        public BRIDATOEnrTalravex() : base() { }
        /// <summary>
        /// Renvoie le type BRIDATOTable particulier à l'enregistrement.
        /// </summary>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableTalravex); }

        /// <summary>
        /// Type code. Deletion by string in BRIDATOTableTalravex filters on this column.
        /// </summary>
        public string sType
        {
            get { return private_sType; }
            set
            {
                // Null and "" both become "", so clearing an already empty value records no
                // change.
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sType)
                {
                    // The change test uses the untruncated value. An over-long input is logged as
                    // a change even if its first 10 characters match the stored value.
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Keeps the first 10 characters. For example, a 12-character code keeps
                        // characters 0 to 9.
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sType = value;
                    // Logged under the private field name. That string must match the field if the
                    // field is renamed.
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }
        public string sValeur
        {
            get { return private_sValeur; }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sValeur)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Keeps the first 50 characters. A longer Valeur coming from an entity is
                        // shortened silently when saved.
                        if (value.Length > 50)
                            value = value.Substring(0, 50);
                    }
                    private_sValeur = value;
                    AjouteHistoriqueModification("private_sValeur");
                }
            }
        }
        /// <summary>
        /// Retourne la clé primaire.
        /// </summary>
        public override string ToString() { return private_iId.ToString(); }
        /// <summary>
        /// Identifiant unique de l'enregistrement.
        /// </summary>
        public int iId
        {
            get { return private_iId; }
            set
            {
                // Setting the same id again is not logged.
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }
    }
}
