using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Identités web (WEB_IDENTITY).
    /// </summary>
    internal class BRIDATOTableWeb_identity : BRIDATOTable<BRIDATOEnrWeb_identity>
    {
        public BRIDATOTableWeb_identity(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableWeb_identity(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWeb_identity);
        }
    }
}
