/*
 * Maps one row of the LISTE_IMPORT table onto an object through the column attributes on its three
 * private fields, and exposes each field through a property. A setter touches its field, and calls
 * AjouteHistoriqueModification with that field's name, only when the new value differs from the
 * stored one. The sLib setter also turns null into an empty string and cuts text to 30 characters.
 * getTypeBRIDATOTable ties the record to BRIDATOTableListe_import, and ToString prints the
 * identifier.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Enregistrement de type [BRIDATOEnrListe_import]
    /// </summary>
    [BRIDATOAttributTableBdd("LISTE_IMPORT", false, false)]
    public class BRIDATOEnrListe_import : BRIDATOEnr
    {

        //champs prives contenants les donnees;		
        [BRIDATOAttributRubriqueBdd("LIM_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
        int private_iId = 0;

        [BRIDATOAttributRubriqueBdd("LIM_CODE_IHM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
        int private_iCodeIhm = 0;

        [BRIDATOAttributRubriqueBdd("LIM_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
        string private_sLib = "";



        public BRIDATOEnrListe_import()
            : base()
        {
        }

        /// <summary>
        ///  Recupération du type de la classe BRIDATOEnr contenant l'enregistrement.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableListe_import);
        }

        /// <summary>
        /// Renvoi la valeur de LIM_ID
        /// </summary>
        public override string ToString()
        {
            // Formats the LIM_ID integer, so a fresh record prints "0".
            return private_iId.ToString();
        }

        #region accesseur

        public int iId
        {
            set
            {
                // An equal value makes no AjouteHistoriqueModification call, so setting the same
                // id twice is recorded at most once.
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }

            get
            {
                return private_iId;
            }

        }

        public string sLib
        {
            set
            {
                // Null and empty both become "", so the comparison below never sees null, and
                // clearing an already empty label records nothing.
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLib)
                {

                    // Truncation runs after the comparison: with "ABC" stored, a 35-character
                    // value differs, is cut to its first 30 characters and then stored.
                    if (!String.IsNullOrEmpty(value))
                        if (value.Length > 30)
                            value = value.Substring(0, 30);

                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }

            get
            {
                return private_sLib;
            }

        }

        public int iCodeIhm
        {
            set
            {
                if (value != private_iCodeIhm)
                {
                    private_iCodeIhm = value;
                    AjouteHistoriqueModification("private_iCodeIhm");
                }
            }

            get
            {
                return private_iCodeIhm;
            }

        }
        #endregion
    }
}
