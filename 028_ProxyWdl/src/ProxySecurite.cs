/*
 * Connects through the base class and gathers error messages of the security log into errmsg. The
 * constructor subscribes to the static log callback, and Quit must be called to unsubscribe,
 * because the static event keeps a reference to the instance and would keep appending to it. The
 * two rule methods reset errmsg, check the connection and put any exception text before the
 * messages the log callback added.
 */
using System;
using BRIDATO.Log;
using BRIDATO.SQL;

namespace ProxyWdl
{
    public class ProxySecurite: ProxyBase
    {

        public string errmsg = "";
        public string errmsgComplet = "";

        public ProxySecurite(string psUser, string psPass, string psServeur, string psBase)
        {
            this.Connect(psUser, psPass, psServeur, psBase,true);
            BRIDATOLog.callbackLog += ecritLog;
        }

        /// <summary>
        /// Appends only error-class messages of the security log, each followed by CRLF; other
        /// categories and empty messages are ignored.
        /// </summary>
        void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier.LOG_SECURITE && !string.IsNullOrEmpty(message))
            {
                if (classe == BRIDATOEnumLogClasse.ERREURS)
                {
                    this.errmsg += message + "\r\n";
                }
            }
        }

        public override void Quit()
        {
            BRIDATOLog.callbackLog -= ecritLog;
            base.Quit();
        }

        public BRIDATOReglesSecurite RecupereReglesSecuIsuite()
        {
            errmsg = "";
            try
            {
                // Without a connection errmsg is set, yet a new empty rules object is still
                // returned.
                if (!cnx.isConnecte()) { errmsg = "aucune connexion" ; }
                return new BRIDATOReglesSecurite();
               
            }
            catch(Exception e)
            {
                errmsg = e.Message+errmsg;
                return null;
            }

        }
        public bool SauvegardeReglesSecuIsuite(BRIDATOReglesSecurite regles)
        {
            errmsg = "";
            try
            {
                // Without a connection object this throws, and the catch then returns false
                // with the exception text.
                if (!cnx.isConnecte()) { errmsg = "aucune connexion" ; return false; }
                if (regles == null)
                {
                    errmsg = "Aucune regles de securité a enregistrer";
                    return false;
                }
                return true;

            }
            catch (Exception e)
            {
                errmsg = e.Message + errmsg;
                return false;
            }

        }
    }

    public class BRIDATOReglesSecurite
    {
        
    }
}
