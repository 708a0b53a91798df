/*
 * Document table opened on the archive, with the same records and linked staff lists as the live
 * table.
 */
using BRIDATO.Util;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableDocument_Archive : BRIDATOTableDocument
    {
        /// <summary>
        /// Passes true as the archive flag, which the base table receives unchanged.
        /// </summary>
        public BRIDATOTableDocument_Archive(BRIDATOBddCnx bddcnx) : base(bddcnx, true)
        {
        }
    }
}
