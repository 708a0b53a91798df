/*
 * Maps one row of the BRIDATO_BANQUE_LIB table to a record with a code of at most two characters
 * and a label of at most 30, and names BRIDATOTableBridato_banque_lib as its table type. Each
 * setter normalizes its input before storing it. It reports the changed backing field to the base
 * record's modification history only when the value differs.
 */
using System;
using BRIDATO.SQL;
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    #region Enregistrement

    [BRIDATOAttributTableBdd("BRIDATO_BANQUE_LIB", false, false)]
    public class BRIDATOEnrBridato_banque_lib : BRIDATOEnr
    {
        #region Constructeurs

        public BRIDATOEnrBridato_banque_lib() : base()
        {
        }

        #endregion

        #region Getion table

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableBridato_banque_lib); }

        #endregion

        /// <summary>
        /// Shows the record by its code, so a freshly constructed record prints as an empty string.
        /// </summary>
        public override string ToString()
        {
            return private_sId;
        }

        #region Rubriques

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQ_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsObligatoire, true)]
        string private_sId = "";
        public string sId
        {
            get { return private_sId; }
            // Null becomes empty, and the change check runs before truncation: setting "ABC" when
            // the code is already "AB" still assigns "AB" and records a modification.
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sId)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);

                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_BQ_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsObligatoire, true)]
        string private_sLib = "";
        public string sLib
        {
            get { return private_sLib; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLib)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 30)
                        value = value.Substring(0, 30);

                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        #endregion //Rubriques

    }
    #endregion

}
