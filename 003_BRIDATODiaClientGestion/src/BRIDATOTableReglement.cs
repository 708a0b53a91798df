/*
 * Table class for BRIDATOEnrReglement records. It adds nothing to the generic BRIDATOTable base
 * except naming that record type through getTypeEnregistrement, so all loading comes from the base
 * class.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableReglement : BRIDATOTable<BRIDATOEnrReglement>
    {
        #region Constructeurs et Destructeurs

        public BRIDATOTableReglement(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        internal BRIDATOTableReglement(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        #endregion

        #region Méthodes

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrReglement);
        }

        #endregion
    }
}
