/*
 * Returns the French default terminology, backed by a per-base XML cache file in the temporary
 * directory. The cached copy is used only when its stored checksum equals the checksum read from
 * the database. Otherwise the list is reloaded from the database and the file is rewritten. Either
 * way, the resulting list is also set as the connection's terminology cache.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.Util;
using TALRAVEX;
using System.IO;
using System.Xml.Serialization;

namespace BRIDATO.DiaClient.Metier
{
	public class BRIDATOMetierTerminologie : BRIDATOMetierDia
	{
		public BRIDATOMetierTerminologie(BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
		{
		}

		public BRIDATOTerminologie[] RecupererTerminologies()
		{
			FileInfo fichierCache = new FileInfo(Path.Combine(BRIDATOFile.RecupererRepertoireTemporaire(this.cnx.GenererIdentifiantBase(), string.Empty, false).FullName, "terminologies.xml"));
			BRIDATOTerminologieSwap terminologieSwap = new BRIDATOTerminologieSwap();

			BRIDATOTableTerminologie_defaut tableTerminologieDefaut = new BRIDATOTableTerminologie_defaut(cnx);
			// Computed on every call, so the database is queried even when the cache turns out to
			// be valid.
			string checkSum = tableTerminologieDefaut.getChecksum();

			bool recharger = true;
			if (fichierCache.Exists)
			{
				try
				{
					XmlSerializer serializerRes = new XmlSerializer(typeof(BRIDATOTerminologieSwap));
					using (StreamReader sr = new StreamReader(fichierCache.FullName))
					{
						terminologieSwap = (BRIDATOTerminologieSwap)serializerRes.Deserialize(sr);
					}

					// Any difference, including a missing checksum in the file, forces a reload.
					recharger = terminologieSwap.Checksum != checkSum;
				}
				catch { }
			}

			if (recharger)
			{
				if (fichierCache.Exists)
				{
					fichierCache.Delete();
				}

				// The stored checksum is the one read before loading, so the next call compares
				// against that value.
				terminologieSwap = new BRIDATOTerminologieSwap() { Checksum = checkSum, Terminologies = tableTerminologieDefaut.getTerminologies(BRIDATOEnumTerminologieLangue.FRANCE) };

				XmlSerializer serializer = new XmlSerializer(typeof(BRIDATOTerminologieSwap));
				using (StreamWriter wr = new StreamWriter(fichierCache.FullName))
				{
					serializer.Serialize(wr, terminologieSwap);
				}
			}

			// The connection cache is set on both the cached and the reloaded path.
			this.cnxDia.DefinirCacheTerminologie(terminologieSwap.Terminologies);
			return terminologieSwap.Terminologies;
		}
	}
}
