/*
 * Holds one row of the INTERFACE table as a record that the BRIDATO SQL layer maps column by
 * column through the attributes on its private fields, with INT_CODE flagged in the key position.
 * Each public property wraps one field and writes it only when the new value differs. It then
 * passes that field's name to AjouteHistoriqueModification so the base record knows which columns
 * changed. String setters first turn null or empty input into an empty string, then cut it to the
 * length the field's attribute ends with, so stored text stays within that size. ToString returns
 * the key text, and getTypeBRIDATOTable links the record to BRIDATOTableInterface, which copies it
 * to and from the Interface entity.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// BRIDATOEnr Représentant une ligne en table de la table "INTERFACE"
    /// </summary>
    [BRIDATOAttributTableBdd("INTERFACE", false, false)]
	public class BRIDATOEnrInterface : BRIDATOEnr
	{
		#region Variables locales
        /// <summary>
        /// Key column: ToString returns this value, and
        /// BRIDATOTableInterface.DeleteEnregistrement(String) filters on it through the sId
        /// property name; the setter caps it at 32 characters, the last attribute argument.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_CODE", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 32)]
        String private_sId = "";
        [BRIDATOAttributRubriqueBdd("INT_LIB", false, "Interface", true, false, 1, 128)]
        String private_sLib = "";
        /// <summary>
        /// The four INT_CPT_* fields share the same 13-character cap, taken from the last attribute
        /// argument and applied by each setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_CPT_C_DEB", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
        String private_sCptCDeb = "";
        [BRIDATOAttributRubriqueBdd("INT_CPT_C_FIN", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
        String private_sCptCFin = "";
        [BRIDATOAttributRubriqueBdd("INT_CPT_F_DEB", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
        String private_sCptFDeb = "";
        [BRIDATOAttributRubriqueBdd("INT_CPT_F_FIN", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
        String private_sCptFFin = "";
        /// <summary>
        /// For every Boolean and Int32 field the last attribute argument is 0 and the setter does
        /// no trimming; their initial values match the text given as third attribute argument
        /// ("false" or "0").
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_RADICAL", false, "false", true, false, 1, 0)]
        Boolean private_bRadical = false;
        /// <summary>
        /// Single-character column: whatever is assigned, at most one character is kept.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_TYPE_SEP", false, "X", true, false, 1, 1)]
        String private_sTypeSep = "";
        [BRIDATOAttributRubriqueBdd("INT_FORMAT_WIN", false, "false", true, false, 1, 0)]
        Boolean private_bFormatWin = false;
        [BRIDATOAttributRubriqueBdd("INT_RAZ_FICHIERS", false, "false", true, false, 1, 0)]
        Boolean private_bRazFichiers = false;
        [BRIDATOAttributRubriqueBdd("INT_CENT", false, "false", true, false, 1, 0)]
        Boolean private_bCent = false;
        [BRIDATOAttributRubriqueBdd("IB_CODE", false, "0", true, false, 1, 0)]
        Int32 private_iIbCode = 0;
        [BRIDATOAttributRubriqueBdd("IE_CODE", false, "0", true, false, 1, 0)]
        Int32 private_iIeCode = 0;
        [BRIDATOAttributRubriqueBdd("INT_SUPPR_ZERO", false, "false", true, false, 1, 0)]
        Boolean private_bSupprZero = false;
        /// <summary>
        /// The only string field whose attribute ends in 0; its setter normalizes null but applies
        /// no length cut.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_COMMENTAIRE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        String private_sCommentaire = "";
		#endregion

		#region Constructeurs
        /// <summary>
        /// Constructeur spécifique : Enregistrement de la table INTERFACE
        /// </summary>
        public BRIDATOEnrInterface()
        {}

        #region Fonctions spécifiques
        /// <summary>
        /// Retourne l'info du type de l'BRIDATOTable associé à l'enregistrement
        /// This is BRIDATOEnrDossier => BRIDATOTableDossier
        /// </summary>
        /// <returns>Type de la Table associée à l'enregistrement</returns>
        public override Type getTypeBRIDATOTable()
        { return typeof(BRIDATOTableInterface); }

		/// <summary>
        /// Permet d'afficher une représentation de l'enregistrement
        /// </summary>
        /// <returns>Retourne un string de la classe</returns>
        public override string ToString()
        { return private_sId.ToString(); }
        #endregion
		#endregion

		#region Interface entité BRIDATOEnrInterface
        /// <summary>
        /// Accès en lecture-écriture de SId
        /// </summary>
        public String sId
        {
            get { return private_sId; }
            set
            { 
                // Null and empty both become "", so the getter never returns null, and assigning
                // null to a field that is already empty records no change.
                if (value == null || string.IsNullOrEmpty(value)) value = "";
                // Equality is tested before truncation: assigning a 40-character string whose
                // first 32 characters already equal the stored id passes this test, stores the
                // same 32 characters again and logs the field once more.
                if (value != private_sId)
                {
                    if (value != null && value.Length > 32) { value = value.Substring(0, 32); } 
                    private_sId = value;
                    // The private field name, not the property name, is what goes to the change
                    // history; renaming the field means updating this literal too, since nothing
                    // ties the two together.
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de SLib
        /// </summary>
        public String sLib
        {
            get { return private_sLib; }
            set
            { 
                if (value == null || string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLib)
                {
                    // Example: a 130-character label keeps characters 0 through 127 and drops the
                    // last two.
                    if (value != null && value.Length > 128) { value = value.Substring(0, 128); } 
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de SCptCDeb
        /// </summary>
        public String sCptCDeb
        {
            get { return private_sCptCDeb; }
            set
            { 
                if (value == null || string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptCDeb)
                {
                    // The test is strictly greater than 13, so a value of exactly 13 characters is
                    // kept whole and a 14-character one loses its last character.
                    if (value != null && value.Length > 13) { value = value.Substring(0, 13); } 
                    private_sCptCDeb = value;
                    AjouteHistoriqueModification("private_sCptCDeb");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de SCptCFin
        /// </summary>
        public String sCptCFin
        {
            get { return private_sCptCFin; }
            set
            { 
                if (value == null || string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptCFin)
                {
                    // Same rule as the start bound above; the end bound is capped independently,
                    // so the two may be truncated differently.
                    if (value != null && value.Length > 13) { value = value.Substring(0, 13); } 
                    private_sCptCFin = value;
                    AjouteHistoriqueModification("private_sCptCFin");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de SCptFDeb
        /// </summary>
        public String sCptFDeb
        {
            get { return private_sCptFDeb; }
            set
            { 
                if (value == null || string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptFDeb)
                {
                    // Same 13-character cap and null-to-empty rule as the C bounds.
                    if (value != null && value.Length > 13) { value = value.Substring(0, 13); } 
                    private_sCptFDeb = value;
                    AjouteHistoriqueModification("private_sCptFDeb");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de SCptFFin
        /// </summary>
        public String sCptFFin
        {
            get { return private_sCptFFin; }
            set
            { 
                if (value == null || string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCptFFin)
                {
                    if (value != null && value.Length > 13) { value = value.Substring(0, 13); } 
                    private_sCptFFin = value;
                    AjouteHistoriqueModification("private_sCptFFin");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de BRadical
        /// </summary>
        public Boolean bRadical
        {
            get { return private_bRadical; }
            set
            {
                // Value types compare directly, so reassigning the current flag leaves the history
                // untouched.
                if (value != private_bRadical)
                {
                    private_bRadical = value;
                    AjouteHistoriqueModification("private_bRadical");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de STypeSep
        /// </summary>
        public String sTypeSep
        {
            get { return private_sTypeSep; }
            set
            { 
                if (value == null || string.IsNullOrEmpty(value)) value = "";
                if (value != private_sTypeSep)
                {
                    // Example: assigning "AB" stores "A"; assigning "" stores "" rather than any
                    // attribute default.
                    if (value != null && value.Length > 1) { value = value.Substring(0, 1); } 
                    private_sTypeSep = value;
                    AjouteHistoriqueModification("private_sTypeSep");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de BFormatWin
        /// </summary>
        public Boolean bFormatWin
        {
            get { return private_bFormatWin; }
            set
            {
                if (value != private_bFormatWin)
                {
                    // Only a real change from false to true or back reaches the history call.
                    private_bFormatWin = value;
                    AjouteHistoriqueModification("private_bFormatWin");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de BRazFichiers
        /// </summary>
        public Boolean bRazFichiers
        {
            get { return private_bRazFichiers; }
            set
            {
                if (value != private_bRazFichiers)
                {
                    private_bRazFichiers = value;
                    AjouteHistoriqueModification("private_bRazFichiers");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de BCent
        /// </summary>
        public Boolean bCent
        {
            get { return private_bCent; }
            set
            {
                if (value != private_bCent)
                {
                    private_bCent = value;
                    AjouteHistoriqueModification("private_bCent");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de IIbCode
        /// </summary>
        public Int32 iIbCode
        {
            get { return private_iIbCode; }
            set
            {
                // Zero is the field's initial value, so setting 0 on a fresh record adds no
                // history entry.
                if (value != private_iIbCode)
                {
                    private_iIbCode = value;
                    AjouteHistoriqueModification("private_iIbCode");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de IIeCode
        /// </summary>
        public Int32 iIeCode
        {
            get { return private_iIeCode; }
            set
            {
                // Any Int32 is accepted; there is no range check here.
                if (value != private_iIeCode)
                {
                    private_iIeCode = value;
                    AjouteHistoriqueModification("private_iIeCode");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de BSupprZero
        /// </summary>
        public Boolean bSupprZero
        {
            get { return private_bSupprZero; }
            set
            {
                if (value != private_bSupprZero)
                {
                    // Same change-only rule as the other flags.
                    private_bSupprZero = value;
                    AjouteHistoriqueModification("private_bSupprZero");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de SCommentaire
        /// </summary>
        public String sCommentaire
        {
            get { return private_sCommentaire; }
            set
            { 
                // After this line the comment text is never null.
                if (value == null || string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCommentaire)
                {
                    // No Substring here, so text of any length is stored as given.
                    private_sCommentaire = value;
                    AjouteHistoriqueModification("private_sCommentaire");
                }
            }
        }
		#endregion
	}
}
