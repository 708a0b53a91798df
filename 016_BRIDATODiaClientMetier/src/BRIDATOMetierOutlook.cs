using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BRIDATO.DiaClient.Metier
{
	/// <summary>
	/// Métier pour VS Outlook
	/// </summary>
	public class BRIDATOMetierOutlook : BRIDATOMetierDia
	{
		/// <summary>
		/// constructeur de l'objet BRIDATOMetierOutlook
		/// </summary>
		/// <param name="cnx">instance sql de DIA</param>
		public BRIDATOMetierOutlook(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

		/// <summary>
		/// Récupère la date du dernier traitement de la synchronisation de la base Outlook
		/// </summary>
		/// <returns></returns>
		public DateTime? RecupererDerniereDateSynchroOutlook()
		{
			List<string> aListeDateSynchros = new List<string>();

			string[] strParams = { "DATES_CONTACTS", "DATES_PLANNINGS", "DATES_TACHES" };
			// Each column code of the CONFIG parameter is taken as a user whose three sync dates
			// are read.
			var cols = cnxDia.parametres.RecupererParametresEnBase("SYNCHRO_OUTLOOK", "CONFIG", null, null).Select(T => T.sColCode);
			foreach (string strUtil in cols)
			{
				foreach (string strParam in strParams)
				{
					string strParamDates = cnxDia.parametres.RecupererParametreEnBase("SYNCHRO_OUTLOOK", strParam, strUtil, null)?.sValeur;

					if (!string.IsNullOrEmpty(strParamDates))
					{
						// Only the first tab-separated field is used, and Split always returns at
						// least one element, so the length test always passes.
						string[] valeurs = strParamDates.Split('\t');

						if (valeurs.Length >= 1)
						{
							StringBuilder strDateHeure = new StringBuilder(valeurs[0]);
							// Short values are padded with zeros to 14 characters, so "20240105"
							// becomes "20240105000000", which is midnight.
							while (strDateHeure.Length < 14)
							{
								strDateHeure.Append("0");
							}

							if (BRIDATODate.DateValide(strDateHeure.ToString(0, 14)))
							{
								// Longer values are cut to 14 characters. Because all entries have
								// the same fixed width, Max on the strings picks the latest date.
								aListeDateSynchros.Add(strDateHeure.ToString(0, 14));
							}
						}
					}
				}
			}

			if (aListeDateSynchros.Count > 0)
			{
				return BRIDATODate.DateChaineVersDateTime(aListeDateSynchros.Max());
			}

			// Null means no user had a valid date, either because no parameter was set or because
			// every value was rejected.
			return null;
		}
	}
}
