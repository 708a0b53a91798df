/*
 * Represents one row of the CONTROLE_BAL_CD table: a text id, a formula, a label and a blocked
 * flag, each bound to a column by an attribute, with CB_CODE as the only column flagged true. The
 * string setters turn null into "", and every setter skips assignments that change nothing.
 * Otherwise it stores the value and passes the field's name to AjouteHistoriqueModification. The
 * record names BRIDATOTableControle_bal_cd as its table class and uses its id as its text form.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("CONTROLE_BAL_CD")]
    public class BRIDATOEnrControle_bal_cd : BRIDATOEnr
    {
        #region Constructeurs

        public BRIDATOEnrControle_bal_cd() : base() { }

        #endregion

        #region Override de BRIDATOEnr

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableControle_bal_cd); }

        public override string ToString() { return private_sId.ToString(); }

        #endregion

        #region Champs

        /// <summary>
        /// The column attribute declares a default of "false"; as a bool field the flag also starts
        /// false in memory.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CB_BLOQUE", defaut: "false")]
        private bool private_bBloque;
        /// <summary>
        /// Id column, matched by BRIDATOTableControle_bal_cd when it reads back or deletes a record
        /// by id. It starts as "" and its setter never stores null.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CB_CODE", true)]
        private string private_sId = "";
        [BRIDATOAttributRubriqueBdd("CB_FORMULE")]
        private string private_sFormule = "";
        [BRIDATOAttributRubriqueBdd("CB_LIBELLE")]
        private string private_sLibelle = "";

        #endregion

        #region Propriétés

        public string sId
        {
            get { return private_sId; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sId)
                {
                    // Ids are capped at 32 characters: a 40-character id keeps its first 32, and
                    // the shortened value is the one stored.
                    if (!String.IsNullOrEmpty(value) && value.Length > 32)
                    {
                        value = value.Substring(0, 32);
                    }
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }

        public string sFormule
        {
            get { return private_sFormule; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // Formula text has no length cap; null is stored as "".
                if (value != private_sFormule)
                {
                    private_sFormule = value;
                    AjouteHistoriqueModification("private_sFormule");
                }
            }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The label has no length cap either; only a different value marks the field as
                // modified.
                if (value != private_sLibelle)
                {
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

        public bool bBloque
        {
            get { return private_bBloque; }
            set
            {
                // Only an actual flip of the flag records a modification.
                if (value != private_bBloque)
                {
                    private_bBloque = value;
                    AjouteHistoriqueModification("private_bBloque");
                }
            }
        }

        #endregion

    }
}
