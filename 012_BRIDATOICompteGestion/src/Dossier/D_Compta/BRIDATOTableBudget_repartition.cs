/*
 * Connects the repartition records to Entites.Dossier.D_Compta.BudgetRepartition objects and back.
 * A save runs entity to EntiteToEnr, which loads the stored record with the same Id or creates a
 * new one and copies the fields onto it, then the base SauvegardeEnregistrement, then EnrToEntite
 * on the returned record. The batch save calls recupAll once before converting the entities one by
 * one. Deletion by id builds a SQL condition on the sId column, doubles single quotes, and routes
 * it through DeleteEnregistrements(string).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Dossier;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	#region BRIDATOTableBudget_repartition

	public class BRIDATOTableBudget_repartition : BRIDATOTable<BRIDATOEnrBudget_repartition>
	{
		/// <summary>
		/// A single-argument call binds to this constructor rather than the one below with a
		/// default parameter; both pass false for the archive flag.
		/// </summary>
		public BRIDATOTableBudget_repartition(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}

		public BRIDATOTableBudget_repartition(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrBudget_repartition);
		}

		/// <summary>
		/// Converts the current enregistrements on every read, so each access builds a new array of
		/// new entities.
		/// </summary>
		public Entites.Dossier.D_Compta.BudgetRepartition[] Entites { get { return EnrsToEntites(enregistrements); } }

		/// <summary>
		/// Goes through the record's setters, so strings are truncated and only fields whose values
		/// differ from the loaded record are added to the modification history.
		/// </summary>
		private void CopieEntiteToEnr(Entites.Dossier.D_Compta.BudgetRepartition entite, ref BRIDATOEnrBudget_repartition enr)
		{
			enr.sId = entite.Id;
			enr.sLib = entite.Lib;
			enr.rBr01 = entite.Br01;
			enr.rBr02 = entite.Br02;
			enr.rBr03 = entite.Br03;
			enr.rBr04 = entite.Br04;
			enr.rBr05 = entite.Br05;
			enr.rBr06 = entite.Br06;
			enr.rBr07 = entite.Br07;
			enr.rBr08 = entite.Br08;
			enr.rBr09 = entite.Br09;
			enr.rBr10 = entite.Br10;
			enr.rBr11 = entite.Br11;
			enr.rBr12 = entite.Br12;
		}
		private static void CopieEnrToEntite(BRIDATOEnrBudget_repartition enr, ref Entites.Dossier.D_Compta.BudgetRepartition entite)
		{
			entite.Id = enr.sId;
			entite.Lib = enr.sLib;
			entite.Br01 = enr.rBr01;
			entite.Br02 = enr.rBr02;
			entite.Br03 = enr.rBr03;
			entite.Br04 = enr.rBr04;
			entite.Br05 = enr.rBr05;
			entite.Br06 = enr.rBr06;
			entite.Br07 = enr.rBr07;
			entite.Br08 = enr.rBr08;
			entite.Br09 = enr.rBr09;
			entite.Br10 = enr.rBr10;
			entite.Br11 = enr.rBr11;
			entite.Br12 = enr.rBr12;
		}
		/// <summary>
		/// Looking the record up by Id first makes saving an existing entity update its row rather
		/// than build a fresh record; if no record matches, a new one is filled instead.
		/// </summary>
		public BRIDATOEnrBudget_repartition EntiteToEnr(Entites.Dossier.D_Compta.BudgetRepartition entite)
		{
			if (entite == null) return null;
			BRIDATOEnrBudget_repartition enr = SelectUnEnregistrement(entite.Id);
			if (enr == null) enr = new BRIDATOEnrBudget_repartition();
			CopieEntiteToEnr(entite, ref enr);
			return (enr);
		}
		/// <summary>
		/// Null entities are skipped, so the returned array can be shorter than the input, and its
		/// order follows the non-null inputs.
		/// </summary>
		public BRIDATOEnrBudget_repartition[] EntiteToEnr(IEnumerable<Entites.Dossier.D_Compta.BudgetRepartition> entites)
		{
			recupAll();
			List<BRIDATOEnrBudget_repartition> enrs = new List<BRIDATOEnrBudget_repartition>();
			foreach (Entites.Dossier.D_Compta.BudgetRepartition entite in entites) if (entite != null) enrs.Add(EntiteToEnr(entite));
			return (enrs.ToArray());
		}
		public static Entites.Dossier.D_Compta.BudgetRepartition EnrToEntite(BRIDATOEnrBudget_repartition enr)
		{
			if (enr == null) return null;
			Entites.Dossier.D_Compta.BudgetRepartition entite = new Entites.Dossier.D_Compta.BudgetRepartition();
			CopieEnrToEntite(enr, ref entite);
			return (entite);
		}
		/// <summary>
		/// Null records are kept as null entries, so the output array has the same length and order
		/// as the input.
		/// </summary>
		public static Entites.Dossier.D_Compta.BudgetRepartition[] EnrsToEntites(IEnumerable<BRIDATOEnrBudget_repartition> enrs)
		{
			List<Entites.Dossier.D_Compta.BudgetRepartition> entites = new List<Entites.Dossier.D_Compta.BudgetRepartition>();
			foreach (BRIDATOEnrBudget_repartition enr in enrs) entites.Add((enr == null) ? null : EnrToEntite(enr));
			return (entites.ToArray());
		}
		/// <summary>
		/// The returned entity is rebuilt from the record that the base save returns, not from the
		/// entity passed in.
		/// </summary>
		public Entites.Dossier.D_Compta.BudgetRepartition SauvegardeEnregistrement(Entites.Dossier.D_Compta.BudgetRepartition entite)
		{
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			return (EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite))));
		}
		public Entites.Dossier.D_Compta.BudgetRepartition[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.D_Compta.BudgetRepartition> entites)
		{
			BRIDATOEnrBudget_repartition[] enrs = EntiteToEnr(entites);
			return (EnrsToEntites(SauvegardeEnregistrements(enrs)));
		}

		public Entites.Dossier.D_Compta.BudgetRepartition SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}


		public override bool DeleteEnregistrement(BRIDATOEnrBudget_repartition enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is string)) SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}
		/// <summary>
		/// An empty or null array returns true without calling the base delete.
		/// </summary>
		public override bool DeleteEnregistrements(BRIDATOEnrBudget_repartition[] enregistrements)
		{
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return (base.DeleteEnregistrements(enregistrements));
		}
		public bool DeleteEnregistrement(Entites.Dossier.D_Compta.BudgetRepartition entite)
		{
			// entite.Id is a string, so this call binds to the string overload below rather than
			// the object override.
			return DeleteEnregistrement(entite.Id);
		}
		/// <summary>
		/// Example: id O'B gives the condition (column='O''B'), where ChampPourRequete turns the
		/// property name sId into the queried field; a null id formats as (column='').
		/// </summary>
		public bool DeleteEnregistrement(string id)
		{
			return DeleteEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBudget_repartition), "sId"), id?.Replace("'", "''")));
		}
	}
	#endregion

}
