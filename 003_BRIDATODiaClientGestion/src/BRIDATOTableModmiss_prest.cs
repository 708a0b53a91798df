using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Prestations des modèles de mission (MODMISS_PREST).
    /// </summary>
    internal class BRIDATOTableModmiss_prest : BRIDATOTable<BRIDATOEnrModmiss_prest>
    {
        public BRIDATOTableModmiss_prest(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableModmiss_prest(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Only maps the table to its record type. Every query comes from the BRIDATOTable base.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrModmiss_prest);
        }
    }
}
