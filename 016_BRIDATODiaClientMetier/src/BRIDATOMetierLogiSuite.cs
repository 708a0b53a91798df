/*
 * Sends log entries raised for given UUIDs into the WEBLOG table. It also reads and clears that
 * table through the session connection. The first instance built creates a static system
 * connection, and every instance then shares it for log writes. Registered callbacks capture the
 * registering instance and write through the shared connection under a static lock. While an
 * insert runs, SuspendreLogs is set so that any log raised during the write is dropped instead of
 * recursing.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using TALRAVEX;
using System.Collections.Concurrent;

namespace BRIDATO.DiaClient.Metier
{
	public class BRIDATOMetierLogiSuite : BRIDATOMetierDia
	{
		/// <summary>
		/// Static lock that guards both creating the shared log connection and every insert made
		/// through it.
		/// </summary>
		private static readonly object _lockCnxLog = new object();
		private static BRIDATOBddDiaClientCnx _cnxLog;
				
		public bool SuspendreLogs { get; private set; }

		public BRIDATOMetierLogiSuite(BRIDATOBddDiaClientCnx cnx) : base(cnx)
		{
			lock (_lockCnxLog)
			{
				if (_cnxLog == null)
					lock (_lockCnxLog)
					{
						// Built from the session's server, base and system credentials, with
						// reconnection handling switched on.
						_cnxLog = new BRIDATOBddDiaClientCnx(this.cnxDia.Serveur, this.cnxDia.Base, this.cnxDia.UserSystem, this.cnxDia.PassSystem)
						{
							bgereReconnection = true
						};

						_cnxLog.ConnectSystem();
					}
			}
		}

		public void AjouterCallbackParUUID(string[] uuids)
		{
			if (uuids == null || uuids.Length == 0) return;

			foreach (string uuid in uuids)
			{
				// A null UUID is stored under the empty key. At write time that key is replaced by
				// a "SYSTEME" label.
				string uuidLog = uuid ?? string.Empty;

				if (BRIDATOLog.callbackLogParUuid == null) BRIDATOLog.callbackLogParUuid = new ConcurrentDictionary<string, BRIDATOLog.ecritLog>();

				// Replaces any callback already registered for the same UUID. The lambda captures
				// this instance, so this instance's SuspendreLogs flag governs it.
				BRIDATOLog.callbackLogParUuid[uuidLog] = (metier, classe, message) => {LogErreurEnBasePourUuid(uuidLog, metier, classe, message);};
			}
		}

		private void LogErreurEnBasePourUuid(string uuid, BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
		{
			// Set while this instance is inserting, so a log raised by the insert itself is
			// ignored.
			if (this.SuspendreLogs) return;

			lock (_lockCnxLog)
			{
				//Si le guid n'est pas bon, on remplace par "SYSTEME"+id_connection
				string _uuid = uuid;
				if (string.IsNullOrEmpty(_uuid))
				{
					// Example: with connection id 42, the stored UUID becomes "SYSTEME 42".
					_uuid = "SYSTEME " + _cnxLog.getIdConnection().ToString();
				}

				BRIDATOEnrWeblog enrWeblog = new BRIDATOEnrWeblog()
				{
					sUuid = _uuid,
					iMetier = (int)metier,
					iClasse = (int)classe,
					sMsg = message
				};

				// The lock is re-entrant on the same thread, so this flag is what stops a nested
				// log call from inserting again.
				SuspendreLogs = true;
				try
				{
					using (BRIDATO.SQL.BRIDATOBddMySQL bdd = new BRIDATO.SQL.BRIDATOBddMySQL((BRIDATO.SQL.BRIDATOBddMySQLCnx)_cnxLog))
					{
						BRIDATO.Util.BRIDATOChaineSQL chnSql = new BRIDATO.Util.BRIDATOChaineSQL(_cnxLog);
						// The first column receives an empty string and the second the server
						// time. The UUID and message pass through Quote before being placed in the
						// SQL text.
						bdd.ExecClose(string.Format(
							"INSERT INTO WEBLOG VALUE ('', NOW(), {0}, {1}, {2}, {3});",
							chnSql.Quote(enrWeblog.sUuid),
							enrWeblog.iMetier,
							enrWeblog.iClasse,
							chnSql.Quote(enrWeblog.sMsg)));
					}
				}
				catch { }
				finally
				{
					SuspendreLogs = false;
				}
			}
		}

		public BRIDATOEnrWeblog[] RecupererLogs(BRIDATOFiltreLog filtre)
		{
			// Reads through the session connection, not the shared log connection.
			BRIDATOTableWeblog tableLog = new BRIDATOTableWeblog(this.cnxDia);
			return tableLog.getLogs(filtre);
		}

		public void SupprimerLogs()
		{
			BRIDATOTableWeblog tableWeblog = new BRIDATOTableWeblog(this.cnxDia);
			tableWeblog.razTable();
		}
	}
}
