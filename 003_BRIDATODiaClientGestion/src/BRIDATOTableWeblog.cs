/*
 * Reads and purges web log rows: getLogs turns a log filter into a condition, and epure loads the
 * rows with the given identifiers and deletes them.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableWeblog : BRIDATOTable<BRIDATOEnrWeblog>
    {
        public BRIDATOEnrWeblog[] getLogs(BRIDATOFiltreLog filtre)
        {
            // The filter builds its condition with this table's own connection.
            SQLSelectEnregistrements(filtre.ToSqlQuery(cnx), "WLOG_TIMESTP");
            return enregistrements;
        }

        public void epure(string[] identifiants)
        {
            SQLSelectEnregistrements(outilSQL.construitConditionIn(identifiants, "WLOG_UUID"));
            // Deletion is skipped when no identifier matched any row.
            if (enregistrements.Length > 0)
            {
                DeleteEnregistrements(enregistrements);
            }
        }

        public BRIDATOTableWeblog(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableWeblog(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWeblog);
        }
    }
}
