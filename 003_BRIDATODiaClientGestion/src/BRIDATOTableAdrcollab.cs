/*
 * Reads the address-to-collaborator link table: for a collaborator code it selects the matching
 * rows and returns the address id of each row.
 */
using BRIDATO.SQL;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableAdrcollab : BRIDATOTable<BRIDATOEnrAdrcollab>
    {
        public long[] recupereDossierCollab(string psCodeCollab)
        {
            // The code is passed through outilSQL.Quote before it goes into the condition.
            SQLSelectEnregistrements("COL_CODE=" + outilSQL.Quote(psCodeCollab));
            return enregistrements.Select(T => T.idAdr).ToArray();
        }

        public BRIDATOTableAdrcollab(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableAdrcollab(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAdrcollab);
        }
    }
}
