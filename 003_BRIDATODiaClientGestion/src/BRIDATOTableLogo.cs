using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Logos (LOGO).
    /// </summary>
    internal class BRIDATOTableLogo : BRIDATOTable<BRIDATOEnrLogo>
    {
        public BRIDATOTableLogo(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableLogo(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLogo);
        }
    }
}
