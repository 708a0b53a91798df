/*
 * Table class for BRIDATOEnrMiss_liste records that only names its record type; both constructors
 * pass the connection and the archive flag straight to the generic base.
 */
using System;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableMiss_liste : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrMiss_liste>
    {

        public BRIDATOTableMiss_liste(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        internal BRIDATOTableMiss_liste(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive=false): base(bddcnx, barchive) { }
        
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrMiss_liste);
        }

    }
}
