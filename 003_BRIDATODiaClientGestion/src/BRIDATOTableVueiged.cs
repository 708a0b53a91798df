/*
 * Reads a BRIDATOEnrVueiged row by its id to get that row's idArboigedRoot.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableVueiged : BRIDATOTable<BRIDATOEnrVueiged>
    {

        public long getIdRootVue(long idvue)
        {
            SQLSelectEnregistrements("VUEIGED_ID=" + idvue.ToString());
            // Returns 0 when no row has that VUEIGED_ID, so a caller cannot tell a missing row
            // from a stored 0.
            if (enregistrements.Count() > 0) return enregistrements[0].idArboigedRoot;
            return 0;
        }


        public BRIDATOTableVueiged(BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }
        internal BRIDATOTableVueiged(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrVueiged);
        }
    }
}
