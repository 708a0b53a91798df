/*
 * Represents one row of the LETTRE table as an object: each private field is bound to a column by
 * its attribute, and each public property guards writes to its field. A setter turns null into "",
 * ignores a value equal to the stored one, cuts text to the column length, then stores it and
 * passes the field's name to AjouteHistoriqueModification. BRIDATOTableLettre copies Lettre
 * entities onto these properties one by one, so every write from an entity goes through these
 * checks.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Enregistrement d'une Lettre
    /// </summary>
	[BRIDATO.SQL.BRIDATOAttributTableBdd("LETTRE", false, false)]
    public  class BRIDATOEnrLettre : BRIDATO.SQL.BRIDATOEnr
    {
        #region Constructeurs

        public BRIDATOEnrLettre()
            : base()
        {
        }

        /// <summary>
        /// Names the table class that handles this record. BRIDATOTableLettre returns this record
        /// type from getTypeEnregistrement, so the two must be kept in step.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLettre);
        }

        #endregion

        #region declaration des propriétés d'accés

        /// <summary>
        /// Retourne la clé primaire sous forme de string
        /// </summary>
        public override string ToString()
        {
            // The text is iId alone, so an iId of 42 gives "42"; the other columns play no part.
            return string.Format("{0}",  iId.ToString());
        }

        

        #endregion

        #region PRIVATE

        /// <summary>
        /// iId
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LET_CODE", true, "0", true, false, 1)]
        int private_iId = 0;

        /// <summary>
        /// sTxtHaut
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LET_TXT_HAUT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1)]
        string private_sTxtHaut = "";

        /// <summary>
        /// sTxtBas
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LET_TXT_BAS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1)]
        string private_sTxtBas = "";

        /// <summary>
        /// sLib
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LET_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 30)]
        string private_sLib = "";

        /// <summary>
        /// sTxtMail
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LET_TXT_MAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1)]
        string private_sTxtMail = "";

        #endregion

        #region Propriétés d'accés internes

        public int iId
        {
            get
            {
                return private_iId;
            }
            set
            {
                // Only a real change is stored and recorded: setting 7 when iId already holds 7
                // does nothing.
                if (value != private_iId)
                {
                    private_iId = value;
                    // The argument is the private field's name, not the property's, so it has to
                    // follow any renaming of the field.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        public string sTxtHaut
        {
            get
            {
                return private_sTxtHaut;
            }
            set
            {
                // Null and empty both end up as "", the same value the field starts with.
                if (string.IsNullOrEmpty(value))
                    value = "";

                // The comparison uses the value after null has become "", so setting null over ""
                // records nothing.
                if (value != private_sTxtHaut)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2147483646)
                        value = value.Substring(0, 2147483646);

                    private_sTxtHaut = value;
                    AjouteHistoriqueModification("private_sTxtHaut");
                }
            }
        }

        public string sTxtBas
        {
            get
            {
                return private_sTxtBas;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sTxtBas)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2147483646)
                        value = value.Substring(0, 2147483646);

                    private_sTxtBas = value;
                    AjouteHistoriqueModification("private_sTxtBas");
                }
            }
        }

        public string sLib
        {
            get
            {
                return private_sLib;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                // The check against the stored value comes before the cut. A long label whose
                // first 30 characters equal the stored one still passes it, is cut back to the
                // same text and is recorded as a change.
                if (value != private_sLib)
                {
                    // Keeps at most 30 characters, the same number as the last argument of the
                    // LET_LIB attribute. A 35-character label is stored as its first 30.
                    if (!string.IsNullOrEmpty(value) && value.Length > 30)
                        value = value.Substring(0, 30);

                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        public string sTxtMail
        {
            get
            {
                return private_sTxtMail;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sTxtMail)
                {
                    // The mail text is capped at 2147483646 characters, like the top and bottom
                    // texts.
                    if (!string.IsNullOrEmpty(value) && value.Length > 2147483646)
                        value = value.Substring(0, 2147483646);

                    private_sTxtMail = value;
                    AjouteHistoriqueModification("private_sTxtMail");
                }
            }
        }

        #endregion
    }


    
}
