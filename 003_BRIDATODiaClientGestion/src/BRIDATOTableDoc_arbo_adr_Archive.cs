using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Archive variant of BRIDATOTableDoc_arbo_adr. The only difference is the true flag passed to
    /// the base constructor.
    /// </summary>
    class BRIDATOTableDoc_arbo_adr_Archive : BRIDATOTableDoc_arbo_adr
    {
        /// <summary>
        /// The connection is handed straight to the base class, together with the fixed true
        /// argument.
        /// </summary>
        public BRIDATOTableDoc_arbo_adr_Archive(BRIDATOBddCnx bddcnx)
            : base(bddcnx, true)
        {
        }
    }
}
