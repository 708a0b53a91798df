/*
 * Table class that turns MODELE rows into Modele entities and back, and cascades deletions to a
 * linked info table. Converting an entity to a record first fetches the existing row by id and
 * then copies the four fields onto it. Converting a record to an entity always builds new Modele
 * objects. Every delete path, whether by record, key, condition or array, first removes the
 * BRIDATOTableInfos_modele rows with a matching model code and only then calls the base delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableModele : BRIDATOTable<BRIDATOEnrModele>
	{
		/// <summary>
		/// Cache behind TableInfos_modeleLiee. It stays null until the first linked delete needs
		/// it.
		/// </summary>
		private BRIDATOTableInfos_modele tableInfos_modeleLiee = null;

		public BRIDATOTableModele(BRIDATOBddCnx bddcnx): base(bddcnx, false)
		{
		}

		public BRIDATOTableModele(BRIDATOBddCnx bddcnx, bool barchive = false): base(bddcnx, barchive)
		{
		}

		protected override System.Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrModele);
		}

		private BRIDATOTableInfos_modele TableInfos_modeleLiee
		{
			get
			{
				// The linked table is rebuilt when it is missing or when this table now uses a
				// different connection than the cached one, so linked deletes always run on the
				// current connection.
				if (tableInfos_modeleLiee == null || tableInfos_modeleLiee.getCnx() != cnx)
				{
					tableInfos_modeleLiee = new BRIDATOTableInfos_modele(cnx);
				}
				return tableInfos_modeleLiee;
			}
		}

		/// <summary>
		/// Retourne un tableau contenant tous les enregistrements de cette table dans leur format d'origine.
		/// </summary>
		public Modele[] Entites
		{
			get {
				return EnrsToEntites(enregistrements);
			}
		}

		#region CopieEntiteToEnr

		private void CopieEntiteToEnr(Modele entite, ref BRIDATOEnrModele enr)
		{
			enr.iId = entite.Id;
			enr.sLib = entite.Lib;
			enr.bDer = entite.Der;
			enr.bDefaut = entite.Defaut;
		}

		#endregion
		#region CopieEnrToEntite

		private static void CopieEnrToEntite(BRIDATOEnrModele enr, ref Modele entite)
		{
			entite.Id = enr.iId;
			entite.Lib = enr.sLib;
			entite.Der = enr.bDer;
			entite.Defaut = enr.bDefaut;
		}

		#endregion
		#region Entite To Enregistrement

		public BRIDATOEnrModele EntiteToEnr(Modele entite)
		{
			if (entite == null) return null;

			BRIDATOEnrModele enr;
			// An id of 0 means a new model. Any other id is looked up. If no row is found, a
			// positive id throws, while a negative id starts a new record. For example, a missing
			// Id 5 throws, but a missing Id -3 gives a new record that then receives iId -3.
			if (entite.Id != 0 )
			{
				enr = SelectUnEnregistrement(entite.Id);
				if (enr == null)
				{
					if (entite.Id > 0)
					{
						throw new System.Exception(string.Format("Impossible de trouver de Modele avec l'id : {0}", entite.Id));
					} else {
						enr = new BRIDATOEnrModele();
					}
				}
			}
			else
			{
				enr = new BRIDATOEnrModele();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		public BRIDATOEnrModele[] EntiteToEnr(IEnumerable<Modele> entites)
		{
			recupAll();

			List<BRIDATOEnrModele> lstEnr = new List<BRIDATOEnrModele>();

			foreach ( Modele entite in entites)
			{
				// Null entities are skipped, so the result can be shorter than the input and its
				// indexes may not line up with it.
				if (entite != null)
				{
					lstEnr.Add(EntiteToEnr(entite));
				}
			}

			return lstEnr.ToArray();
		}
		#endregion

		#region Enregistrement to Entité

		public static Modele EnrToEntite(BRIDATOEnrModele enr)
		{
			if (enr == null) return null;

			Modele entite = new Modele();

			CopieEnrToEntite(enr, ref entite);

			return entite;
		}

		public static Modele[] EnrsToEntites(IEnumerable<BRIDATOEnrModele> enrs)
		{
			List<Modele> lstEntites = new List<Modele>();

			foreach (BRIDATOEnrModele enr in enrs)
			{
				Modele entite;

				// Null records are kept as null entries, so output index i always matches input
				// index i.
				if (enr == null)
				{
					entite = null;
				}
				else
				{
					entite = new Modele();

					CopieEnrToEntite(enr, ref entite);
				}

				lstEntites.Add(entite);
			}

			return lstEntites.ToArray();
		}
		#endregion

		#region SauvegardeEnregistrement

		public Modele SauvegardeEnregistrement(Modele entite)
		{
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

			BRIDATOEnrModele enr = EntiteToEnr(entite);

			// The returned entity is built from the record handed back by the base save, not from
			// the caller's object.
			enr = SauvegardeEnregistrement(enr);
			
			return EnrToEntite(enr);
		}
		public Modele[] SauvegardeEnregistrements(IEnumerable<Modele> entites)
		{
			BRIDATOEnrModele[] enrs = EntiteToEnr(entites);

			enrs = SauvegardeEnregistrements(enrs);
			
			return EnrsToEntites(enrs);
		}
		#endregion

		#region SelectUneEntite

		public Modele SelectUneEntite(object clePrimaire)
		{
			BRIDATOEnrModele enr = SelectUnEnregistrement(clePrimaire);

			return EnrToEntite(enr);
		}

		#endregion

		#region SelectUnEnregistrementOuInsere

		#endregion

		#region Suppressions liées
		/// <summary>
		/// Both overloads remove the BRIDATOTableInfos_modele rows whose model code equals the
		/// given id or ids. Every delete override below calls them before the base delete.
		/// </summary>
		private void SupprimerEnregistrementsLies(int id)
		{
			TableInfos_modeleLiee.DeleteParModCode(id);
		}

		private void SupprimerEnregistrementsLies(IEnumerable<int> ids)
		{
			TableInfos_modeleLiee.DeleteParModCode(ids);
		}

		public override bool DeleteEnregistrement(BRIDATOEnrModele enregistrement)
		{
			SupprimerEnregistrementsLies(enregistrement.iId);
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// An int key is used directly. Any other key type is first resolved to a record, and
			// if no record is found, no linked rows are deleted before the base delete runs.
			if (clePrimaire is int)
			{
				SupprimerEnregistrementsLies((int)clePrimaire);
			}
			else
			{
				BRIDATOEnrModele tmpenr = SelectUnEnregistrement(clePrimaire);
				if (tmpenr != null)
				{
					SupprimerEnregistrementsLies(tmpenr.iId);
				}
			}
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// The count from the select decides whether linked rows are purged, and their ids are
			// read from enregistrements after the select. The LINQ query is deferred, so those ids
			// are only enumerated when DeleteParModCode walks it.
			int nb = SQLSelectEnregistrements(condition);
			if (nb > 0)
			{
				SupprimerEnregistrementsLies(from e in enregistrements select e.iId);
			}

			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrModele[] enregistrements)
		{
			// A null or empty array returns true without touching the linked table or the base.
			if (enregistrements == null || enregistrements.Count() == 0) return true;

			SupprimerEnregistrementsLies(from e in enregistrements select e.iId);

			return base.DeleteEnregistrements(enregistrements);
		}
		#endregion

		#region Suppression d'enregistrement
		public bool DeleteEnregistrement(Modele entite)
		{
			// entite.Id is an int, so this call binds to DeleteEnregistrement(int) below rather
			// than to the object overload.
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(int id)
		{
			// For id 5 this builds "(field=5)", with the field name coming from ChampPourRequete
			// for iId. It then deletes through the condition overload, so linked rows are purged
			// as well.
			string condition = string.Format("({0}={1})", typeof(BRIDATOEnrModele).ChampPourRequete("iId"), id);
			return DeleteEnregistrements(condition);
		}
		#endregion
	}
}
