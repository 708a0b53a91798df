/*
 * Checks the BRIDATOEnrDocsuplog records for a row that matches both an address id and a blob id.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableDocsuplog : BRIDATOTable<BRIDATOEnrDocsuplog>
    {
        public BRIDATOTableDocsuplog(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTableDocsuplog(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDocsuplog);
        }

        /// <summary>
        /// Fonction qui check si un document a été supprimé
        /// </summary>
        /// <param name="adrid"></param>
        /// <param name="blobid"></param>
        /// <returns></returns>
        public bool isExist(long adrid, long blobid)
        {
            // Both numeric ids are appended with ToString, and the result is true when the select
            // returns at least one record.
            SQLSelectEnregistrements("ADR_ID=" + adrid.ToString() + " AND DOCBLOB_ID=" + blobid.ToString());

            return premierEnregistrementExist();
        }
    }
}
