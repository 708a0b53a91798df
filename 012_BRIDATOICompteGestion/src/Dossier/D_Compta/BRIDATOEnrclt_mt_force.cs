/*
 * Maps a CLT_MT_FORCE row to a record with a 13-character key, a double amount, two integers and a
 * one-character code. Each column is bound through the attribute on its private backing field.
 * Every setter compares the incoming value with the stored one and changes nothing when they are
 * equal. Otherwise it assigns the value and passes the backing field's name to
 * AjouteHistoriqueModification. The string setters also turn null into "" and truncate to the
 * column length before storing.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [SQL.BRIDATOAttributTableBdd("CLT_MT_FORCE", false, false)]
    public class BRIDATOEnrClt_mt_force : SQL.BRIDATOEnr
    {
        #region Initialisation

		public BRIDATOEnrClt_mt_force() : base() { }
		/// <summary>
		/// Links the record to BRIDATOTableClt_mt_force, which also removes the matching
		/// BRIDATOTableClt_mt_force_echeance rows when these records are deleted.
		/// </summary>
		public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTableClt_mt_force); }

		/// <summary>
		/// Uses the key as text; it cannot be null since the setter replaces null by "".
		/// </summary>
		public override string ToString() { return private_sId.ToString(); }

        #endregion
        
        
        #region Rubriques

        /// <summary>
        /// The last attribute argument, 13, equals the truncation length applied in the setter.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("CMF_CPT", true, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sId = "";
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
                    // A 15-character key such as "ABCDEFGHIJKLMNO" is stored as "ABCDEFGHIJKLM"
                    // without any error.
                    if(!string.IsNullOrEmpty(value) && value.Length > 13)
                        value = value.Substring(0, 13);
                    
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                };
            }
        }

        [SQL.BRIDATOAttributRubriqueBdd("CMF_MONTANT", false, "0", true, false, 1, 0)]
        private double private_rMontant = 0;
        public double rMontant
        {
            get
            {
                return private_rMontant;
            }
            set
            {
                // Plain double inequality: since NaN != NaN is true, assigning double.NaN passes
                // this test every time and calls AjouteHistoriqueModification again.
                if (value != private_rMontant)
                {
                    private_rMontant = value;
                    AjouteHistoriqueModification("private_rMontant");
                };
            }
        }

        [SQL.BRIDATOAttributRubriqueBdd("CMF_BQE_DOS", false, "0", true, false, 1, 0)]
        private int private_iBqeDos = 0;
        public int iBqeDos
        {
            get
            {
                return private_iBqeDos;
            }
            set
            {
                if (value != private_iBqeDos)
                {
                    private_iBqeDos = value;
                    AjouteHistoriqueModification("private_iBqeDos");
                };
            }
        }

        [SQL.BRIDATOAttributRubriqueBdd("CMF_BQE_TIER", false, "0", true, false, 1, 0)]
        private int private_iBqeTier = 0;
        public int iBqeTier
        {
            get
            {
                return private_iBqeTier;
            }
            set
            {
                if (value != private_iBqeTier)
                {
                    private_iBqeTier = value;
                    AjouteHistoriqueModification("private_iBqeTier");
                };
            }
        }

        /// <summary>
        /// The attribute carries "R" while the field starts as "", so a record built in memory
        /// holds "" until sRegl is assigned.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("CMF_REGL", false, "R", true, false, 1, 1)]
        private string private_sRegl = "";
        public string sRegl
        {
            get
            {
                return private_sRegl;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sRegl)
                {
                    // Only the first character is kept, e.g. "RX" becomes "R"; null or empty stays
                    // "".
                    if(!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    
                    private_sRegl = value;
                    AjouteHistoriqueModification("private_sRegl");
                };
            }
        }

        #endregion
    }
}
