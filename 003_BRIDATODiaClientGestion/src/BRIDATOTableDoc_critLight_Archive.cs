/*
 * Builds a BRIDATOTableDoc_critLight with true as the base constructor's second argument and adds
 * nothing else.
 */
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableDoc_critLight_Archive : BRIDATOTableDoc_critLight
    {
        public BRIDATOTableDoc_critLight_Archive(BRIDATOBddCnx bddcnx) : base(bddcnx, true)
        {
        }
    }
}
