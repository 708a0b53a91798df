/*
 * Builds a BRIDATOTableDoc_critMemo with barchive set to true, and everything else is inherited.
 */
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableDoc_critMemo_Archive : BRIDATOTableDoc_critMemo
    {
        public BRIDATOTableDoc_critMemo_Archive(BRIDATOBddCnx bddcnx) : base(bddcnx, true)
        {
        }
    }

}
