/*
 * Gives FORME_JURIDIQUE records table access that declares BRIDATOEnrForme_juridique as its record
 * type and inherits all loading and saving from BRIDATOTable.
 */
namespace BRIDATO.DiaClient.Gestion
{
    using System;
    using BRIDATO.SQL;

    class BRIDATOTableForme_juridique : BRIDATOTable<BRIDATOEnrForme_juridique>
    {
        public BRIDATOTableForme_juridique(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableForme_juridique(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrForme_juridique);
        }
    }
}
