/*
 * Maps one row of the PROFILACC_COLLAB table to an object, linking a collaborator code to an
 * access-profile code. Each private field carries the column name it is read from and written to.
 * BRIDATOTableProfilacc_collab selects these records by collaborator code and reads sProfilaccCode
 * from each of them. The public properties wrap the fields, and each setter reports the field name
 * to AjouteHistoriqueModification only when the stored value actually changes.
 */
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("PROFILACC_COLLAB", false)]
    public class BRIDATOEnrProfilacc_collab : BRIDATOEnr
    {
        #region Membres

        [BRIDATOAttributRubriqueBdd("PACCCOLLAB_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 1, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 1, 10)]
        private string private_sColCode = "";

        [BRIDATOAttributRubriqueBdd("PROFILACC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 1, 10)]
        private string private_sProfilaccCode = "";

        #endregion

        #region Constructeurs et Destructeurs

        public BRIDATOEnrProfilacc_collab()
        {
        }

        #endregion

        #region Méthodes

        public override System.Type getTypeBRIDATOTable()
        {
            // Pairs the record with its table class;
            // BRIDATOTableProfilacc_collab.getTypeEnregistrement points back to this record type.
            return typeof(BRIDATOTableProfilacc_collab);
        }

        public override string ToString()
        {
            // The numeric id is turned into its decimal text, so a record never given an id shows
            // 0.
            return "" + private_idId;
        }

        public long idId
        {
            get { return private_idId; }
            set
            {
                // Only a real change is recorded, so assigning the same id again logs nothing.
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
                // Null and empty inputs both become the empty string, so the field never holds
                // null, and assigning null over an empty code records nothing.
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sColCode)
                {
                    // Values longer than 10 characters keep their first 10, the same number as the
                    // last argument of the column attribute; for example 'ABCDEFGHIJKL' is stored
                    // as 'ABCDEFGHIJ'.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sColCode = value;
                    AjouteHistoriqueModification("private_sColCode");
                }
            }
        }

        public string sProfilaccCode
        {
            get { return private_sProfilaccCode; }
            set
            {
                // Same rules as sColCode: null becomes empty, anything over 10 characters is cut
                // to 10, and only a change is logged.
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sProfilaccCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sProfilaccCode = value;
                    AjouteHistoriqueModification("private_sProfilaccCode");
                }
            }
        }

        #endregion
    }
}
