/*
 * Loads, saves and deletes HISTO_ANALYTIQUE rows through the BRIDATOTable base. Saving runs entity
 * to record through EntiteToEnr, which reloads existing rows by Id, then through the base save,
 * then back to an entity, so callers get what the base returned. Selects by HLE_CODE build a WHERE
 * condition from the column name given by ChampPourRequete. They then return the table's
 * enregistrements array as left by SQLSelectEnregistrements. Deletes by id or by HLE_CODE all go
 * through DeleteEnregistrements(string).
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Table access for HISTO_ANALYTIQUE rows; converts between HistoAnalytique entities and
	/// BRIDATOEnrHisto_analytique records.
	/// </summary>
	public class BRIDATOTableHisto_analytique : BRIDATOTable<BRIDATOEnrHisto_analytique>
	{
		public BRIDATOTableHisto_analytique(BRIDATOBddCnx bddcnx) : base(bddcnx)
		{
		}
		/// <summary>
		/// barchive is passed to the base unchanged. A call with only a connection binds to the
		/// first constructor, because C# prefers the overload without optional parameters.
		/// </summary>
		public BRIDATOTableHisto_analytique(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrHisto_analytique);
		}
		/// <summary>
		/// Each read converts the current enregistrements again, so every get returns a new array
		/// of new entities.
		/// </summary>
		public HistoAnalytique[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}
		private void CopieEntiteToEnr(HistoAnalytique entite, ref BRIDATOEnrHisto_analytique enr)
		{
			enr.iId = entite.Id;
			enr.sN1 = entite.N1;
			enr.sN2 = entite.N2;
			enr.sN3 = entite.N3;
			enr.rDebOrg = entite.DebOrg;
			enr.rDebPiv = entite.DebPiv;
			enr.rCreOrg = entite.CreOrg;
			enr.rCrePiv = entite.CrePiv;
			enr.iHleCode = entite.HleCode;
			enr.rQte = entite.Qte;
		}
		private static void CopieEnrToEntite(BRIDATOEnrHisto_analytique enr, ref HistoAnalytique entite)
		{
			entite.Id = enr.iId;
			entite.N1 = enr.sN1;
			entite.N2 = enr.sN2;
			entite.N3 = enr.sN3;
			entite.DebOrg = enr.rDebOrg;
			entite.DebPiv = enr.rDebPiv;
			entite.CreOrg = enr.rCreOrg;
			entite.CrePiv = enr.rCrePiv;
			entite.HleCode = enr.iHleCode;
			entite.Qte = enr.rQte;
		}
		public BRIDATOEnrHisto_analytique EntiteToEnr(HistoAnalytique entite)
		{
			if (entite==null) 
				return null;
			// Id 0 means a row not yet saved and gets a fresh record. Any other Id is loaded
			// first, so the setters record modifications only for columns whose values the entity
			// actually changes.
			var enr = (entite.Id == 0) ? (new BRIDATOEnrHisto_analytique()): this.SelectUnEnregistrement(entite.Id);
			if (enr==null)
			{
				// When no row is found, Id 42 throws, while a negative Id such as -1 falls through
				// to a fresh record.
				if (entite.Id > 0)
					throw new Exception(String.Format("Impossible de trouver de HistoAnalytique avec l'id : {0}",entite.Id));
				enr = new BRIDATOEnrHisto_analytique();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
		public BRIDATOEnrHisto_analytique[] EntiteToEnr(IEnumerable<HistoAnalytique> entites)
		{
			// recupAll runs once before the loop; each entity is then converted by the
			// single-entity overload.
			this.recupAll();
			List<BRIDATOEnrHisto_analytique> lst = new List<BRIDATOEnrHisto_analytique>();
			foreach (var entite in entites)
			{
				// Null entities are dropped, so the result can be shorter than the input and
				// positions need not line up.
				if (entite!=null)
					lst.Add(EntiteToEnr(entite));
			}
			return lst.ToArray();
		}

		public static HistoAnalytique EnrToEntite(BRIDATOEnrHisto_analytique enr)
		{
			if (enr==null)
				return null;
			var entite = new HistoAnalytique();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		public static HistoAnalytique[] EnrsToEntites(IEnumerable<BRIDATOEnrHisto_analytique> enrs)
		{
			var lst = new List<HistoAnalytique>();
			foreach (var enr in enrs)
			{
				// A null record stays a null entry here, so, unlike the list overload of
				// EntiteToEnr, the output positions match the input.
				HistoAnalytique entite = ((enr==null) ? null: new HistoAnalytique());
				if (entite!=null)
					CopieEnrToEntite(enr, ref entite);
				lst.Add(entite);
			}
			return lst.ToArray();
		}
		public HistoAnalytique SauvegardeEnregistrement(HistoAnalytique entite)
		{
			if (entite==null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			// A null entity throws here, even though EntiteToEnr alone would return null for it.
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public HistoAnalytique[] SauvegardeEnregistrements(IEnumerable<HistoAnalytique> entites)
		{
			var enrs = EntiteToEnr(entites);
			return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
		}	
		public HistoAnalytique SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
		}
		public BRIDATOEnrHisto_analytique[] SelectEnrsParHleCode(int idLie)
		{
			// The id is an int, so it is formatted straight into the condition, for example
			// (col=5), with no quoting.
			SQLSelectEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrHisto_analytique).ChampPourRequete("iHleCode"), idLie), "", "");
			return enregistrements;
		}
		public BRIDATOEnrHisto_analytique[] SelectEnrsParHleCode(IEnumerable<int> idsLies)
		{
			// A null or empty list returns an empty array without running any query.
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrHisto_analytique[0];
			string strValeurs = "";
			foreach (var val in idsLies)
			{
				// Each id gets a leading comma and Substring(1) drops the first, so [3, 7] builds
				// ",3,7", then "3,7", and finally (col IN (3,7)).
				strValeurs += "," + val.ToString();
			}
			SQLSelectEnregistrements(String.Format("({0} IN ({1}))", typeof(BRIDATOEnrHisto_analytique).ChampPourRequete("iHleCode"), strValeurs.Substring(1)), "", "");
			return enregistrements;
		}
		public HistoAnalytique[] SelectEntitesParHleCode(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParHleCode(idLies));
		}
		public HistoAnalytique[] SelectEntitesParHleCode(int idLie)
		{
			return EnrsToEntites(SelectEnrsParHleCode(idLie));
		}
		public override bool DeleteEnregistrement(BRIDATOEnrHisto_analytique enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is int))
				this.SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			this.SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrHisto_analytique[] enregistrements)
		{
			// Having nothing to delete counts as success, and the base is not called.
			if (enregistrements==null || enregistrements.Count()==0)
				return true;
			return base.DeleteEnregistrements(enregistrements);
		}
		public bool DeleteEnregistrement(HistoAnalytique entite)

		{
			// entite.Id is an int, so this binds to DeleteEnregistrement(int) and deletes by an
			// iId condition; entite must not be null.
			return DeleteEnregistrement(entite.Id);
		}
		public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrHisto_analytique).ChampPourRequete("iId"), id));
		}
		public bool DeleteParHleCode(int idLie)
		{
			return DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrHisto_analytique).ChampPourRequete("iHleCode"), idLie));
		}
		public bool DeleteParHleCode(IEnumerable<int> idsLies)
		{
			// Uses the same empty-list shortcut and comma joining as SelectEnrsParHleCode, but
			// returns true.
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string strValeurs = "";
			foreach (var val in idsLies)
			{
				strValeurs += "," + val.ToString();
			}
			return DeleteEnregistrements(String.Format("({0} IN ({1}))", typeof(BRIDATOEnrHisto_analytique).ChampPourRequete("iHleCode"), strValeurs.Substring(1)));
		}

	}
}
