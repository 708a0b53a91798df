/*
 * Sends application log messages to the WEBLOG table. Log stores a session identifier and installs
 * logErreurEnBase as the static BRIDATOLog callback. From then on, each message is written on a
 * new thread, over a separate connection opened with the system credentials. That thread picks the
 * session identifier, inserts one row and disconnects; a failed connection ends it quietly and
 * insert errors are swallowed. getLogs and delLogs read and clear the table through the main
 * connection.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using System.Collections.Generic;
using System.Threading;


namespace BRIDATO.DiaClient.Metier
{
	public class BRIDATOLogiSuite
	{

		private BRIDATOBddDiaClientCnx cnx;
		private string sUUID;
		private static Queue<BRIDATOEnrWeblog> myQueue;

		public BRIDATOLogiSuite(BRIDATOBddDiaClientCnx cnx)
		{
			this.cnx = cnx;
			myQueue = new Queue<BRIDATOEnrWeblog>();
		}

		public void Log(string sUUID)
		{
			this.sUUID = sUUID;
			// The callback is static, so the instance that called Log last receives every later
			// message.
			BRIDATOLog.callbackLog = new BRIDATOLog.ecritLog(logErreurEnBase);
		}

		internal void logErreurEnBase(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
		{
			// Each message gets its own thread, so the caller does not wait for the database, and
			// rows may be inserted in a different order than the messages were logged.
			Thread th = new Thread(delegate () {
				thlogErreurEnBase(metier, classe, message);
			});
			th.Start();
		}

		internal void thlogErreurEnBase(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
		{
			BRIDATOBddMySQLCnx cnxSysteme = new BRIDATOBddMySQLCnx();
			cnxSysteme.Connect(cnx.UserSystem, cnx.PassSystem, cnx.Serveur, cnx.Base, false);
			if (cnxSysteme == null || !cnxSysteme.isConnecte())
			{
				return;
			}
			// Identifier fallback: the one given to Log, else the web session id, else "SYSTEME "
			// followed by the connection id; if both lookups throw, the row is written with the
			// empty or null value.
			string thisSUUID = sUUID;
			if (string.IsNullOrEmpty(thisSUUID))
			{
				try
				{
					thisSUUID = cnx.getIdentifiantSessionWeb();
				}
				catch
				{
					try
					{
						thisSUUID = "SYSTEME " + cnx.getIdConnection().ToString();

					}
					catch
					{
					}
				}
			}
			BRIDATOEnrWeblog alog = new BRIDATOEnrWeblog();
			alog.sUuid = thisSUUID;
			alog.iMetier = (int)metier;
			alog.iClasse = (int)classe;
			alog.sMsg = message;
			
			BRIDATOBddMySQL bddMySql = new BRIDATOBddMySQL(cnxSysteme);
			try
			{

				BRIDATOChaineSQL cSQL = new BRIDATOChaineSQL(cnx);
				bddMySql.ExecClose("INSERT INTO WEBLOG VALUE ('',NOW()," + cSQL.Quote(alog.sUuid) + "," + alog.iMetier.ToString() + "," + alog.iClasse.ToString() + "," + cSQL.Quote(alog.sMsg) + ");");
			}
			catch
			{ }
			cnxSysteme.Deconnect();
		}

		public BRIDATOEnrWeblog[] getLogs(BRIDATOFiltreLog filtre)
		{
			return new BRIDATOTableWeblog(cnx).getLogs(filtre);
		}
		public void delLogs()
		{
			new BRIDATOTableWeblog(cnx).razTable();
		}
	}
}
