/*
 * Table class that reports BRIDATOEnrPrestation as its record type; one-argument construction
 * passes false for barchive, while the internal overload can pass true.
 */
namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTablePrestation : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrPrestation>
    {
        public BRIDATOTablePrestation(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTablePrestation(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPrestation);
        }
    }
}
