namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
    
    /// <summary>Enregistrement des types d'écriture.</summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("ECRITURE_TYPE", false, false)]
    public class BRIDATOEnrEcriture_type : BRIDATO.SQL.BRIDATOEnr
    {
        // INITIALISATIONS
        #region CONSTRUCTEURS
        /// <summary>Construction d'une nouvelle instance de la classe <c>BRIDATOEnrEcriture_type</c>.</summary>
        public BRIDATOEnrEcriture_type() { }
        #endregion

        #region METHODES OVERRIDE
        /// <summary>Retourne la sous-classe <c>BRIDATOTableEcriture_type</c> correspondante.</summary>
        /// <returns>Retourne <c>typeof(BRIDATOTableEcriture_type)</c></returns>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEcriture_type);
        }
        /// <summary>Retourne une chaîne de caractère correspondante à la valeur l'attribut <c>sId</c> de l'objet (enregistrement).</summary>
        public override string ToString()
        {
            return private_sId.ToString();
        }
        #endregion

        #region PROPRIETES
        
		/// <summary>
		/// ET_CODE is the string primary key, and it is also the code used to find linked line
		/// types.
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ET_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.DBNull, true, false)]
		private string private_sId = ""; 
		/// <summary>Obtient ou définit la valeur du slot <c>ET_CODE</c>.</summary>
		/// <remarks>La valeur associée correspond à la clé primaire.</remarks>
		public string sId 
        { 
            get 
            { 
                return private_sId; 
            } 
            set 
            { 
                if (string.IsNullOrEmpty(value)) 
                    value = ""; 
                if (value != private_sId) 
                { 
                    // Codes longer than 6 characters are cut to 6, so "ABCDEFG" is stored as
                    // "ABCDEF". Two entities whose codes differ only after the sixth character map
                    // to the same record.
                    if (!string.IsNullOrEmpty(value) && value.Length > 6) 
                        value = value.Substring(0, 6); 
                    private_sId = value; 
                    this.AjouteHistoriqueModification(nameof(private_sId)); 
                } 
            } 
        }

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ET_LIB", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.DBNull, true, false)]
		private string private_sLib = ""; 
		/// <summary>Obtient ou définit la valeur du slot <c>ET_LIB</c>.</summary>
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
                if (value != private_sLib) 
                { 
                    // Labels over 30 characters are cut to 30. As with the code, the change check
                    // runs before the cut.
                    if (!string.IsNullOrEmpty(value) && value.Length > 30) 
                        value = value.Substring(0, 30); 
                    private_sLib = value; 
                    this.AjouteHistoriqueModification(nameof(private_sLib)); 
                } 
            } 
        }

        /// <summary>
        /// The column default is "false", matching the field's initial value.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ET_MASQUE_SAISIE", false, "false", true, false)]
		private bool private_bMasqueSaisie; 
		/// <summary>Obtient ou définit la valeur du slot <c>ET_MASQUE_SAISIE</c>.</summary>
		public bool bMasqueSaisie 
        { 
            get 
            { 
                return private_bMasqueSaisie; 
            } 
            set 
            { 
                if (value != private_bMasqueSaisie) 
                { 
                    private_bMasqueSaisie = value; 
                    this.AjouteHistoriqueModification(nameof(private_bMasqueSaisie)); 
                } 
            } 
        }
        #endregion
    }
}
