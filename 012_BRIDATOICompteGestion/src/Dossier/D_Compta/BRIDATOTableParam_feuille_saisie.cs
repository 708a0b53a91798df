/*
 * Gives table-level access to PARAM_FEUILLE_SAISIE and translates between
 * BRIDATOEnrParam_feuille_saisie records and ParamFeuilleSaisie entities. A save turns the entity
 * into a record, reloading the stored row first when the Id is not 0. It then calls the base save
 * and builds the returned entities from what the base returns. Besides key-based access, rows can
 * be selected or deleted by account code, for one code or for a list. The code is written into a
 * SQL condition as a quoted literal, with single quotes doubled. Selects fill the inherited
 * enregistrements collection, and the select methods return it and Entites reads it.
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
    /// TABLE : PARAM_FEUILLE_SAISIE
    /// </summary> 
    public partial class BRIDATOTableParam_feuille_saisie : BRIDATOTable<BRIDATOEnrParam_feuille_saisie>
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public BRIDATOTableParam_feuille_saisie(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{ }
		public BRIDATOTableParam_feuille_saisie(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{ }
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrParam_feuille_saisie);
		}

		/// <summary>
		/// Entity view of the records last loaded into enregistrements. A null record gives a null
		/// entry.
		/// </summary>
		public ParamFeuilleSaisie[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}
		/// <summary>
		/// Copies through the record's setters, so account code and title are truncated and only
		/// real changes enter the history.
		/// </summary>
		private void CopieEntiteToEnr(ParamFeuilleSaisie entite, ref BRIDATOEnrParam_feuille_saisie enr)
		{
			enr.iId = entite.Id;
			enr.iOrdre = entite.Ordre;
			enr.sCptCode = entite.CptCode;
			enr.sTitre = entite.Titre;
			enr.bType = entite.Type;
		}
		private static void CopieEnrToEntite(BRIDATOEnrParam_feuille_saisie enr, ref ParamFeuilleSaisie entite)
		{
			entite.Id = enr.iId;
			entite.Ordre = enr.iOrdre;
			entite.CptCode = enr.sCptCode;
			entite.Titre = enr.sTitre;
			entite.Type = enr.bType;
		}
		public BRIDATOEnrParam_feuille_saisie EntiteToEnr(ParamFeuilleSaisie entite)
		{
			if (entite == null) { return null; }
			BRIDATOEnrParam_feuille_saisie enr;
			// Id 0 builds a blank record. Any other Id reloads the stored row before the entity
			// values are copied onto it.
			enr = (entite.Id == 0) ? new BRIDATOEnrParam_feuille_saisie() : SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				// A positive Id with no stored row throws. A negative Id with no row falls back to
				// a new record.
				if (entite.Id > 0)
					throw new Exception($"Impossible de trouver de ParamFeuilleSaisie avec l'id : {entite.Id}");
				enr = new BRIDATOEnrParam_feuille_saisie();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
		public BRIDATOEnrParam_feuille_saisie[] EntiteToEnr(IEnumerable<ParamFeuilleSaisie> entites)
		{
			recupAll();
			List<BRIDATOEnrParam_feuille_saisie> enrs = new List<BRIDATOEnrParam_feuille_saisie>();
			foreach (ParamFeuilleSaisie entite in entites)
			{
				// Null entities are dropped, so the returned array may be shorter than the input.
				if (entite == null) { continue; }
				enrs.Add(EntiteToEnr(entite));
			}
			return enrs.ToArray();
		}
		public static ParamFeuilleSaisie EnrToEntite(BRIDATOEnrParam_feuille_saisie enr)
		{
			if (enr == null) { return null; }
			ParamFeuilleSaisie entite = new ParamFeuilleSaisie();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		public static ParamFeuilleSaisie[] EnrsToEntites(IEnumerable<BRIDATOEnrParam_feuille_saisie> enrs)
		{
			List<ParamFeuilleSaisie> entites = new List<ParamFeuilleSaisie>();
			foreach (BRIDATOEnrParam_feuille_saisie enr in enrs)
			{
				// Null records give null entries, so the output keeps the input's positions.
				ParamFeuilleSaisie entite = (enr == null ? null : new ParamFeuilleSaisie());
				if (entite != null)
				{
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
			}
			return entites.ToArray();
		}
		public ParamFeuilleSaisie SauvegardeEnregistrement(ParamFeuilleSaisie entite)
		{
			// Null is rejected, because EntiteToEnr would return null for it.
			if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public ParamFeuilleSaisie[] SauvegardeEnregistrements(IEnumerable<ParamFeuilleSaisie> entites)
		{
			BRIDATOEnrParam_feuille_saisie[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		public ParamFeuilleSaisie SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public BRIDATOEnrParam_feuille_saisie[] SelectEnrsParCptCode(string idLie)
		{
			// Single quotes are doubled before the code goes inside the literal; for example,
			// O'Neil becomes 'O''Neil'. A null code gives the empty literal ''.
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrParam_feuille_saisie).ChampPourRequete("sCptCode")}='{idLie?.Replace("'", "''")}')");
			// Returns the inherited enregistrements after the select, so a later select on this
			// table replaces what this array came from.
			return enregistrements;
		}
		public BRIDATOEnrParam_feuille_saisie[] SelectEnrsParCptCode(IEnumerable<string> idsLies)
		{
			// A null or empty list returns an empty array without running a query.
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrParam_feuille_saisie[] { };
			string ids = "";
			foreach (string idLie in idsLies)
			{
				// Each code adds ", 'x'", with quotes doubled. A null element throws, because
				// ToString is called on it.
				ids += ", '" + idLie.ToString().Replace("'", "''") + "'";
			}
			// Substring(1) drops only the leading comma. For example, codes A and B give ", 'A',
			// 'B'", which becomes IN ( 'A', 'B').
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrParam_feuille_saisie).ChampPourRequete("sCptCode")} IN ({ids.Substring(1)}))");
			return enregistrements;
		}
		public ParamFeuilleSaisie[] SelectEntitesParCptCode(IEnumerable<string> idLies)
		{
			// The list form of the select, converted to entities with null records kept as null
			// entries.
			return EnrsToEntites(SelectEnrsParCptCode(idLies));
		}
		public ParamFeuilleSaisie[] SelectEntitesParCptCode(string idLie)
		{
			return EnrsToEntites(SelectEnrsParCptCode(idLie));
		}
		public override bool DeleteEnregistrement(BRIDATOEnrParam_feuille_saisie enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is int))
			{
				// A key that is not an int is first looked up with SelectUnEnregistrement before
				// the base delete.
				SelectUnEnregistrement(clePrimaire);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// Selects the rows matching the condition into enregistrements, then runs the base
			// delete with the same condition.
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrParam_feuille_saisie[] enregistrements)
		{
			// A null or empty array is treated as success and never reaches the base class.
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			return base.DeleteEnregistrements(enregistrements);
		}
		public bool DeleteEnregistrement(ParamFeuilleSaisie entite)
		{
			// entite must not be null, because its Id is read directly.
			return DeleteEnregistrement(entite.Id);
		}
		public bool DeleteEnregistrement(int id)
		{
			// The int id goes into the condition without quotes, for example (column=7).
			return DeleteEnregistrements($"({typeof(BRIDATOEnrParam_feuille_saisie).ChampPourRequete("iId")}={id})");
		}

		public bool DeleteParCptCode(string idLie)
		{
			// Uses the same quoting as SelectEnrsParCptCode, and a null code matches ''. The
			// delete goes through the select-then-delete override.
			return DeleteEnregistrements($"({typeof(BRIDATOEnrParam_feuille_saisie).ChampPourRequete("sCptCode")}='{idLie?.Replace("'", "''")}')");
		}
		public bool DeleteParCptCode(IEnumerable<string> idsLies)
		{
			// A null or empty list deletes nothing and returns true.
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string ids = "";
			foreach (string idLie in idsLies)
			{
				ids += ", '" + idLie.ToString().Replace("'", "''") + "'";
			}
			// Builds the same IN list as SelectEnrsParCptCode, with the leading comma removed, and
			// deletes every row whose code is in the list.
			return DeleteEnregistrements($"({typeof(BRIDATOEnrParam_feuille_saisie).ChampPourRequete("sCptCode")} IN ({ids.Substring(1)}))");
		}
	}
}
