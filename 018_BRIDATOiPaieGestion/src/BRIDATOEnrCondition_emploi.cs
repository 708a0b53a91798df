/*
 * Maps the CONDITION_EMPLOI table, which ACTIVITE reaches through its CONDIEMP_CODE foreign key
 * named "condition_emplois". BRIDATOTableCondition_emploi is the table type and
 * BRIDATOEnrCondition_emploi is the row, with CONDIEMP_CODE as key and CONDIEMP_LIBELLE as label.
 * Each setter turns null into "", ignores a value equal to the current one and passes the changed
 * field's name to AjouteHistoriqueModification.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.iPaie;
using BRIDATO.Util;


namespace BRIDATO.iPaie.Gestion
{
    //---------------------------------------------
    // TABLE  CONDITION_EMPLOI
    //---------------------------------------------

   

    class BRIDATOTableCondition_emploi : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrCondition_emploi>
    {
        /// <summary>
        /// Passes false for barchive; C# chooses this over the internal overload whenever only the
        /// connection is given.
        /// </summary>
        public BRIDATOTableCondition_emploi(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        internal BRIDATOTableCondition_emploi(BRIDATOBddCnx bddcnx, bool barchive = false)
            :base(bddcnx, barchive)
        {

        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCondition_emploi);
        }
    }

    //---------------------------------------------
    // ENREGISTREMENT DE LA TABLE  CONDITION_EMPLOI
    //---------------------------------------------
    [BRIDATO.SQL.BRIDATOAttributTableBdd("CONDITION_EMPLOI", false, false)]
    public class BRIDATOEnrCondition_emploi : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// Key column referenced by ACTIVITE.CONDIEMP_CODE. sCode keeps it whole, and ToString
        /// returns it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CONDIEMP_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.NVARCHAR, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("CONDIEMP_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.CHAR, 0)]
        private string private_sLibelle = "";



        public BRIDATOEnrCondition_emploi()
            : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCondition_emploi);
        }

        public override string ToString()
        {
            return this.private_sCode.ToString();	 
        }

        public string sCode
        {
            get { return this.private_sCode; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                // Codes are stored at any length, and the history entry names private_sCode.
                if (value != private_sCode)
                {
                    private_sCode = value;
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public string sLibelle
        {
            get { return this.private_sLibelle; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_sLibelle)
                {
                    // Label text beyond 100 characters is dropped, so 150 characters are cut to
                    // 100.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);

                    }


                    private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

    
    }
}
