/*
 * Base for the proxies: it holds the client connection cnx, opens it through Connect with fixed
 * options, and forwards library log messages to the evetrace event. Subclasses call Connect in
 * their constructors, and Quit, which is virtual and called by Dispose, closes the connection.
 */
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using System;

namespace ProxyWdl
{
    public class ProxyBase : IDisposable
    {
        internal BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx cnx;
        public string errDernierMessageErreur
        {
            get;
            protected set;
        }

        public ProxyBase()
        {
            // This is a plain assignment to a static callback, so it replaces any earlier handler
            // and the last proxy constructed receives the library logs. Subclasses that use += add
            // their handler on top of this one.
            BRIDATOLog.callbackLog = logErreur;
        }

        /// <summary>
        /// Any exception is caught and its message kept in errDernierMessageErreur, so callers only
        /// ever see false. The security view is created only when vueSecurite is true.
        /// </summary>
        protected bool Connect(string psUser, string psPass, string psServeur, string psBase, bool vueSecurite = false)
        {
            errDernierMessageErreur = "";
            cnx = new BRIDATOBddDiaClientCnx();
            cnx.bgereReconnection = true;
            cnx.desactiveGestionMaintenance();

            if (!vueSecurite)
            {
                cnx.desactiveCreationVueSecurité();
            }
            try
            {
                return cnx.Connect(psUser, psPass, psServeur, psBase, true);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }

        public void SetAdrId(long adrid)
        {
            if (cnx != null)
                cnx.changeDossierCourant(adrid);
        }

        private void logErreur(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (evetrace != null)
            {
                // SQL-category messages are dropped; all others reach subscribers as one formatted
                // line.
                if (metier != BRIDATOEnumLogMetier.SQL)
                {
                    string messagef = string.Format("ProxyWDL - Metier : {0} - Classe : {1} - Message : {2}", metier, classe, message);
                    evetrace(messagef);
                }
            }
        }

        public delegate void eveTrace(string trace);

        public event eveTrace evetrace;
        internal void Trace(string message)
        {
            if (evetrace != null)
            {
                evetrace("ProxyWDL - " + message);
            }
        }

        public void Log(bool blog)
        {
            if (cnx != null)
            {
                // Turns logging of SQL queries on or off on the connection's event object; without
                // a connection the call does nothing.
                cnx.evenementsSQL.bLogRequetes = blog;
            }
        }

        public bool isConnecte()
        {
            if (cnx == null)
                return false;
            else
                return cnx.isConnecte();
        }
        public virtual void Quit()
        {
            if (cnx != null)
            {
                cnx.Deconnect();
                // Clearing cnx means a second Quit does nothing and isConnecte then returns false.
                cnx = null;
            }
        }

        public virtual void Dispose()
        {
            Quit();
        }
    }
}
