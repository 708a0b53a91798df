/*
 * Reads and writes LOG_ADMIN_MYSQL records through the BRIDATOTable base class. EcrireLog saves
 * one record per call. RecupererLogs, RecupererNombreDeLog and RecupererMaxDateSession turn a
 * BRIDATOFiltreLogAdminMySQL into a condition with ToSqlQuery and pass it to the base's select,
 * count or maximum helpers. The grouped count and the optimisation count build their conditions by
 * hand with the same quoting helper, and RecupererDatesSessionsParActions runs raw SQL through
 * ACDSQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.BaseSysteme.Gestion;
using BRIDATO.BaseSysteme.Gestion.Log.Enum;
using Newtonsoft.Json;
using BRIDATO.Log;

namespace BRIDATO.BaseSyteme.Gestion
{
    internal class BRIDATOTableLog_admin_mysql : BRIDATOTable<BRIDATOEnrLog_admin_mysql>
    {
        #region Constructeur


        public BRIDATOTableLog_admin_mysql(BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }

        /// <summary>
        /// A one-argument call binds to the constructor above, because C# prefers the overload that
        /// needs no default value; barchive is passed on to the base class.
        /// </summary>
        internal BRIDATOTableLog_admin_mysql(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        #endregion

        #region Implémentation BRIDATOTable<BRIDATOEnrLog_admin_mysql>

        /// <summary>
        /// Tells the base class which record type to create.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLog_admin_mysql);
        }

        #endregion
        public void EcrireLog(string dhDateSession, int iTypeBase, string sBase, string sTable, int iTypeAction, int iTypeLog, int iTypeInfo, string sValeur)
        {
            // Only the eight given columns are filled, and each call saves exactly one new record
            // through the base class.
            BRIDATOEnrLog_admin_mysql enr = new BRIDATOEnrLog_admin_mysql()
            {
                dhDateSession = dhDateSession,
                iTypeBase = iTypeBase,
                sBase = sBase,
                sTable = sTable,
                iTypeAction = iTypeAction,
                iTypeLog = iTypeLog,
                iTypeInfo = iTypeInfo,
                sValeur = sValeur
            };

            this.SauvegardeEnregistrement(enr);
            
        }

        public BRIDATOEnrLog_admin_mysql[] RecupererLogs(BRIDATOFiltreLogAdminMySQL filtre)
        {
            RecupererMaxDateSession(filtre);
            String sLimit = "";

            // Zero or a negative value means no LIMIT; limit 50 yields "LIMIT  0 , 50", the first
            // fifty rows from offset zero.
            if (0 < filtre.limit)
            {
                sLimit = "LIMIT  0 , " + filtre.limit.ToString();
            }
            String sOrderBy = "";

            if (null != filtre.orderby)
            {
                if (0 < filtre.orderby.Length)
                {
                    // The requested keys are joined in order with commas; the select puts
                    // ORDER BY in front of them.
                    sOrderBy = "";
                    foreach (String s in filtre.orderby)
                    {
                        // Example: { "LGA_TYPE_INFO DESC", "LGA_DATE_LOG" } gives "LGA_TYPE_INFO
                        // DESC,LGA_DATE_LOG".
                        sOrderBy += (sOrderBy.Length == 0 ? "" : ",") + s;
                    }
                }
            }
            // The rows land in the inherited enregistrements field, which is returned, so the
            // array reflects this instance's latest select.
            SQLSelectEnregistrements(filtre.ToSqlQuery(cnx), sOrderBy, sLimit);

            return this.enregistrements;
        }

        public int RecupererNombreDeLog(BRIDATOFiltreLogAdminMySQL filtre)
        {
            // Counts the rows that match the filter; limit and orderby play no part.
            return SQLCompte(filtre.ToSqlQuery(cnx));
        }

        public Dictionary<(BRIDATOEnumTypeActionAdminMySQL, BRIDATOEnumTypeLogAdminMySQL), Int32> RecupererNombreDeLogsParTypeActionEtTypeLog(string dateSession, BRIDATOEnumTypeLogAdminMySQL[] typesLog, BRIDATOEnumTypeBase? typeBase = null)
        {
            BRIDATOLog.Log($"INFRASTRUCTURE : BRIDATOTableLog_admin_mysql.RecupererNombreDeLogsParTypeActionEtTypeLog() - Début, dateSession = '{dateSession ?? "null"}', typesLog = '{String.Join(", ", typesLog?.Select(s => s.ToString()) ?? Array.Empty<String>())}', typeBase = '{typeBase?.ToString() ?? "null"}'.");

            String sCondTypeLog = String.Empty;
            String sCondTypeBase = String.Empty;
            // The session date clause is included on every call.
            String sCondDateSession = "LGA_DATE_SESSION = " + outilSQL.Quote(dateSession);

            if (typesLog != null && typesLog.Length > 0)
                sCondTypeLog = outilSQL.construitConditionIn(typesLog.Select(e => (long)(Int32)e), "LGA_TYPE_LOG");

            if (typeBase.HasValue)
                sCondTypeBase = $"LGA_TYPE_BASE = {(Int32)typeBase}";

            String condition = outilSQL.OperationEt(sCondTypeBase, sCondDateSession, sCondTypeLog);
            BRIDATOLog.Log($"INFRASTRUCTURE : BRIDATOTableLog_admin_mysql.RecupererNombreDeLogsParTypeActionEtTypeLog() - condition = '{condition ?? "null"}'.");
            // Counts rows grouped by action and log type; each key holds the group's values as
            // strings, in the order of the column array.
            Dictionary<String[], Decimal> retourBDD = SQLCompte(new String[] { "LGA_TYPE_ACTION", "LGA_TYPE_LOG" }, condition, "*");
            Dictionary<(BRIDATOEnumTypeActionAdminMySQL, BRIDATOEnumTypeLogAdminMySQL), Int32> nombreDeLogsParTypeActionEtTypeLog = new Dictionary<(BRIDATOEnumTypeActionAdminMySQL, BRIDATOEnumTypeLogAdminMySQL), Int32>();

            foreach (KeyValuePair<String[], decimal> kvpCompte in retourBDD)
            {
                // Int32.Parse throws on any value that is not an integer string.
                BRIDATOEnumTypeActionAdminMySQL actionAdminMySQL = (BRIDATOEnumTypeActionAdminMySQL)Int32.Parse(kvpCompte.Key[0]);
                BRIDATOEnumTypeLogAdminMySQL logAdminMySQL = (BRIDATOEnumTypeLogAdminMySQL)Int32.Parse(kvpCompte.Key[1]);

                // The indexer overwrites a repeated pair instead of throwing; Convert.ToInt32
                // rounds the decimal and throws OverflowException beyond the Int32 range.
                nombreDeLogsParTypeActionEtTypeLog[(actionAdminMySQL, logAdminMySQL)] = Convert.ToInt32(kvpCompte.Value);
            }

            BRIDATOLog.Log($"INFRASTRUCTURE : BRIDATOTableLog_admin_mysql.RecupererNombreDeLogsParTypeActionEtTypeLog() - Fin, nombreDeLogsParTypeActionEtTypeLog = '{String.Join(", ", nombreDeLogsParTypeActionEtTypeLog?.Select(cv => $"({cv.Key.Item1},{cv.Key.Item2}) => {cv.Value}") ?? Array.Empty<String>())}'.");

            return nombreDeLogsParTypeActionEtTypeLog;
        }

        public string RecupererMaxDateSession(BRIDATOFiltreLogAdminMySQL filtre = null)
        {
            // With no filter the condition is just "1", so the maximum is taken over the whole
            // table.
            if (filtre == null)
                filtre = new BRIDATOFiltreLogAdminMySQL();

            return SQLMaximum("LGA_DATE_SESSION", filtre.ToSqlQuery(cnx)).ToString();
        }

        public Dictionary<string, List<string>> RecupererDatesSessionsParActions(BRIDATOFiltreLogAdminMySQL filtre = null)
        {
            var dictionnaireDesActionsDatesSessions = new Dictionary<string, List<string>>();

            if (filtre == null)
                filtre = new BRIDATOFiltreLogAdminMySQL();

            using (ACDSQL sql = new ACDSQL(cnx))
            {
                // The filter condition follows AND directly, and ToSqlQuery never returns an empty
                // string, so the clause stays well formed. Rows with an empty session date are
                // left out.
                String monSql = @"SELECT DISTINCT LGA_TYPE_ACTION, LGA_DATE_SESSION 
                                FROM LOG_ADMIN_MYSQL
                                WHERE LGA_DATE_SESSION <> '' 
                                AND " + filtre.ToSqlQuery(cnx);

                // A failed Exec leaves the dictionary empty.
                if (sql.Exec(monSql))
                {
                    while (sql.Suivant())
                    {
                        var action = sql.Col(0);
                        var dateSession = sql.Col(1);

                        // Groups by the action value as text; each distinct pair adds one session
                        // date to that action's list.
                        if (dictionnaireDesActionsDatesSessions.ContainsKey(action))
                            dictionnaireDesActionsDatesSessions[action].Add(dateSession);
                        else
                            dictionnaireDesActionsDatesSessions.Add(action, new List<string>() { dateSession });
                    }
                }
            }

            return dictionnaireDesActionsDatesSessions;
        }

        public Int32 RecupererNombreTablesOptimisees(String nomBase, string dateSession = null)
        {
            StringBuilder conditionBuilder = new StringBuilder();

            // Counts end-of-optimisation report rows. A null or empty session date or base name
            // drops that clause, which widens the count to all sessions or all bases.
            conditionBuilder.AppendFormat("LGA_TYPE_ACTION = {0}", (Int32)BRIDATOEnumTypeActionAdminMySQL.OPTIMISATION);
            conditionBuilder.AppendFormat(" AND LGA_TYPE_LOG = {0}", (Int32)BRIDATOEnumTypeLogAdminMySQL.Report);
            conditionBuilder.AppendFormat(" AND LGA_TYPE_INFO = {0}", (Int32)BRIDATOEnumTypeInfoAdminMySQL.Fin);
            if (String.IsNullOrEmpty(dateSession) == false)
                conditionBuilder.AppendFormat(" AND LGA_DATE_SESSION = {0}", outilSQL.Quote(dateSession));
            if (String.IsNullOrEmpty(nomBase) == false)
                conditionBuilder.AppendFormat(" AND LGA_BASE = {0}", outilSQL.Quote(nomBase));

            return SQLCompte(conditionBuilder.ToString());
        }
    }
}
