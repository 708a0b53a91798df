/*
 * Table class for BRIDATOEnrFormat_export records on a connection, with only constructors and the
 * record type.
 */
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion.Attribut;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Collaborateur, "COL_CODE")]
    internal class BRIDATOTableFormat_export : BRIDATOTable<BRIDATOEnrFormat_export>
    {

        #region Constructeur
        public BRIDATOTableFormat_export(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        /// <summary>
        /// A one-argument call binds to the public constructor, because C# prefers the overload
        /// without optional parameters; this one is reached only with an explicit flag.
        /// </summary>
        internal BRIDATOTableFormat_export(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx, barchive)
        {
        }


        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrFormat_export);
        }
        #endregion

    }
}
