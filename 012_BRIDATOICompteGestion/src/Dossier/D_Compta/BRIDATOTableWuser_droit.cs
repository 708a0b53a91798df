/*
 * Reads, converts and saves rows of WUSER_DROIT, translating between BRIDATOEnrWuser_droit records
 * and WuserDroit entities. Selections fill the base table's record list, which Entites and
 * ListeCodeFct read, so one of the select methods has to run before them. Saving turns each entity
 * into a record and hands it to the base save, then rebuilds an entity from the record that comes
 * back. An entity with id 0 gets a new record, and any other id gets the stored row. Deletion by
 * id builds a condition on the id column and goes through the condition overload, which loads the
 * matching rows before the base delete runs.
 */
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
	///     Cette classe gère un enregistrement de la table des wuserdroits
	/// </summary>
	///-------------------------------------------------------------------
	public class BRIDATOTableWuser_droit : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrWuser_droit>
	{

		///-------------------------------------------------------------------
		/// <summary>
		///     Constructeur de la classe par défaut
		/// </summary>
		/// <param name="bddcnx">
		///     La connexion à la base de données à utiliser.
		/// </param>
		///-------------------------------------------------------------------
		public BRIDATOTableWuser_droit(BRIDATOBddCnx bddcnx)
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
		public BRIDATOTableWuser_droit(BRIDATOBddCnx bddcnx, bool barchive = false)
			: base(bddcnx, barchive)
		{
		}
		
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrWuser_droit);
		}

		/// <summary>
		/// Both numbers are written straight into the condition, so (2, 15) selects rows where
		/// WUSERDRT_I_TYPE = 2 AND WUSER_ID = 15.
		/// </summary>
		public void SelectWuserDroitParTypeId(int iTypeFonction, long userISuiteID)
		{
			SelectEnregistrements($"WUSERDRT_I_TYPE = {iTypeFonction} AND WUSER_ID = {userISuiteID}");
		}

		public void SelectEnregistrements(string condition)
		{
			SQLSelectEnregistrements(condition, "", "");
		}

		/// <summary>
		/// Returns the codes of the loaded records in load order, or an empty list when none are
		/// loaded. Each read of Entites converts every record again.
		/// </summary>
		public List<string> ListeCodeFct()
		{
			List<string> lstRole = new List<string>();
			if (this.Entites.Count() > 0)
			{
				foreach (WuserDroit enregistrement in this.Entites)
				{
					lstRole.Add(enregistrement.Code);
				}
			}
			return lstRole;
		}

		/// <summary>
		/// Builds fresh entities on every access, so changing them does not change the loaded
		/// records.
		/// </summary>
		public WuserDroit[] Entites => EnrsToEntites(this.enregistrements);

		private void CopieEntiteToEnr(WuserDroit entite, ref BRIDATOEnrWuser_droit enr)
		{
			enr.iId = entite.Id;
			enr.iWuserId = entite.WuserId;
			enr.sCode = entite.Code;
			enr.iIType = entite.IType;
		}
		private static void CopieEnrToEntite(BRIDATOEnrWuser_droit enr, ref WuserDroit entite)
		{
			entite.Id = enr.iId;
			entite.WuserId = enr.iWuserId;
			entite.Code = enr.sCode;
			entite.IType = enr.iIType;
		}

		/// <summary>
		/// When the lookup finds nothing, a positive id throws. A negative id instead falls back to
		/// a new record, so -3 gets a new record with iId set to -3.
		/// </summary>
		public BRIDATOEnrWuser_droit EntiteToEnr(WuserDroit entite)
		{
			if (entite == null) return null;

			BRIDATOEnrWuser_droit enr = entite.Id == 0 ? new BRIDATOEnrWuser_droit() : this.SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				if (entite.Id > 0)
					throw new Exception($"Impossible de trouver de WuserDroit avec l'id : {entite.Id}");

				enr = new BRIDATOEnrWuser_droit();
			}

			CopieEntiteToEnr(entite, ref enr);

			return enr;
		}

		public BRIDATOEnrWuser_droit[] EntiteToEnr(IEnumerable<WuserDroit> entites)
		{
			// recupAll runs once, before the lookups done for each entity. Null entities are
			// skipped, so the result can be shorter than the input.
			this.recupAll();
			
			List<BRIDATOEnrWuser_droit> lEnr = new List<BRIDATOEnrWuser_droit>();
			foreach (WuserDroit entite in entites)
				if (entite != null)
					lEnr.Add(this.EntiteToEnr(entite));
			return lEnr.ToArray();
		}

		public static WuserDroit EnrToEntite(BRIDATOEnrWuser_droit enr)
		{
			if (enr == null)
				return null;

			WuserDroit entite = new WuserDroit();
			CopieEnrToEntite(enr, ref entite);

			return entite;
		}
		/// <summary>
		/// A null record becomes a null entry, so the output keeps the same positions as the input.
		/// </summary>
		public static WuserDroit[] EnrsToEntites(IEnumerable<BRIDATOEnrWuser_droit> enrs)
		{
			List<WuserDroit> lEntite = new List<WuserDroit>();
			foreach (var enr in enrs)
				lEntite.Add(enr == null ? null : BRIDATOTableWuser_droit.EnrToEntite(enr));
			return lEntite.ToArray();
		}

		/// <summary>
		/// The returned entity is a new object built from the record that the base save returns,
		/// not the instance passed in.
		/// </summary>
		public WuserDroit SauvegardeEnregistrement(WuserDroit entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");

			return EnrToEntite(this.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public WuserDroit[] SauvegardeEnregistrements(IEnumerable<WuserDroit> entites)
		{
			BRIDATOEnrWuser_droit[] enrs = EntiteToEnr(entites);

			return EnrsToEntites(this.SauvegardeEnregistrements(enrs));
		}

		public WuserDroit SelectUneEntite(Object clePrimaire)
		{
			return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
		}

		public override bool DeleteEnregistrement(BRIDATOEnrWuser_droit enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		/// <summary>
		/// A key that is not an int is first passed to SelectUnEnregistrement, while int keys go
		/// straight to the base delete.
		/// </summary>
		public override bool DeleteEnregistrement(Object clePrimaire)
		{
			if (!(clePrimaire is int))
				this.SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// Loads the rows that match the same condition just before the base delete runs with
			// it.
			this.SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}
		/// <summary>
		/// A null or empty array returns true without calling the base delete.
		/// </summary>
		public override bool DeleteEnregistrements(BRIDATOEnrWuser_droit[] enregistrements)
		{
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Suppression d'une WuserDroit dans la base de donnée.
		/// </summary>
		/// <param name="entite">Entite correspondant au wuserdroit à supprimer.</param>
		public bool DeleteEnregistrement(WuserDroit entite)
		{
			return DeleteEnregistrement(entite.Id);
		}
		/// <summary>
		/// Suppression d'une WuserDroit dans la base de donnée.
		/// </summary>
		/// <param name="id">Id du wuserdroit à supprimer.</param>
		public bool DeleteEnregistrement(int id)
		{
			// The column name comes from ChampPourRequete on iId, so id 12 yields "(column=12)".
			// This condition then goes through DeleteEnregistrements(string), which selects the
			// matching rows before deleting them.
			return DeleteEnregistrements($"({typeof(BRIDATOEnrWuser_droit).ChampPourRequete(nameof(BRIDATOEnrWuser_droit.iId))}={id})");
		}
	}
}
