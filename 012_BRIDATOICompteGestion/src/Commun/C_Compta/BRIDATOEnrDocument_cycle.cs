/*
 * Defines the in-memory record for one row of the DOCUMENT_CYCLE table, with one private field per
 * column, each bound to its column by an attribute. Each public property writes through to its
 * field and calls AjouteHistoriqueModification with the field's name, but only when the new value
 * differs from the stored one. String setters turn null into "" and cut the value to the column's
 * length before storing it. getTypeBRIDATOTable links the record to its table class, and ToString
 * returns the key as text.
 */
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

    /// <summary>Enregistrement des documents liés à un cycle.</summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("DOCUMENT_CYCLE", false, false)]
    public class BRIDATOEnrDocument_cycle : BRIDATO.SQL.BRIDATOEnr
    {
        // INITIALISATIONS
        #region CONSTRUCTEURS
        /// <summary>Construction d'une nouvelle instance de la classe <c>BRIDATOEnrDocument_cycle</c>.</summary>
        public BRIDATOEnrDocument_cycle() { }
        #endregion

        #region METHODES OVERRIDE

        /// <summary>Retourne la sous-classe <c>BRIDATOTableDocument_cycle</c> correspondante.</summary>
        /// <returns>Retourne <c>typeof(BRIDATOTableDocument_cycle)</c></returns>
        public override System.Type getTypeBRIDATOTable()
        {
            // Gives the matching table class, so code that holds only a record can reach the class
            // that loads and saves it.
            return typeof(BRIDATOTableDocument_cycle);
        }
        /// <summary>Retourne une chaîne de caractère correspondante à la valeur l'attribut <c>iId</c> de l'objet (enregistrement).</summary>
        public override string ToString()
        {
            // Returns the key as plain digits, for example iId 42 gives "42", so two records with
            // the same key print the same.
            return private_iId.ToString();
        }
        #endregion

        #region PROPRIETES

		/// <summary>
		/// The attribute binds this field to DOC_CODE, and its summary remark marks this column as
		/// the primary key. The history entry uses the field name "private_iId", not the column
		/// name.
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOC_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.DBNull, true, false)]
		private int private_iId; 
		/// <summary>Obtient ou définit la valeur du slot <c>DOC_CODE</c>.</summary>
		/// <remarks>La valeur associée correspond à la clé primaire.</remarks>
		public int iId 
        { 
            get 
            { 
                return private_iId; 
            } 
            set 
            { 
                // Assigning the value already stored does nothing, so no history entry is added
                // and the record's recorded changes list only real ones.
                if (value != private_iId) 
                { 
                    private_iId = value; 
                    // nameof records the C# field name; renaming the field changes the name that
                    // reaches the history.
                    this.AjouteHistoriqueModification(nameof(private_iId)); 
                } 
            } 
        }

        /// <summary>
        /// Same pattern as iId, plus string handling: null becomes "", and values longer than 255
        /// characters are cut.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOC_CHEMIN", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.DBNull, true, false)]
		private string private_sChemin = ""; 
		/// <summary>Obtient ou définit la valeur du slot <c>DOC_CHEMIN</c>.</summary>
		public string sChemin 
        { 
            get 
            { 
                return private_sChemin; 
            } 
            set 
            { 
                // Null and "" are treated alike, so the field never holds null. Setting null on a
                // field that already holds "" records nothing.
                if (string.IsNullOrEmpty(value)) 
                    value = ""; 
                if (value != private_sChemin) 
                { 
                    // The value is cut to 255 characters only after the comparison above. For
                    // example, a 300-character value is stored as its first 255 characters, and
                    // the comparison is made against the full 300 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 255) 
                        value = value.Substring(0, 255); 
                    private_sChemin = value; 
                    // History is added once per effective change, after the field holds the cut
                    // value.
                    this.AjouteHistoriqueModification(nameof(private_sChemin)); 
                } 
            } 
        }

        /// <summary>
        /// DOC_NOM follows the same rules as DOC_CHEMIN: null becomes "", with a 255-character
        /// limit.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOC_NOM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.DBNull, true, false)]
		private string private_sNom = ""; 
		/// <summary>Obtient ou définit la valeur du slot <c>DOC_NOM</c>.</summary>
		public string sNom 
        { 
            get 
            { 
                return private_sNom; 
            } 
            set 
            { 
                if (string.IsNullOrEmpty(value)) 
                    value = ""; 
                if (value != private_sNom) 
                { 
                    if (!string.IsNullOrEmpty(value) && value.Length > 255) 
                        value = value.Substring(0, 255); 
                    private_sNom = value; 
                    this.AjouteHistoriqueModification(nameof(private_sNom)); 
                } 
            } 
        }

        /// <summary>
        /// The attribute carries "true" for this column, while the C# field itself starts as false
        /// on a new instance until something assigns it.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOC_COPIE", false, "true", true, false)]
		private bool private_bCopie; 
		/// <summary>Obtient ou définit la valeur du slot <c>DOC_COPIE</c>.</summary>
		public bool bCopie 
        { 
            get 
            { 
                return private_bCopie; 
            } 
            set 
            { 
                if (value != private_bCopie) 
                { 
                    private_bCopie = value; 
                    this.AjouteHistoriqueModification(nameof(private_bCopie)); 
                } 
            } 
        }

        /// <summary>
        /// CYC_CODE holds at most one character. The attribute carries a single space, while the
        /// field starts as "".
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CYC_CODE", false, " ", true, false)]
		private string private_sCycCode = ""; 
		/// <summary>Obtient ou définit la valeur du slot <c>CYC_CODE</c>.</summary>
		public string sCycCode 
        { 
            get 
            { 
                return private_sCycCode; 
            } 
            set 
            { 
                if (string.IsNullOrEmpty(value)) 
                    value = ""; 
                if (value != private_sCycCode) 
                { 
                    // Only the first character is kept, so "AB" is stored as "A". Because the
                    // comparison runs first, setting "AB" when "A" is stored still records a
                    // modification.
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) 
                        value = value.Substring(0, 1);
                    private_sCycCode = value; 
                    this.AjouteHistoriqueModification(nameof(private_sCycCode)); 
                } 
            } 
        }

        /// <summary>
        /// The attribute carries "-1", while the C# field starts at 0 on a new instance.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DAA_ID", false, "-1", true, false)]
		private int private_iDaaId; 
		/// <summary>Obtient ou définit la valeur du slot <c>DAA_ID</c>.</summary>
		public int iDaaId 
        { 
            get 
            { 
                return private_iDaaId; 
            } 
            set 
            { 
                if (value != private_iDaaId) 
                { 
                    private_iDaaId = value; 
                    this.AjouteHistoriqueModification(nameof(private_iDaaId)); 
                } 
            } 
        }

        /// <summary>
        /// Boolean column with "false" in its attribute. It follows the same change-only history
        /// rule as the other booleans.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOC_MODELE_GED", false, "false", true, false)]
		private bool private_bModeleGed; 
		/// <summary>Obtient ou définit la valeur du slot <c>DOC_MODELE_GED</c>.</summary>
		public bool bModeleGed 
        { 
            get 
            { 
                return private_bModeleGed; 
            } 
            set 
            { 
                if (value != private_bModeleGed) 
                { 
                    private_bModeleGed = value; 
                    this.AjouteHistoriqueModification(nameof(private_bModeleGed)); 
                } 
            } 
        }

        /// <summary>
        /// Same string rules as DOC_CHEMIN: null becomes "", and the value is cut to 255
        /// characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ARBOGED_CH", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.DBNull, true, false)]
		private string private_sArbogedCh = ""; 
		/// <summary>Obtient ou définit la valeur du slot <c>ARBOGED_CH</c>.</summary>
		public string sArbogedCh 
        { 
            get 
            { 
                return private_sArbogedCh; 
            } 
            set 
            { 
                if (string.IsNullOrEmpty(value)) 
                    value = ""; 
                if (value != private_sArbogedCh) 
                { 
                    if (!string.IsNullOrEmpty(value) && value.Length > 255) 
                        value = value.Substring(0, 255); 
                    private_sArbogedCh = value; 
                    this.AjouteHistoriqueModification(nameof(private_sArbogedCh)); 
                } 
            } 
        }

        /// <summary>
        /// Like DAA_ID, the attribute carries "-1" and the field starts at 0.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ARBOGED_ID", false, "-1", true, false)]
		private int private_iArbogedId; 
		/// <summary>Obtient ou définit la valeur du slot <c>ARBOGED_ID</c>.</summary>
		public int iArbogedId 
        { 
            get 
            { 
                return private_iArbogedId; 
            } 
            set 
            { 
                if (value != private_iArbogedId) 
                { 
                    private_iArbogedId = value; 
                    this.AjouteHistoriqueModification(nameof(private_iArbogedId)); 
                } 
            } 
        }

        /// <summary>
        /// Boolean column, written through the same compare-then-record setter.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOC_INCLUS_DA", false, "false", true, false)]
		private bool private_bInclusDa; 
		/// <summary>Obtient ou définit la valeur du slot <c>DOC_INCLUS_DA</c>.</summary>
		public bool bInclusDa 
        { 
            get 
            { 
                return private_bInclusDa; 
            } 
            set 
            { 
                if (value != private_bInclusDa) 
                { 
                    private_bInclusDa = value; 
                    this.AjouteHistoriqueModification(nameof(private_bInclusDa)); 
                } 
            } 
        }

        /// <summary>
        /// The last column of the record. It follows the same rule: no history entry when the value
        /// is unchanged.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOC_FIC_GED", false, "false", true, false)]
        private bool private_bFicGed;
        /// <summary>Obtient ou définit la valeur du slot <c>DOC_FIC_GED</c>.</summary>
        public bool bFicGed
        {
            get
            {
                return private_bFicGed;
            }
            set
            {
                if (value != private_bFicGed)
                {
                    private_bFicGed = value;
                    // The field name "private_bFicGed" is what reaches the history.
                    this.AjouteHistoriqueModification(nameof(private_bFicGed));
                }
            }
        }
        #endregion
    }
}
