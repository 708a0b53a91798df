/*
 * Table class for TVA client records: it passes the connection and archive flag to the base table
 * and names BRIDATOEnrTvaclient as its record type.
 */
using System;
using BRIDATO.SQL;
namespace BRIDATO.DiaClient.Gestion { 
    class BRIDATOTableTvaclient:BRIDATOTable<BRIDATOEnrTvaclient>
    {
        public BRIDATOTableTvaclient(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableTvaclient(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTvaclient);
        }
    }
}
