/*
 * Table type for CONTRAT rows, which ACTIVITE.CONTRAT_CODE points at. The public constructor
 * always passes false for barchive, while the internal one lets the caller choose.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.iPaie;
using BRIDATO.Util;


namespace BRIDATO.iPaie.Gestion
{
    //---------------------------------------------
    // TABLE  CONTRAT
    //---------------------------------------------

   

    partial class BRIDATOTableContrat : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrContrat>
    {
        public BRIDATOTableContrat(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        internal BRIDATOTableContrat(BRIDATOBddCnx bddcnx, bool barchive = false)
            :base(bddcnx, barchive)
        {

        }

        /// <summary>
        /// Binds this table to BRIDATOEnrContrat rows.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrContrat);
        }
    }
}
