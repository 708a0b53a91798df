/*
 * Gives FONCTION records table access that only names BRIDATOEnrFonction as its record type,
 * leaving every query and save to BRIDATOTable.
 */
namespace BRIDATO.DiaClient.Gestion
{
    using System;
    using BRIDATO.SQL;

    class BRIDATOTableFonction : BRIDATOTable<BRIDATOEnrFonction>
    {
        public BRIDATOTableFonction(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableFonction(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrFonction);
        }
    }
}
