/*
 * Loads the terminology records whose codes appear among a set of default terminology entries,
 * with an IN condition on TERMI_CODE.
 */
using BRIDATO.SQL;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableTerminologie : BRIDATOTable<BRIDATOEnrTerminologie>
    {
        public BRIDATOEnrTerminologie[] getTerminologies(BRIDATOEnrTerminologie_defaut[] defauts)
        {
            // Only the codes of the defaults are used, and the loaded records array is returned as
            // is.
            SQLSelectEnregistrements(outilSQL.construitConditionIn(defauts.Select(T=> T.sCode).ToArray(), "TERMI_CODE"));
            return enregistrements;
        }

        public BRIDATOTableTerminologie(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableTerminologie(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTerminologie);
        }
    }
}
