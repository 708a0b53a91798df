/*
 * Collects optional log filter criteria and turns them into a SQL WHERE expression over the WLOG_
 * columns. ToSqlQuery starts from an always-true term and appends one AND condition for each
 * criterion that is set. The SQL helper built on the given connection builds the IN and BETWEEN
 * parts and quotes the UUID.
 */
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    public class BRIDATOFiltreLog {


        /// <summary>
        /// Compared for equality; null or "" means no UUID filter.
        /// </summary>
        public string UUID;
        /// <summary>
        /// Null or empty means all business categories.
        /// </summary>
        public BRIDATOEnumLogMetier[] metiers;
        public BRIDATOEnumLogClasse[] classes;
        public DateTime? debut;
        public DateTime? fin;


        /// <summary>
        /// Construit le where sql
        /// </summary>
        /// <param name="cnx"></param>
        public string ToSqlQuery(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL sqlUtil = new BRIDATOChaineSQL(cnx);

            // The "1" seed lets every criterion start with " AND "; with no criterion set the
            // result is "1", matching every row.
            string sqlExpr = "1";

            if (metiers != null && metiers.Length > 0)
            {
                // Enum values are cast to long for the IN list, so the column holds the numeric
                // enum values.
                sqlExpr += " AND " + sqlUtil.construitConditionIn(metiers.Select(T => (long)T).ToArray(), "WLOG_METIER");
            }

            if (classes != null && classes.Length > 0)
            {
                sqlExpr += " AND " + sqlUtil.construitConditionIn(classes.Select(T => (long)T).ToArray(), "WLOG_CLASSE");
            }

            if (!string.IsNullOrEmpty(UUID))
            {
                sqlExpr += " AND WLOG_UUID=" + sqlUtil.Quote(UUID);
            }

            // An open bound is filled in and written back to the fields. After one call with only
            // debut set, fin holds DateTime.MaxValue, and later calls see both bounds set.
            if (debut != null || fin != null)
            {
                if (debut == null)
                {
                    debut = DateTime.MinValue;
                }

                if (fin == null)
                {
                    fin = DateTime.MaxValue;
                }

                // Both bounds are formatted as text and passed with the WLOG_TIMESTP column to
                // construitConditionBetween.
                sqlExpr += " AND " + sqlUtil.construitConditionBetween(
                    BRIDATODate.DateTimeVersDateChaine(debut.Value, BRIDATODate.Format.AAAAMMJJ_SEPAR_TIME),
                    BRIDATODate.DateTimeVersDateChaine(fin.Value, BRIDATODate.Format.AAAAMMJJ_SEPAR_TIME),
                    "WLOG_TIMESTP"
                    );
            }

            return sqlExpr;
        }

    }
}
