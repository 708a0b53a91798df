/*
 * Manages the system database: the constructor connects to bridato_systeme on its own connection.
 * The methods read or change the SQL log retention delay and delete SQL log entries, each through
 * a fresh BRIDATOLogSql. Failures never propagate: each method puts the exception text in
 * errmsgcomplet and a short message in errmsg. Errors the library logs under the BaseSysteme
 * category are also appended to errmsg through ecritLog. The inherited cnx is not used, so
 * base.Quit finds nothing to close.
 */
using BRIDATO.BaseSyteme.Metier;
using BRIDATO.BaseSyteme.Metier.LogSql;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;

namespace ProxyWdl
{
    public class ProxyBaseSysteme : ProxyBase
    {
        /// <summary>
        /// Cleared only in the constructor, so it keeps changing across calls: ecritLog appends to
        /// it, and a caught exception replaces it.
        /// </summary>
        internal string _errmsg;
        public string errmsg { get { return _errmsg; } }

        internal string _errmsgcomplet;
        public string errmsgcomplet { get { return _errmsgcomplet; } }

        /// <summary>
        /// Stays null if the constructor throws before creating it; Quit checks for that.
        /// </summary>
        internal BRIDATOBaseSystemeCnx oCnxBridatoSysteme = null;

        /// <summary>
        /// Constructeur de la base système
        /// </summary>
        /// <param name="psUser">Utilisateur MYSQL</param>
        /// <param name="psPass">Mot de passe MYSQL</param>
        /// <param name="psServeur">Serveur ou se trouve MYSQL</param>
        public ProxyBaseSysteme(string psUser, string psPass, string psServeur)
        {
            // A failure at any step is stored in the two message fields instead of being thrown,
            // so the caller must check errmsg after construction.
            try
            {
                _errmsgcomplet = "";
                _errmsg = "";

                using (var oBridatoOutilsMySql = new BRIDATOOutilsMySql(psUser, psPass, psServeur))
                {
                    //connexion au module BRIDATO_Systeme
                    BRIDATOLog.callbackLog += ecritLog;
                    oCnxBridatoSysteme = new BRIDATOBaseSystemeCnx();
                    // Connects at system level first, then drops that connection and reconnects on
                    // the bridato_systeme database.
                    oCnxBridatoSysteme.ConnectSystem(psUser, psPass, psServeur);
                    oCnxBridatoSysteme.Deconnect();
                    oCnxBridatoSysteme.Connect(psUser, psPass, psServeur, "bridato_systeme", true);
                   
                }
            }
            catch (Exception ex) { _errmsgcomplet = ex.ToString(); this._errmsg = "Erreur au constructeur : ProxyBaseSysteme "; }
        }

        public override void Quit()
        {
            // The log handler is removed first, so nothing is appended to _errmsg during or after
            // disconnecting.
            BRIDATOLog.callbackLog -= ecritLog;
            if (oCnxBridatoSysteme != null)
                oCnxBridatoSysteme.Deconnect();
            base.Quit();
        }

        public bool SetDelaisRetentionLog_SQL(int iDelais)
        {
            try
            {
                BRIDATOLogSql oLogSql = new BRIDATOLogSql(oCnxBridatoSysteme);
                oLogSql.setDelaisSupLog(iDelais);
                return true;
            }
            catch (Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                this._errmsg = "Erreur à la modification du délais de rétention des logs SQL.";
                return false;
            }
        }
        public string GetDelaisRetentionLog_SQL()
        {
            try
            {
                BRIDATOLogSql oLogSql = new BRIDATOLogSql(oCnxBridatoSysteme);
                return oLogSql.GettDelaisSupLog();
            }
            catch (Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                this._errmsg = "Erreur à la récupération du délais de rétention des logs SQL.";
                // An empty string signals failure, so callers tell it apart from a real value
                // through errmsg.
                return "";
            }
        }
        public bool DelLogSql()
        {
            try
            {
                BRIDATOLogSql oLogSql = new BRIDATOLogSql(oCnxBridatoSysteme);
                // null is passed in place of the id list that DelLogSqlByIds forwards.
                return oLogSql.DelLog(null);
            }
            catch (Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                this._errmsg = "Erreur à la suppression des logs SQL.";
                return false;
            }
        }

        public bool DelLogSqlByIds(int[] tabIds)
        {
            try
            {
                BRIDATOLogSql oLogSql = new BRIDATOLogSql(oCnxBridatoSysteme);
                return oLogSql.DelLog(tabIds);
            }
            catch (Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                this._errmsg = "Erreur à la suppression des logs SQL.";
                return false;
            }
        }

        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier.BaseSysteme)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    if (classe == BRIDATOEnumLogClasse.Erreur)
                    {
                        // Each error message is added on its own line, ending in CRLF.
                        this._errmsg += message + "\r\n";
                    }
                }
            }
        }

    }
}
