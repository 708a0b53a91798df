/*
 * Maps one row of PROFILFCT_COLLAB, which assigns a functional profile to a collaborator code. The
 * profile is held as a linked BRIDATOEnrProfilfct_arbo object declared through a foreign-key
 * attribute, not as a plain code string. BRIDATOTableProfilfct_collab reads that object's sCode to
 * find the matching node in the profile tree. Setters log a field name through
 * AjouteHistoriqueModification only when the value changes.
 */
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("PROFILFCT_COLLAB", false)]
    public class BRIDATOEnrProfilfct_collab : BRIDATOEnr
    {
        #region Membres

        [BRIDATOAttributRubriqueBdd("PFC_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 1, 0)]
        private long private_idId;

        /// <summary>
        /// The link joins PROFILFCT_COLLAB.PROFILFCT_CODE to PROFILFCT_ARBO.PROFILFCT_CODE under
        /// the name profilfct_arbos, the same name that the table's profilfct_arbos property passes
        /// to getArrayTableLie.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("profilfct_arbos", "PROFILFCT_COLLAB.PROFILFCT_CODE", "PROFILFCT_ARBO.PROFILFCT_CODE", 0, 1)]
        private BRIDATOEnrProfilfct_arbo private_oProfilfct_arbo;

        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 1, 10)]
        private string private_sColCode = "";

        #endregion

        #region Constructeurs et Destructeurs

        public BRIDATOEnrProfilfct_collab()
        {
        }

        #endregion

        #region Méthodes

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableProfilfct_collab);
        }

        public override string ToString()
        {
            return "" + private_idId;
        }

        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sColCode
        {
            get { return private_sColCode; }
            set
            {
                // Null and empty become "", values over 10 characters keep their first 10, and
                // only a real change is logged.
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sColCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sColCode = value;
                    AjouteHistoriqueModification("private_sColCode");
                }
            }
        }

        /// <summary>
        /// Can be null; in that case recupereProfilsCollab finds no matching tree node and skips
        /// the row.
        /// </summary>
        public BRIDATOEnrProfilfct_arbo oProfilfct_arbo
        {
            get { return private_oProfilfct_arbo; }
            set
            {
                if (value != private_oProfilfct_arbo)
                {
                    private_oProfilfct_arbo = value;
                    AjouteHistoriqueModification("private_oProfilfct_arbo");
                }
            }
        }
        #endregion
    }
}
