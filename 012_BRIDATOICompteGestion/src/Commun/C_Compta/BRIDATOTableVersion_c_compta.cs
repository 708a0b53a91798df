using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
	/// <summary>
	/// Table access for VERSION; converts between VersionCCompta entities and
	/// BRIDATOEnrVersion_c_compta records and wraps the base save, select and delete calls.
	/// </summary>
	public class BRIDATOTableVersion_c_compta : BRIDATOTable<BRIDATOEnrVersion_c_compta>
	{
		public BRIDATOTableVersion_c_compta(BRIDATOBddCnx bddcnx)
			: base(bddcnx, false)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrVersion_c_compta);
		}


		public VersionCCompta[] Entites
		{
			get { return EnrsToEntites(enregistrements); }
		}

		/// <summary>
		/// Copie d'une entité VersionCCompta dans un enregistrement
		/// </summary>
		/// <param name="entite">Entité VersionCCompta source</param>
		/// <param name="enr">Enregistrement BRIDATOEnrVersion_c_compta destination</param>
		private void CopieEntiteToEnr(VersionCCompta entite, ref BRIDATOEnrVersion_c_compta enr)
		{
			enr.iId = entite.Id;
		}

		/// <summary>
		/// Copie d'un enregistrement BRIDATOEnrVersion_c_compta dans une entité VersionCCompta
		/// </summary>
		/// <param name="enr">Enregistrement BRIDATOEnrVersion_c_compta source</param>
		/// <param name="entite">Entité VersionCCompta destination</param>
		private static void CopieEnrToEntite(BRIDATOEnrVersion_c_compta enr, ref VersionCCompta entite)
		{
			entite.Id = enr.iId;
		}

		/// <summary>
		/// Initialisation d'un enregistrement BRIDATOEnrVersion_c_compta pour y injecter les données de l'entité donnée
		/// </summary>
		/// <param name="entite">Entité VersionCCompta dont les données sont à injecter dans l'enregistrement</param>
		/// <returns>Renvoi de l'enregistrement BRIDATOEnrVersion_c_compta initialisé.<br/>
		/// Dans le cas où l'entité existe en base de donnée, l'enregistrement est initialisé avec les données daltées provenant de cette base.<br/>
		/// Dans le cas où l'entité n'existe pas en base de donnée, un nouvel enregistrement est créé et renvoyé par la méthode.</returns>
		public BRIDATOEnrVersion_c_compta EntiteToEnr(VersionCCompta entite)
		{
			if (entite == null) return null;
			
			// Id 0 means a new entity and skips the database lookup; any other id is loaded first
			// so the update starts from the stored row.
			BRIDATOEnrVersion_c_compta enr = entite.Id == default(int) ? new BRIDATOEnrVersion_c_compta() : SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				// A positive id that no longer exists is an error, while a negative id not found
				// falls back to a new record.
				if (entite.Id > 0) throw new Exception(string.Format("Impossible de trouver de VersionCCompta avec l'id : {0}", entite.Id));
				enr = new BRIDATOEnrVersion_c_compta();
			}

			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		/// <summary>
		/// Récupération d'un tableau d'enregistrements BRIDATOEnrVersion_c_compta correspondant au données spécifiées dans l'argument
		/// </summary>
		/// <param name="entites">Collection d'entités VersionCCompta source</param>
		/// <returns>Renvoi d'un tableau d'enregistrements BRIDATOEnrVersion_c_compta initialisé avec les données de l'agrument source.</returns>
		public BRIDATOEnrVersion_c_compta[] EntiteToEnr(IEnumerable<VersionCCompta> entites)
		{
			// Loads all rows once up front, so the per-entity lookups below can be served from
			// what is already loaded instead of one query each.
			recupAll();
			// Null entities are dropped, so the returned array can be shorter than the input and
			// positions do not line up.
			return entites.Where(entite => entite != null).Select(EntiteToEnr).ToList().ToArray();
		}

		/// <summary>
		/// Initialisation d'une entité VersionCCompta avec les données stockées dans l'enregistrement fourni en entrée.
		/// </summary>
		/// <param name="enr">Enregistrement BRIDATOEnrVersion_c_compta contenant les données à injecter.</param>
		/// <returns>Entité initialisée</returns>
		public static VersionCCompta EnrToEntite(BRIDATOEnrVersion_c_compta enr)
		{
			if (enr == null) return null;
			var entite = new VersionCCompta();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		/// <summary>
		/// Initialisation d'une collection d'entité VersionCCompta avec les données stockées dans le tableau d'enregistrements BRIDATOEnrVersion_c_compta fourni en entrée.
		/// </summary>
		/// <param name="enrs">Tableau d'enregistrements BRIDATOEnrVersion_c_compta contenant les données à injecter.</param>
		/// <returns>Collection d'entités initialisée</returns>
		public static VersionCCompta[] EnrsToEntites(IEnumerable<BRIDATOEnrVersion_c_compta> enrs)
		{
			var entites = new List<VersionCCompta>();
			// Null records are kept as null entries, so the output has the same length and order
			// as the input.
			foreach (var enr in enrs)
			{
				VersionCCompta entite = null;
				if (enr != null)
				{
					entite = new VersionCCompta();
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
			}
			return entites.ToArray();
		}

		/// <summary>
		/// Ecrit un enregistrement en base de données avec les données provenant de l'entité donnée.<br/>
		/// Si l'entité est nouvelle, on effectue un INSERT, sinon, on effectue un UPDATE.
		/// </summary>
		/// <param name="entite">Entité contenant les données à sauvegarder en base de donnée</param>
		/// <returns>Entité contenant l'entité enregistré (Utile en cas d'insertion pour récupérer la dernière valeur AUTO_INCREMENT)</returns>
		public VersionCCompta SauvegardeEnregistrement(VersionCCompta entite)
		{
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			// Saving goes through a record and back, so the returned entity carries values set by
			// the database on insert.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		/// <summary>
		/// Ecrit les enregistrements en base de données avec les données provenant des entités données.<br/>
		/// Si l'entité est nouvelle, on effectue un INSERT, sinon, on effectue un UPDATE.
		/// </summary>
		/// <param name="entites">Entités contenant les données à sauvegarder en base de donnée</param>
		/// <returns>Enregistrements sauvegardés</returns>
		public VersionCCompta[] SauvegardeEnregistrements(IEnumerable<VersionCCompta> entites)
		{
			var enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		/// <summary>
		/// Sélectionne un enregistrement en base de donnée à partir de sa clé primaire.
		/// </summary>
		/// <param name="clePrimaire">Valeur de la clé primaire</param>
		/// <returns>Entité correspondant à l'enregistrement en base de donnée</returns>
		public VersionCCompta SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		/// <summary>
		/// Supprime un enregistrement BRIDATOEnrVersion_c_compta.
		/// </summary>
		/// <param name="enregistrement">Enregistrement à supprimer</param>
		/// <returns>True -> l'enregistrement a été supprimé.</returns>
		public override bool DeleteEnregistrement(BRIDATOEnrVersion_c_compta enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		/// Supprime un enregistrement en fonction de sa clé primaire.
		/// <param name="clePrimaire">Clé primaire de l'enregistrement à supprimer</param>
		/// <returns>True -> l'enregistrement a été supprimé.</returns>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A key that is not an int is first selected before the base delete runs.
			if (!(clePrimaire is int))
				SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		/// <summary>
		/// Supprime un ou plusieurs enregistrements en fonction d'une condition.
		/// </summary>
		/// <param name="condition">Condition SQL permettant d'identifier le(s) enregistrement(s) à supprimer. Ex : code='0001').</param>
		/// <returns>True -> Enregistrement(s) supprimé(s) correctement.</returns>
		public override bool DeleteEnregistrements(string condition)
		{
			// The matching rows are selected before the base delete runs on the same condition.
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}

		/// <summary>
		/// Supprime une collection d'enregistrements
		/// </summary>
		/// <param name="enregistrements">Collection d'enregistrements à supprimer</param>
		/// <returns>True -> Les enregistrements ont été correctement supprimés.</returns>
		public override bool DeleteEnregistrements(BRIDATOEnrVersion_c_compta[] enregistrements)
		{
			// A null or empty array returns true without calling the base delete.
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Supprime un enregistrement en fonction d'une entité donnée.
		/// </summary>
		/// <param name="entite">Entité contenant les informations de clé primaire de l'enregistrement à supprimer</param>
		/// <returns>True -> l'enregistrement a été supprimé.</returns>
		public bool DeleteEnregistrement(VersionCCompta entite)
		{
			// A null entite throws here, before any database call.
			return DeleteEnregistrement(entite.Id);
		}

		/// <summary>
		/// Supprime un enregistrement en fonction de la valeur aglobalisée de sa clé primaire donnée en paramètre
		/// </summary>
		/// <param name="id">Valeur globale de la clé primaire de l'enregistrement à supprimer</param>
		/// <returns>True -> l'enregistrement a été supprimé.</returns>
		public bool DeleteEnregistrement(int id)
		{
			// Builds a condition of the form "(column=5)" for id 5, using the column mapped to
			// iId, and deletes through the condition path.
			return DeleteEnregistrements(
				string.Format(
					"({0}={1})",
					new object[] { typeof(BRIDATOEnrVersion_c_compta).ChampPourRequete("iId"), id }
				)
			);
		}

	}
}
