/*
 * Turns a document log record into a display entry, taking the log type's enum description as the
 * label and the record's timestamp as the date.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED.Enum;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Metier.Objet
{
	public class BRIDATOObjetGedDocumentLogs : BRIDATOObjetDia
	{
		#region Constructeur

		public BRIDATOObjetGedDocumentLogs()
		{
		}

		public BRIDATOObjetGedDocumentLogs(BRIDATOEnrDoc_log log)
		{
			Libelle = BRIDATOChaine.getEnumDescription((BRIDATOEnumTypeLog)log.iType);
			Date = log.dateheure;

			// The author comes from the first non-null of collaborator, web user, then address; if
			// all three are null, Auteur stays null.
			if (log.oCollab != null)
			{
				Auteur = log.oCollab.getLibelle(true);
			}
			else if(log.oWebuser_isuite != null)
			{
				Auteur = log.oWebuser_isuite.GetLibelle();
			}
			else if (log.oAdresse != null)
			{
				Auteur = log.oAdresse.getLibelle();
			}
		}

		#endregion

		public string Libelle;
		public string Auteur;
		public DateTime? Date;
	}
}
