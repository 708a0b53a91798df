/*
 * Connects section records to Entites.Dossier.D_Compta.BudgetSection objects, using the same save
 * path as the repartition table: load or create the record by Id, copy the fields, save it, then
 * convert it back. Every delete override first deletes rows of BRIDATOTableBudget through
 * DeleteParBsCode, passing the section ids, and only then deletes the sections themselves.
 * Sections can be selected or deleted by their sBrCode, either one code or a list built into an IN
 * condition. The linked budget table is created lazily and rebuilt whenever the connection
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Dossier;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	#region BRIDATOTableBudget_section

	public class BRIDATOTableBudget_section : BRIDATOTable<BRIDATOEnrBudget_section>
	{
		/// <summary>
		/// Cached linked table; always read it through TableBudgetLiee so it is created and kept on
		/// the current connection.
		/// </summary>
		private BRIDATOTableBudget tableBudgetLiee;

		public BRIDATOTableBudget_section(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}

		public BRIDATOTableBudget_section(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrBudget_section);
		}

		/// <summary>
		/// Builds a new linked table when none exists or when its connection differs from this
		/// table's cnx, so cascaded deletes run on the same connection.
		/// </summary>
		private BRIDATOTableBudget TableBudgetLiee { get { if (tableBudgetLiee == null || tableBudgetLiee.getCnx() != cnx) tableBudgetLiee = new BRIDATOTableBudget(cnx); return tableBudgetLiee; } }

		/// <summary>
		/// Rebuilt from enregistrements on every read, so it reflects whatever the last selection
		/// loaded.
		/// </summary>
		public Entites.Dossier.D_Compta.BudgetSection[] Entites { get { return EnrsToEntites(enregistrements); } }

		private void CopieEntiteToEnr(Entites.Dossier.D_Compta.BudgetSection entite, ref BRIDATOEnrBudget_section enr)
		{
			enr.sId = entite.Id;
			enr.sLib = entite.Lib;
			enr.sBrCode = entite.BrCode;
			enr.bInvers = entite.Invers;
			enr.bDetail = entite.Detail;
		}
		private static void CopieEnrToEntite(BRIDATOEnrBudget_section enr, ref Entites.Dossier.D_Compta.BudgetSection entite)
		{
			entite.Id = enr.sId;
			entite.Lib = enr.sLib;
			entite.BrCode = enr.sBrCode;
			entite.Invers = enr.bInvers;
			entite.Detail = enr.bDetail;
		}
		/// <summary>
		/// Same lookup-then-copy pattern as the repartition table: an existing section with the
		/// same Id is updated, otherwise a new record is filled.
		/// </summary>
		public BRIDATOEnrBudget_section EntiteToEnr(Entites.Dossier.D_Compta.BudgetSection entite)
		{
			if (entite == null) return null;
			BRIDATOEnrBudget_section enr = SelectUnEnregistrement(entite.Id);
			if (enr == null) enr = new BRIDATOEnrBudget_section();
			CopieEntiteToEnr(entite, ref enr);
			return (enr);
		}
		public BRIDATOEnrBudget_section[] EntiteToEnr(IEnumerable<Entites.Dossier.D_Compta.BudgetSection> entites)
		{
			recupAll();
			List<BRIDATOEnrBudget_section> enrs = new List<BRIDATOEnrBudget_section>();
			foreach (Entites.Dossier.D_Compta.BudgetSection entite in entites) if (entite != null) enrs.Add(EntiteToEnr(entite));
			return (enrs.ToArray());
		}
		public static Entites.Dossier.D_Compta.BudgetSection EnrToEntite(BRIDATOEnrBudget_section enr)
		{
			if (enr == null) return null;
			Entites.Dossier.D_Compta.BudgetSection entite = new Entites.Dossier.D_Compta.BudgetSection();
			CopieEnrToEntite(enr, ref entite);
			return (entite);
		}
		public static Entites.Dossier.D_Compta.BudgetSection[] EnrsToEntites(IEnumerable<BRIDATOEnrBudget_section> enrs)
		{
			List<Entites.Dossier.D_Compta.BudgetSection> entites = new List<Entites.Dossier.D_Compta.BudgetSection>();
			foreach (BRIDATOEnrBudget_section enr in enrs) entites.Add((enr == null) ? null : EnrToEntite(enr));
			return (entites.ToArray());
		}
		public Entites.Dossier.D_Compta.BudgetSection SauvegardeEnregistrement(Entites.Dossier.D_Compta.BudgetSection entite)
		{
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			return (EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite))));
		}
		public Entites.Dossier.D_Compta.BudgetSection[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.D_Compta.BudgetSection> entites)
		{
			BRIDATOEnrBudget_section[] enrs = EntiteToEnr(entites);
			return (EnrsToEntites(SauvegardeEnregistrements(enrs)));
		}

		public Entites.Dossier.D_Compta.BudgetSection SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}


		/// <summary>
		/// Returns the table's enregistrements after the select, so the array holds the matching
		/// sections for this code.
		/// </summary>
		public BRIDATOEnrBudget_section[] SelectEnrsParBrCode(string idLie)
		{
			SQLSelectEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBudget_section), "sBrCode"), idLie?.Replace("'", "''")));
			return (enregistrements);
		}
		/// <summary>
		/// Example: ids A and O'B build the list ", 'A', 'O''B'"; Substring(1) drops the leading
		/// comma, giving (column IN ( 'A', 'O''B')). An empty or null input returns an empty array
		/// without querying.
		/// </summary>
		public BRIDATOEnrBudget_section[] SelectEnrsParBrCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0) return (new BRIDATOEnrBudget_section[0]);
			string lst = "";
			foreach (string s in idsLies) lst += ", '" + s.ToString().Replace("'", "''") + "'";
			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBudget_section), "sBrCode"), lst.Substring(1)));
			return (enregistrements);
		}
		public Entites.Dossier.D_Compta.BudgetSection[] SelectEntitesParBrCode(IEnumerable<string> idLies)
		{
			return (EnrsToEntites(SelectEnrsParBrCode(idLies)));
		}
		public Entites.Dossier.D_Compta.BudgetSection[] SelectEntitesParBrCode(string idLie)
		{
			return (EnrsToEntites(SelectEnrsParBrCode(idLie)));
		}

		/// <summary>
		/// Deletes the budget rows whose BS code equals this section id, so no budget row is left
		/// pointing at a deleted section.
		/// </summary>
		private void SupprimerEnregistrementsLies(string id)
		{
			TableBudgetLiee.DeleteParBsCode(id);
		}
		private void SupprimerEnregistrementsLies(IEnumerable<string> ids)
		{
			TableBudgetLiee.DeleteParBsCode(ids);
		}
		/// <summary>
		/// The linked budget rows are deleted before the section itself.
		/// </summary>
		public override bool DeleteEnregistrement(BRIDATOEnrBudget_section enregistrement)
		{
			SupprimerEnregistrementsLies(enregistrement.sId);
			return base.DeleteEnregistrement(enregistrement);
		}
		/// <summary>
		/// A string key is used directly as the section id; any other key type loads the record to
		/// read its sId, and if no record is found, nothing linked is deleted.
		/// </summary>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (clePrimaire is string) SupprimerEnregistrementsLies((string)clePrimaire);
			else
			{
				BRIDATOEnrBudget_section enr = SelectUnEnregistrement(clePrimaire);
				if (enr != null) SupprimerEnregistrementsLies(enr.sId);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		/// <summary>
		/// The selection fills enregistrements with the sections that match the condition, and
		/// their ids drive the cascade; when nothing matches, the cascade is skipped but the base
		/// delete still runs.
		/// </summary>
		public override bool DeleteEnregistrements(string condition)
		{
			if (SQLSelectEnregistrements(condition) > 0) SupprimerEnregistrementsLies(from e in enregistrements select e.sId);
			return base.DeleteEnregistrements(condition);
		}
		/// <summary>
		/// An empty or null array returns true without deleting linked rows or sections.
		/// </summary>
		public override bool DeleteEnregistrements(BRIDATOEnrBudget_section[] enregistrements)
		{
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			SupprimerEnregistrementsLies(from e in enregistrements select e.sId);
			return (base.DeleteEnregistrements(enregistrements));
		}
		public bool DeleteEnregistrement(Entites.Dossier.D_Compta.BudgetSection entite)
		{
			return DeleteEnregistrement(entite.Id);
		}
		/// <summary>
		/// Routed through the condition overload so the cascade on linked budget rows also applies.
		/// </summary>
		public bool DeleteEnregistrement(string id)
		{
			return DeleteEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBudget_section), "sId"), id?.Replace("'", "''")));
		}
		/// <summary>
		/// Deletes every section tied to one repartition code, and each deleted section's budget
		/// rows go through the cascade in DeleteEnregistrements(string).
		/// </summary>
		public bool DeleteParBrCode(string idLie)
		{
			return DeleteEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBudget_section), "sBrCode"), idLie?.Replace("'", "''")));
		}
		/// <summary>
		/// The IN list is built as in SelectEnrsParBrCode, and an empty or null input returns true
		/// without touching the database.
		/// </summary>
		public bool DeleteParBrCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0) return true;
			string lst = "";
			foreach (string s in idsLies) lst += ", '" + s.ToString().Replace("'", "''") + "'";
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBudget_section), "sBrCode"), lst.Substring(1)));
		}
	}
	#endregion

}
