using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	///-------------------------------------------------------------------
	/// <summary>
	///     Cette classe gère un enregistrement de la table des versions
	/// </summary>
	///-------------------------------------------------------------------
	public class BRIDATOTableVersion_d_compta : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrVersion_d_compta>
	{

		///-------------------------------------------------------------------
		/// <summary>
		///     Constructeur de la classe par défaut
		/// </summary>
		/// <param name="bddcnx">
		///     La connexion à la base de données à utiliser.
		/// </param>
		///-------------------------------------------------------------------
		public BRIDATOTableVersion_d_compta(BRIDATOBddCnx bddcnx)
			: base(bddcnx, false)
		{
		}

		///-------------------------------------------------------------------
		/// <summary>
		///     Constructeur de la classe pour les archives
		/// </summary>
		/// <param name="bddcnx">
		///     La connexion à la base de données à utiliser.
		/// </param>
		/// <param name="barchive">
		///     Indique si c'est une connexion sur une archive.
		/// </param>
		///-------------------------------------------------------------------
		public BRIDATOTableVersion_d_compta(BRIDATOBddCnx bddcnx, bool barchive = false)
			: base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrVersion_d_compta);
		}

		/// <summary>
		/// Rebuilt on every read from the loaded records, so each access yields fresh entity
		/// objects; changes to them do not reach the records until saved.
		/// </summary>
		public VersionDCompta[] Entites => EnrsToEntites(this.enregistrements);

		private void CopieEntiteToEnr(VersionDCompta entite, ref BRIDATOEnrVersion_d_compta enr)
		{
			enr.iId = entite.Id;
		}
		private static void CopieEnrToEntite(BRIDATOEnrVersion_d_compta enr, ref VersionDCompta entite)
		{
			entite.Id = enr.iId;
		}

		public BRIDATOEnrVersion_d_compta EntiteToEnr(VersionDCompta entite)
		{
			if (entite == null) return null;

			// Id 0 means a new row; any other id reloads the stored record so that fields not
			// carried by the entity keep their database values.
			BRIDATOEnrVersion_d_compta enr = entite.Id == 0 ? new BRIDATOEnrVersion_d_compta() : this.SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				// A positive id that is not found is an error, while a negative id that is not
				// found falls back to a new record.
				if (entite.Id > 0)
					throw new Exception($"Impossible de trouver de VersionDCompta avec l'id : {entite.Id}");

				enr = new BRIDATOEnrVersion_d_compta();
			}

			CopieEntiteToEnr(entite, ref enr);

			return enr;
		}

		public BRIDATOEnrVersion_d_compta[] EntiteToEnr(IEnumerable<VersionDCompta> entites)
		{
			// Loads every row first, presumably so that the per-entity lookups below can find
			// existing records without one query each.
			this.recupAll();

			List<BRIDATOEnrVersion_d_compta> lEnr = new List<BRIDATOEnrVersion_d_compta>();
			// Null entities are skipped, so the result can be shorter than the input and indexes
			// need not match.
			foreach (VersionDCompta entite in entites)
				if (entite != null)
					lEnr.Add(this.EntiteToEnr(entite));
			return lEnr.ToArray();
		}

		public static VersionDCompta EnrToEntite(BRIDATOEnrVersion_d_compta enr)
		{
			if (enr == null)
				return null;

			VersionDCompta entite = new VersionDCompta();
			CopieEnrToEntite(enr, ref entite);

			return entite;
		}
		public static VersionDCompta[] EnrsToEntites(IEnumerable<BRIDATOEnrVersion_d_compta> enrs)
		{
			List<VersionDCompta> lEntite = new List<VersionDCompta>();
			// Unlike the list-to-record direction, nulls are kept here, so positions stay aligned
			// with the input.
			foreach (var enr in enrs)
				lEntite.Add(enr == null ? null : BRIDATOTableVersion_d_compta.EnrToEntite(enr));
			return lEntite.ToArray();
		}

		public VersionDCompta SauvegardeEnregistrement(VersionDCompta entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");

			// The saved record is converted back, so the caller gets the values as stored rather
			// than its own instance.
			return EnrToEntite(this.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public VersionDCompta[] SauvegardeEnregistrements(IEnumerable<VersionDCompta> entites)
		{
			BRIDATOEnrVersion_d_compta[] enrs = EntiteToEnr(entites);

			return EnrsToEntites(this.SauvegardeEnregistrements(enrs));
		}

		public VersionDCompta SelectUneEntite(Object clePrimaire)
		{
			return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
		}

		public override bool DeleteEnregistrement(BRIDATOEnrVersion_d_compta enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(Object clePrimaire)
		{
			// A non-int key is looked up first, so the record is loaded before the base delete
			// runs.
			if (!(clePrimaire is int))
				this.SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// The matching rows are selected before the base delete, so they are loaded when it
			// runs.
			this.SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrVersion_d_compta[] enregistrements)
		{
			// An empty or null array counts as success without touching the database.
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Suppression d'une VersionDCompta dans la base de donnée.
		/// </summary>
		/// <param name="entite">Entite correspondant au versionDCompta à supprimer.</param>
		public bool DeleteEnregistrement(VersionDCompta entite)
		{
			return DeleteEnregistrement(entite.Id);
		}
		/// <summary>
		/// Suppression d'une VersionDCompta dans la base de donnée.
		/// </summary>
		/// <param name="id">Id du versionDCompta à supprimer.</param>
		public bool DeleteEnregistrement(int id)
		{
			// Deletes by condition on the mapped id column, e.g. id 5 gives "(<column>=5)", which
			// also loads the matching rows first.
			return DeleteEnregistrements($"({typeof(BRIDATOEnrVersion_d_compta).ChampPourRequete(nameof(BRIDATOEnrVersion_d_compta.iId))}={id})");
		}
	}
}
