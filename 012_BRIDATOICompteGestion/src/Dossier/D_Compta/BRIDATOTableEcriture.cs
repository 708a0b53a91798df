/*
 * Converts between ECRITURE records and Ecriture entities, and runs selects and deletes on the
 * table, with ECR_CODE as the key and JNL_CODE as a filter. Saving first maps an entity to a
 * record, loading the stored row when the Id is non-zero, then maps the record returned by the
 * base back to a new entity. Conditions are built from the column name that ChampPourRequete gives
 * for a property, with single quotes doubled in string values. Every delete path first removes the
 * linked Ligne_ecriture rows by EcrCode through a lazily built table, then calls the base delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using Newtonsoft.Json.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableEcriture : BRIDATOTable<BRIDATOEnrEcriture>
	{
		/// <summary>
		/// Cache for the linked line table; read it only through TableLigne_ecritureLiee, which
		/// rebuilds it when needed.
		/// </summary>
		private BRIDATOTableLigne_ecriture tableLigne_ecritureLiee;


		#region constructeurs

		public BRIDATOTableEcriture(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}

		public BRIDATOTableEcriture(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}

		#endregion

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrEcriture);
		}

		public int SelectEnrsParCondition(string psCondition = "", string psOrderBy="", string psLimit = "")
		{
			return base.SQLSelectEnregistrements(psCondition, psOrderBy, psLimit);
		}
		/// <summary>
		/// Rebuilt when it is null or when its connection differs from this table's cnx, so child
		/// deletes always use the current connection.
		/// </summary>
		private BRIDATOTableLigne_ecriture TableLigne_ecritureLiee
		{
			get
			{
				if (tableLigne_ecritureLiee == null || tableLigne_ecritureLiee.getCnx() != cnx)
				{
					tableLigne_ecritureLiee = new BRIDATOTableLigne_ecriture(cnx);
				}

				return tableLigne_ecritureLiee;
			}
		}

		/// <summary>
		/// Converts the currently loaded enregistrements on each read, so every call returns new
		/// entity objects.
		/// </summary>
		public ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}

		/// <summary>
		/// Each assignment goes through the record's setters, so strings are truncated and only
		/// fields that actually changed are reported to the base.
		/// </summary>
		private void CopieEntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture entite, ref BRIDATOEnrEcriture enr)
		{
			enr.iId = entite.Id;
			enr.iAnnee = entite.Annee;
			enr.iMois = entite.Mois;
			enr.sMon = entite.Mon;
			enr.iEic = entite.Eic;
			enr.dTrans = entite.Trans;
			enr.bExt = entite.Ext;
			enr.sRef = entite.Ref;
			enr.sJnlCode = entite.JnlCode;
			enr.sGed = entite.Ged;
			enr.sColBloque = entite.ColBloque;
			enr.iCodeMdb = entite.CodeMdb;
			enr.dDateImport = entite.DateImport;
			enr.dDateSai = entite.DateSai;
			enr.sColSai = entite.ColSai;
			enr.dDateVal = entite.DateVal;
			enr.sColVal = entite.ColVal;
			enr.iNumFec = entite.NumFec;
			enr.dIcompta = entite.Icompta;
			enr.sUrl = entite.Url;
			enr.sNote = entite.Note;
			enr.iStatut = entite.Statut;
			enr.sVerifPaniere = entite.VerifPaniere;
			enr.sEncours = entite.Encours;
			enr.dDateValeurIcompte = entite.DateValeurIcompte;
			enr.sVerif = entite.Verif;

		}

		private static void CopieEnrToEntite(BRIDATOEnrEcriture enr, ref ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture entite)
		{
			entite.Id = enr.iId;
			entite.Annee = enr.iAnnee;
			entite.Mois = enr.iMois;
			entite.Mon = enr.sMon;
			entite.Eic = enr.iEic;
			entite.Trans = enr.dTrans;
			entite.Ext = enr.bExt;
			entite.Ref = enr.sRef;
			entite.JnlCode = enr.sJnlCode;
			entite.Ged = enr.sGed;
			entite.ColBloque = enr.sColBloque;
			entite.CodeMdb = enr.iCodeMdb;
			entite.DateImport = enr.dDateImport;
			entite.DateSai = enr.dDateSai;
			entite.ColSai = enr.sColSai;
			entite.DateVal = enr.dDateVal;
			entite.ColVal = enr.sColVal;
			entite.NumFec = enr.iNumFec;
			entite.Icompta = enr.dIcompta;
			entite.Url = enr.sUrl;
			entite.Note = enr.sNote;
			entite.Statut = enr.iStatut;
			entite.VerifPaniere = enr.sVerifPaniere;
			entite.Encours = enr.sEncours;
			entite.DateValeurIcompte = enr.dDateValeurIcompte;
			entite.Verif = enr.sVerif;
		}

		public BRIDATOEnrEcriture EntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture entite)
		{
			if (entite == null)
			{
				return null;
			}

			// Id 0 means a new row. Any other Id loads the stored row so that its unchanged fields
			// are not reported as modified.
			BRIDATOEnrEcriture enr = entite.Id == 0 ? new BRIDATOEnrEcriture() : SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				// A positive Id with no stored row throws. A negative Id, for example -5, falls
				// through to a new record that then takes iId -5 from the entity.
				if (entite.Id > 0)
				{
					throw new Exception($"Impossible de trouver de Ecriture avec l'id : {entite.Id}");
				}

				enr = new BRIDATOEnrEcriture();
			}

			CopieEntiteToEnr(entite, ref enr);


			return enr;
		}

		public BRIDATOEnrEcriture[] EntiteToEnr(IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture> entites)
		{
			// recupAll is called once before the loop; each non-null entity is then mapped through
			// the single-entity overload.
			recupAll();
			List<BRIDATOEnrEcriture> listeEnr = new List<BRIDATOEnrEcriture>();
			foreach (ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture entite in entites)
			{
				// Null entities are skipped, so the result can be shorter than the input and
				// positions do not line up.
				if (entite != null)
				{
					listeEnr.Add(EntiteToEnr(entite));
				}
			}

			return listeEnr.ToArray();
		}
		public static ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture EnrToEntite(BRIDATOEnrEcriture enr)
		{
			// Null in gives null out; otherwise a new entity is filled from every property.
			if (enr == null)
			{
				return null;
			}

			ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture entite = new ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture();
			CopieEnrToEntite(enr, ref entite);


			return entite;
		}

		public static ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture[] EnrsToEntites(IEnumerable<BRIDATOEnrEcriture> enrs)
		{
			List<ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture> liste = new List<ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture>();
			foreach (BRIDATOEnrEcriture enr in enrs)
			{
				// Null records stay as null entries, so the output keeps the input's order and
				// length.
				liste.Add(enr == null ? null : BRIDATOTableEcriture.EnrToEntite(enr));
			}

			return liste.ToArray();
		}

		public ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture SauvegardeEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture entite)
		{
			if (entite == null)
			{
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			}

			// The returned entity comes from the record the base save returns, not from the
			// argument.
			return BRIDATOTableEcriture.EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture[] SauvegardeEnregistrements(
			IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture> entites)
		{
			// Null entities are dropped during conversion, so the result may have fewer entries
			// than the input.
			BRIDATOEnrEcriture[] enrs = EntiteToEnr(entites);
			return BRIDATOTableEcriture.EnrsToEntites(base.SauvegardeEnregistrements(enrs));
		}

		public ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
		}


		public BRIDATOEnrEcriture[] SelectEnrsParJnlCode(string idLie)
		{
			// A null idLie puts nothing between the quotes, so the condition matches an empty
			// journal code. The method returns the table's loaded array after the select.
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrEcriture).ChampPourRequete("sJnlCode")}='{idLie?.Replace("'", "''")}')");
			return enregistrements;
		}

		public BRIDATOEnrEcriture[] SelectEnrsParJnlCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
			{
				return new BRIDATOEnrEcriture[0];
			}

			// For the ids "AC" and "B'Q", sIds becomes ", 'AC', 'B''Q'", and Substring(1) drops
			// the leading comma before it is placed in IN ( ... ).
			string sIds = "";
			foreach (string id in idsLies)
			{
				sIds += ", '" + id.ToString().Replace("'", "''") + "'";
			}

			SQLSelectEnregistrements($"({typeof(BRIDATOEnrEcriture).ChampPourRequete("sJnlCode")} IN ({sIds.Substring(1)}))");
			return enregistrements;
		}

		public ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture[] SelectEntitesParJnlCode(IEnumerable<string> idLies)
		{
			return EnrsToEntites(SelectEnrsParJnlCode(idLies));
		}
		public ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture[] SelectEntitesParJnlCode(string idLie)
		{
			return EnrsToEntites(SelectEnrsParJnlCode(idLie));
		}
		private void SupprimerEnregistrementsLies(int id)
		{
			TableLigne_ecritureLiee.DeleteParEcrCode(id);
		}
		private void SupprimerEnregistrementsLies(IEnumerable<int> ids)
		{
			TableLigne_ecritureLiee.DeleteParEcrCode(ids);
		}

		/// <summary>
		/// Child lines are deleted before the parent row.
		/// </summary>
		public override bool DeleteEnregistrement(BRIDATOEnrEcriture enregistrement)
		{
			SupprimerEnregistrementsLies(enregistrement.iId);
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// An int key is used directly as ECR_CODE; any other key type is first loaded to read
			// its iId, and if no row is found no child lines are deleted.
			if (clePrimaire is int)
			{
				SupprimerEnregistrementsLies((int)clePrimaire);
			}
			else
			{
				BRIDATOEnrEcriture enrs = SelectUnEnregistrement(clePrimaire);
				if (enrs != null)
				{
					SupprimerEnregistrementsLies(enrs.iId);
				}
			}

			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// This select replaces the loaded enregistrements with the rows that will be deleted,
			// so their ids can be passed to the child delete.
			if (SQLSelectEnregistrements(condition) > 0)
			{
				SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
			}
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrEcriture[] enregistrements)
		{
			// Null or empty input returns true without touching the database.
			if (enregistrements == null || enregistrements.Count() == 0)
			{
				return true;
			}

			SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
			return base.DeleteEnregistrements(enregistrements);
		}

		public bool DeleteEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture entite)
		{
			// entite.Id resolves to the int overload below, which deletes through a condition and
			// so also removes the child lines.
			return DeleteEnregistrement(entite.Id);
		}
		public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrEcriture).ChampPourRequete("iId")}={id})");
		}


		public bool DeleteParJnlCode(string idLie)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrEcriture).ChampPourRequete("sJnlCode")}='{idLie?.Replace("'", "''")}')");
		}
		public bool DeleteParJnlCode(IEnumerable<string> idsLies)
		{
			// Same quoting and IN list as SelectEnrsParJnlCode; empty input returns true without
			// running a delete.
			if (idsLies == null || idsLies.Count() == 0)
			{
				return true;
			}

			string sIds = "";
			foreach (string id in idsLies)
			{
				sIds += ", '" + id.ToString().Replace("'", "''") + "'";
			}

			return DeleteEnregistrements($"({typeof(BRIDATOEnrEcriture).ChampPourRequete("sJnlCode")} IN ({sIds.Substring(1)}))");
		}

	}
}
