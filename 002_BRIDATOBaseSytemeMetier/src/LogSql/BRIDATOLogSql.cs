/*
 * Wraps a system-database connection in a parameter table and exposes, through that table, the
 * SQL-log deletion delay and log deletion. The constructor must succeed first, since every method
 * uses the parameter table it builds. Each method turns any exception into a BRIDATOException with
 * the original message appended.
 */
using BRIDATO.BaseSyteme.Gestion;
using BRIDATO.SQL;
using BRIDATO.Util;
using MySqlConnector;
using System;
namespace BRIDATO.BaseSyteme.Metier.LogSql
{
    public class BRIDATOLogSql
    {
        private BRIDATOBaseSystemeCnx _cnx;
        private BRIDATO.BaseSyteme.Gestion.BRIDATOTableParam oParam;

        /// <summary>
        /// Any failure while building the parameter table is rethrown as a BRIDATOException
        /// carrying the original message.
        /// </summary>
        public BRIDATOLogSql(BRIDATOBaseSystemeCnx ocnx)
        {
            try
            {
                _cnx = ocnx;
                oParam = new BRIDATOTableParam(_cnx);
            }
            catch(Exception ex)
            {
                throw new BRIDATOException("Impossible de se connecté :"+ex.Message);
            }
        }

        public bool setDelaisSupLog(int piDelais)
        {
            try
            {
                // The delay is stored as its decimal text under the ADMIN_SQL group and
                // DELAIS_SUP_LOG_SQL key, with the other two arguments empty. GettDelaisSupLog
                // reads with the same four keys, so 30 is written as "30".
                oParam.setParam("ADMIN_SQL", "DELAIS_SUP_LOG_SQL", "", "", piDelais.ToString());
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Impossible de récupérer le paramètre : DELAIS_SUP_LOG_SQL :" + ex.Message);
            }
            return true;
        }
        
        public string GettDelaisSupLog()
        {
            try
            {
                return oParam.getParam("ADMIN_SQL", "DELAIS_SUP_LOG_SQL", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Impossible de récupérer le paramètre : DELAIS_SUP_LOG_SQL :" + ex.Message);
            }
        }

        public bool DelLog(int [] tabIds = null)
        {
            try
            {
                // Only a null array selects deletion by delay; an empty array still goes to
                // deletion by ids.
                if (tabIds != null)
                {
                    oParam.DelLogByIds(tabIds);
                }
                else
                {
                    oParam.DelByDelay();
                }
            }
            catch(Exception ex)
            {
                throw new BRIDATOException("Impossible de supprimer la table des Logs" + ex.Message);
            }
            
            return true;
        }
    }
}
