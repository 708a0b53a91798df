/*
 * Builds a BRIDATOTableDoc_arbo_adrMemo with true as the base constructor's second argument and
 * adds nothing else.
 */
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableDoc_arbo_adrMemo_Archive : BRIDATOTableDoc_arbo_adrMemo
    {
        public BRIDATOTableDoc_arbo_adrMemo_Archive(BRIDATOBddCnx bddcnx) : base(bddcnx, true)
        {
        }
    }

}
