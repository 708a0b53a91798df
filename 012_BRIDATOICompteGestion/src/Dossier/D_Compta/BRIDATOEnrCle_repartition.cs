/*
 * Maps a CLE_REPARTITION row to an in-memory record holding a code, a label and a boolean flag.
 * Each value lives in a private backing field whose BRIDATOAttributRubriqueBdd attribute binds it
 * to a column. Each public setter first normalizes the value. It then assigns it only when it
 * differs from the stored one, and passes the backing field's name to
 * AjouteHistoriqueModification, so assigning an equal value records nothing.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [SQL.BRIDATOAttributTableBdd("CLE_REPARTITION", false, false)]
    public class BRIDATOEnrCle_repartition : SQL.BRIDATOEnr
    {
        #region Initialisation

		public BRIDATOEnrCle_repartition() : base() { }
		/// <summary>
		/// Returns BRIDATOTableCle_repartition, the table class that converts, saves and deletes
		/// these records.
		/// </summary>
		public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTableCle_repartition); }

		/// <summary>
		/// The code doubles as the text form; it is never null because the sId setter stores "" in
		/// place of null.
		/// </summary>
		public override string ToString() { return private_sId.ToString(); }

        #endregion
        
        
        #region Rubriques

        /// <summary>
        /// The attribute's final argument, 16, is the same limit the setter enforces by truncation.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("CR_CODE", true, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 16)]
        private string private_sId = "";
        public string sId
        {
            get
            {
                return private_sId;
            }
            set
            {
                // Null and empty are treated alike, so the key field only ever holds a string,
                // possibly "".
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sId)
                {
                    // Longer codes are cut rather than rejected: a 20-character value keeps its
                    // first 16 characters.
                    if(!string.IsNullOrEmpty(value) && value.Length > 16)
                        value = value.Substring(0, 16);
                    
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                };
            }
        }

        [SQL.BRIDATOAttributRubriqueBdd("CR_LIB", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 64)]
        private string private_sLib = "";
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
                    // Labels over 64 characters are cut to their first 64, matching the
                    // attribute's last argument.
                    if(!string.IsNullOrEmpty(value) && value.Length > 64)
                        value = value.Substring(0, 64);
                    
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                };
            }
        }

        [SQL.BRIDATOAttributRubriqueBdd("CR_AUTO", false, "false", true, false, 1, 0)]
        private bool private_bAuto = false;
        public bool bAuto
        {
            get
            {
                return private_bAuto;
            }
            set
            {
                if (value != private_bAuto)
                {
                    private_bAuto = value;
                    AjouteHistoriqueModification("private_bAuto");
                };
            }
        }

        #endregion
    }
}
