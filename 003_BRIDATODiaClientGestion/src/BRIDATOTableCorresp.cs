using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Correspondants (CORRESP).
    /// </summary>
    internal class BRIDATOTableCorresp : BRIDATOTable<BRIDATOEnrCorresp>
    {
        public BRIDATOTableCorresp(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableCorresp(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCorresp);
        }

        internal BRIDATOEnrCorresp RecupererCorrespondant(long idCorrespondant)
        {
            return SelectUnEnregistrement(idCorrespondant);
        }

        internal BRIDATOEnrCorresp SauvegarderCorrespondant(BRIDATOEnrCorresp enr)
        {
            return SauvegardeEnregistrement(enr);
        }
    }
}
