/*
 * Maps one row of PROFILFCT_DROIT, which ties a functional profile code to a functional right and
 * carries an integer type. BRIDATOTableProfilfct_droit selects these rows for the profiles of the
 * current collaborator. Its security checks then compare the linked right's iType and sCode,
 * together with this record's own iType. For some nomad rights that table also builds unsaved
 * records of this class in memory, setting only oDroit_fonctionnel and iType. Setters log the
 * field name only on a real change.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("PROFILFCT_DROIT", false)]
    public class BRIDATOEnrProfilfct_droit : BRIDATOEnr
    {
        #region Membres

        [BRIDATOAttributRubriqueBdd("PFCD_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 7, 0)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("PROFILFCT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 7, 10)]
        private string private_sProfilfct = "";

        /// <summary>
        /// Linked by DROITFCT_CODE to the DROIT_FONCTIONNEL table under the name
        /// droit_fonctionnels, which the table's droit_fonctionnels property reads through
        /// getArrayTableLie.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("droit_fonctionnels", "PROFILFCT_DROIT.DROITFCT_CODE", "DROIT_FONCTIONNEL.DROITFCT_CODE", 1, 12)]
        private BRIDATOEnrDroit_fonctionnel private_oDroit_fonctionnel;

        /// <summary>
        /// Stored per row and compared by isSecuriseTable with the integer value of a
        /// BRIDATOEnumSecuriteTableType; initialiseSecurite also rewrites it in memory for nomad
        /// rights.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PFCD_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 7, 0)]
        private int private_iType;
        #endregion

        #region Constructeurs et Destructeurs

        public BRIDATOEnrProfilfct_droit()
        {
        }

        #endregion

        #region Méthodes

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableProfilfct_droit);
        }

        public override string ToString()
        {
            // Returns the numeric id as text, which is 0 for the records that initialiseSecurite
            // builds in memory because they never get an id.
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

        public string sProfilfct
        {
            get { return private_sProfilfct; }
            set
            {
                // Same string rules as the other records: null becomes "", anything over 10
                // characters is cut to 10, and only a change is logged.
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sProfilfct)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sProfilfct = value;
                    AjouteHistoriqueModification("private_sProfilfct");
                }
            }
        }

        public BRIDATOEnrDroit_fonctionnel oDroit_fonctionnel
        {
            get { return private_oDroit_fonctionnel; }
            set
            {
                if (value != private_oDroit_fonctionnel)
                {
                    private_oDroit_fonctionnel = value;
                    AjouteHistoriqueModification("private_oDroit_fonctionnel");
                }
            }
        }

        public int iType
        {
            get { return private_iType; }
            set
            {
                // Only a changed value is logged, and that includes the in-memory rewrites done by
                // initialiseSecurite.
                if (value != private_iType)
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }

        #endregion
    }
}
