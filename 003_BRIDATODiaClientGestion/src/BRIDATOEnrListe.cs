/*
 * Represents one row of the LISTE table as a record class. Attributes on the private fields map
 * each one to a column. Public properties write to those fields only when the value changes. On
 * each change, the setter calls AjouteHistoriqueModification with the private field's name. String
 * setters turn null into "" and truncate to a fixed length. getTypeBRIDATOTable ties the record to
 * BRIDATOTableListe, which fills the champs array with criteria rows read from a second table.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Maps this class to the LISTE table; the second argument is false here as on the other record
    /// classes.
    /// </summary>
    [BRIDATOAttributTableBdd("LISTE", false)]
    public class BRIDATOEnrListe : BRIDATOEnr
    {

        /// <summary>
        /// Filled only when the list is read through BRIDATOTableListe. It stays null on a record
        /// built here.
        /// </summary>
        public BRIDATOEnrListe_crit[] champs;

        /// <summary>
        /// This is the only field in the class whose second attribute argument is true.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LST_ID", true,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private Int64 private_idId;
        /// <summary>
        /// The last attribute argument, 100, is the same length the sNom setter truncates to; keep
        /// the two in step if the column size changes.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LST_NOM", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 100)]
        private String private_sNom = "";

        /// <summary>
        /// Length 100, matched by the truncation in the sEtat setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LST_ETAT", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1,
            100)]
        private String private_sEtat = "";
        /// <summary>
        /// Length 10, matched by the truncation in the sColCode setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1,
            10)]
        private String private_sColCode = "";

        [BRIDATOAttributRubriqueBdd("LST_I_TYPE", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1,
            0)]
        private Int32 private_iType;


        [BRIDATOAttributRubriqueBdd("LST_I_COMPOSANT", false,
            BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1,
            0)]
        private Int32 private_iComposant;


        /// <summary>
        /// Unlike the other fields, this one has the default "false" and a fifth argument of 12
        /// instead of 1.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LST_B_DEFAUT", false,
                    "false", true, false, 12, 0)]
        private bool private_bDefaut;


        /// <summary>
        /// héritage de BRIDATOEnr
        /// </summary>
        public BRIDATOEnrListe()
                : base()
        {
        }

        /// <summary>
        /// Revoie le type de la bdd BRIDATO
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            // Lets generic code find the table class that reads and writes this record.
            return typeof(BRIDATOTableListe);
        }

        /// <summary>
        /// affiche l'objet 
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Shows only the id, e.g. a record with LST_ID 42 prints "42"; an unsaved record
            // prints "0", the Int64 default.
            return private_idId.ToString();
        }

        #region Getseteur

        /// <summary>
        /// <para>Champ "LST_ID"</para>
        /// </summary>
        public Int64 idId
        {
            get { return private_idId; }
            set
            {
                // Equal assignments are ignored, so rewriting the same id adds no history entry.
                if (value != private_idId)
                {
                    private_idId = value;
                    // The history key is the private field name, not the column name; renaming the
                    // field means changing this string too.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// <para>Champ "LST_NOM"</para>
        /// </summary>
        public String sNom
        {
            get { return private_sNom; }
            set
            {
                // Null is normalized before the comparison, so assigning null to an empty name
                // records nothing.
                if (value == null) value = "";
                if (value != private_sNom)
                {
                    // Truncation happens after the comparison. A 150-character value whose first
                    // 100 characters equal the stored name still gets stored and records a
                    // modification.
                    if (value != null && value.Length > 100) value = value.Substring(0, 100);
                    private_sNom = value;
                    AjouteHistoriqueModification("private_sNom");
                }
            }
        }

        /// <summary>
        /// <para>Champ "LST_ETAT"</para>
        /// </summary>
        public String sEtat
        {
            get { return private_sEtat; }
            set
            {
                if (value == null) value = "";
                if (value != private_sEtat)
                {
                    // Same 100-character limit as sNom.
                    if (value != null && value.Length > 100) value = value.Substring(0, 100);
                    private_sEtat = value;
                    AjouteHistoriqueModification("private_sEtat");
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
                    // Limit of 10, e.g. "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                    if (value != null && value.Length > 10) value = value.Substring(0, 10);
                    private_sColCode = value;
                    AjouteHistoriqueModification("private_sColCode");
                }
            }
        }

        /// <summary>
        /// <para>Champ "LST_I_TYPE"</para>
        /// </summary>
        public Int32 iType
        {
            get { return private_iType; }
            set
            {
                // Plain Int32 comparison; only real changes are logged.
                if (value != private_iType)
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }

        /// <summary>
        /// <para>Champ "LST_I_COMPOSANT"</para>
        /// </summary>
        public Int32 iComposant
        {
            get { return private_iComposant; }
            set
            {
                // Same change-only pattern as iType.
                if (value != private_iComposant)
                {
                    private_iComposant = value;
                    AjouteHistoriqueModification("private_iComposant");
                }
            }
        }


        /// <summary>
        /// Boolean flag with the same change-only history logging as the other properties.
        /// </summary>
        public bool bDefaut
        {
            get { return private_bDefaut; }
            set
            {
                if (value != private_bDefaut)
                {
                    private_bDefaut = value;
                    AjouteHistoriqueModification("private_bDefaut");
                }
            }
        }

        #endregion
    }
}
