/*
 * Gives table-level access to PARAM_EDITION_DA and translates between BRIDATOEnrParam_edition_da
 * records and ParamEditionDa entities. A save turns the entity into a record, reloading the stored
 * row first when the Id is not 0. It then calls the base SauvegardeEnregistrement(s) and builds
 * the returned entity from the record that call returns. Deletes by entity or id become a
 * condition on the iId column. That condition goes to DeleteEnregistrements(string), which selects
 * the matching rows before delegating to the base class. Entites exposes the records currently
 * held in the inherited enregistrements collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Common;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// TABLE : PARAM_EDITION_DA
    /// </summary> 
    public partial class BRIDATOTableParam_edition_da : BRIDATOTable<BRIDATOEnrParam_edition_da>
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public BRIDATOTableParam_edition_da(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{ }
		public BRIDATOTableParam_edition_da(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{ }
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrParam_edition_da);
		}

		/// <summary>
		/// Converts whatever is currently loaded in enregistrements, so its content depends on the
		/// last select. A null record gives a null entry.
		/// </summary>
		public ParamEditionDa[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}
		/// <summary>
		/// Copies through the record's setters, so text is normalised and truncated, and only
		/// fields whose value really changes are added to the modification history.
		/// </summary>
		private void CopieEntiteToEnr(ParamEditionDa entite, ref BRIDATOEnrParam_edition_da enr)
		{
			enr.iId = entite.Id;
			enr.sCycCode = entite.CycCode;
			enr.sNom = entite.Nom;
			enr.sOptions = entite.Options;
			enr.iOrdre = entite.Ordre;
			enr.bInclus = entite.Inclus;
		}
		private static void CopieEnrToEntite(BRIDATOEnrParam_edition_da enr, ref ParamEditionDa entite)
		{
			entite.Id = enr.iId;
			entite.CycCode = enr.sCycCode;
			entite.Nom = enr.sNom;
			entite.Options = enr.sOptions;
			entite.Ordre = enr.iOrdre;
			entite.Inclus = enr.bInclus;
		}
		public BRIDATOEnrParam_edition_da EntiteToEnr(ParamEditionDa entite)
		{
			if (entite == null) { return null; }
			BRIDATOEnrParam_edition_da enr;
			// Id 0 means a new row, so a blank record is built. Any other Id loads the stored row,
			// and copying onto it then records only the fields that differ.
			enr = (entite.Id == 0) ? new BRIDATOEnrParam_edition_da() : SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				// A positive Id with no stored row throws. A negative Id with no row falls back to
				// a new, blank record.
				if (entite.Id > 0)
					throw new Exception($"Impossible de trouver de ParamEditionDa avec l'id : {entite.Id}");
				enr = new BRIDATOEnrParam_edition_da();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
		public BRIDATOEnrParam_edition_da[] EntiteToEnr(IEnumerable<ParamEditionDa> entites)
		{
			recupAll();
			List<BRIDATOEnrParam_edition_da> enrs = new List<BRIDATOEnrParam_edition_da>();
			foreach (ParamEditionDa entite in entites)
			{
				// Null entities are skipped, so the result can be shorter than the input.
				if (entite == null) { continue; }
				enrs.Add(EntiteToEnr(entite));
			}
			return enrs.ToArray();
		}
		public static ParamEditionDa EnrToEntite(BRIDATOEnrParam_edition_da enr)
		{
			if (enr == null) { return null; }
			ParamEditionDa entite = new ParamEditionDa();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		public static ParamEditionDa[] EnrsToEntites(IEnumerable<BRIDATOEnrParam_edition_da> enrs)
		{
			List<ParamEditionDa> entites = new List<ParamEditionDa>();
			foreach (BRIDATOEnrParam_edition_da enr in enrs)
			{
				// Unlike EntiteToEnr, null records are kept as null entries, so the output has the
				// same length and order as the input.
				ParamEditionDa entite = (enr == null ? null : new ParamEditionDa());
				if (entite != null)
				{
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
			}
			return entites.ToArray();
		}
		public ParamEditionDa SauvegardeEnregistrement(ParamEditionDa entite)
		{
			// Null is rejected here, because EntiteToEnr would return null for it.
			if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public ParamEditionDa[] SauvegardeEnregistrements(IEnumerable<ParamEditionDa> entites)
		{
			BRIDATOEnrParam_edition_da[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		public ParamEditionDa SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		public override bool DeleteEnregistrement(BRIDATOEnrParam_edition_da enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A key that is not an int is first looked up with SelectUnEnregistrement before the
			// base delete runs.
			if (!(clePrimaire is int))
			{
				SelectUnEnregistrement(clePrimaire);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// Loads the rows matching the condition into enregistrements before the base delete
			// runs with the same condition.
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrParam_edition_da[] enregistrements)
		{
			// A null or empty array counts as success and never reaches the base class.
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			return base.DeleteEnregistrements(enregistrements);
		}
		public bool DeleteEnregistrement(ParamEditionDa entite)
		{
			// entite must not be null, because its Id is read directly.
			return DeleteEnregistrement(entite.Id);
		}
		public bool DeleteEnregistrement(int id)
		{
			// Builds a condition such as (column=7) from the column name of iId. The id is an int,
			// so it needs no quoting, and the delete goes through the select-then-delete override
			// above.
			return DeleteEnregistrements($"({typeof(BRIDATOEnrParam_edition_da).ChampPourRequete("iId")}={id})");
		}
	}
}
