/*
 * Represents one row of the CATEGORIE table as an object whose four private fields are tied to
 * column names by attributes, with CAT_CODE as the only column flagged true. Each public setter
 * normalises its input, writes the field only when the value actually changes, and then passes
 * that field's name to AjouteHistoriqueModification, so assignments that change nothing leave no
 * trace. getTypeBRIDATOTable links the record to BRIDATOTableCategorie, which loads, converts,
 * saves and deletes these records.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("CATEGORIE")]
    public class BRIDATOEnrCategorie : BRIDATOEnr
    {
        #region Constructeurs

        public BRIDATOEnrCategorie() : base() { }

        #endregion

        #region Override de BRIDATOEnr

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableCategorie); }

        /// <summary>
        /// The text form is the numeric id, for example 42 gives "42".
        /// </summary>
        public override string ToString() { return private_iId.ToString(); }

        #endregion

        #region Champs

        /// <summary>
        /// Id column: BRIDATOTableCategorie reads records back by this value through
        /// SelectUnEnregistrement and deletes by it in DeleteEnregistrement(Int32).
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAT_CODE", true)]
        private Int32 private_iId;
        [BRIDATOAttributRubriqueBdd("CAT_LIB")]
        private string private_sLib = "";
        [BRIDATOAttributRubriqueBdd("CAT_RACINES")]
        private string private_sRacines = "";
        [BRIDATOAttributRubriqueBdd("PR_CODE")]
        private string private_sPrCode = "";

        #endregion

        #region Propriétés

        public Int32 iId
        {
            get { return private_iId; }
            set
            {
                // Assigning the current id again records no modification.
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        public string sLib
        {
            get { return private_sLib; }
            set
            {
                // Null and empty both become "", so assigning null over an empty label counts as
                // no change and records nothing.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sLib)
                {
                    // Labels are capped at 50 characters, so a 60-character value keeps only its
                    // first 50.
                    if (!String.IsNullOrEmpty(value) && value.Length > 50)
                    {
                        value = value.Substring(0, 50);
                    }
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        public string sRacines
        {
            get { return private_sRacines; }
            set
            {
                // Only null is normalised here; unlike sLib and sPrCode this text has no length
                // cap.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sRacines)
                {
                    private_sRacines = value;
                    AjouteHistoriqueModification("private_sRacines");
                }
            }
        }

        public string sPrCode
        {
            get { return private_sPrCode; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sPrCode)
                {
                    // Capped at 3 characters, so "ABCD" is stored as "ABC"; the table class
                    // selects and deletes categories by this value.
                    if (!String.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    private_sPrCode = value;
                    AjouteHistoriqueModification("private_sPrCode");
                }
            }
        }

        #endregion

    }
}
