/*
 * Maps rows of the PLAN_REFERENCE table to PlanReference entities and back, in the same way as the
 * other plan tables: the record cuts its strings to fixed lengths and records changes, and the
 * table loads or creates the record, copies the fields and saves it. Every delete path first
 * removes the linked rows in the Categorie and Racine_reference tables for the same codes, using
 * DeleteParPrCode, and only then deletes its own rows. Those linked tables are built on demand on
 * the current connection.
 */
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta 
{
	[BRIDATO.SQL.BRIDATOAttributTableBdd("PLAN_REFERENCE",false,false)]
	public class BRIDATOEnrPlan_reference : BRIDATO.SQL.BRIDATOEnr
	{
		[BRIDATOAttributRubriqueBdd("PR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.rien)]
		private String private_sId="";
		[BRIDATOAttributRubriqueBdd("PR_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.rien)]
		private String private_sLib="";
		
		public BRIDATOEnrPlan_reference()
		{
		}
		
		public override System.Type getTypeBRIDATOTable() => typeof(BRIDATOTablePlan_reference);

		public override string ToString() => $"{private_sId}";

		public String sId
		{
			get { return private_sId; }
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sId)
				{
					// Codes are cut to 3 characters: "ABCD" is stored as "ABC".
					if (!String.IsNullOrEmpty(value) && value.Length > 3)
						value = value.Substring(0, 3);
					private_sId = value;
					AjouteHistoriqueModification("private_sId");
				}
			}
		}
		public String sLib
		{
			get { return private_sLib; }
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sLib)
				{
					// Labels are cut to 30 characters.
					if (!String.IsNullOrEmpty(value) && value.Length > 30)
						value = value.Substring(0, 30);
					private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
			}
		}
	}
	
	//------------------------------------------------------------------------------
	public class BRIDATOTablePlan_reference : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrPlan_reference>
	{
		public BRIDATOTablePlan_reference(BRIDATOBddCnx bddcnx):
				base(bddcnx, false)
		{
		}
		
		protected override System.Type getTypeEnregistrement() => typeof(BRIDATOEnrPlan_reference);

		public PlanReference[] Entites => EnrsToEntites(enregistrements);

		void CopieEntiteToEnr(PlanReference entite, ref BRIDATOEnrPlan_reference enr)
		{
			enr.sId = entite.Id;
			enr.sLib = entite.Lib;
		}
		static void CopieEnrToEntite(BRIDATOEnrPlan_reference enr, ref PlanReference entite)
		{
			entite.Id = enr.sId;
			entite.Lib = enr.sLib;
		}
		
		public BRIDATOEnrPlan_reference EntiteToEnr(PlanReference entite)
		{
			if (entite == null)
				return null;
				
			// Every Id is looked up; a missing row gives a new record instead of an error.
			BRIDATOEnrPlan_reference enr = SelectUnEnregistrement(entite.Id);
			if (enr == null) 
			{
				enr = new BRIDATOEnrPlan_reference();
			}
			CopieEntiteToEnr(entite, ref enr);
			return (enr);
		}

		public BRIDATOEnrPlan_reference[] EntiteToEnr(IEnumerable<PlanReference> entites)
		{
			// Comme on va faire des copies, on recupere tous les enregistrements
			// Ainsi, pour chaque copie, on pourra verifier si l'enregistrement n'est pas déjà chargé
			recupAll();
			
			List<BRIDATOEnrPlan_reference> enrs = new List<BRIDATOEnrPlan_reference>();
			foreach (PlanReference entite in entites)
			{
				// Null entities are skipped, so the output can be shorter than the input.
				if (entite != null)
					enrs.Add(EntiteToEnr(entite));
			}
			return enrs.ToArray();
		}

		public static PlanReference EnrToEntite(BRIDATOEnrPlan_reference enr)
		{
			if (enr == null)
				return null;
				
			PlanReference entite = new PlanReference();
			CopieEnrToEntite(enr, ref entite);
			return (entite);
		}

		public static PlanReference[] EnrsToEntites(IEnumerable<BRIDATOEnrPlan_reference> enrs)
		{
			List<PlanReference> entites = new List<PlanReference>();
			foreach (BRIDATOEnrPlan_reference enr in enrs)
			{
				entites.Add((enr != null) ? EnrToEntite(enr) : null);
			}
			return entites.ToArray();
		}
		
		public PlanReference SauvegardeEnregistrement(PlanReference entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			
			// A null entity throws; otherwise the saved record is turned back into a new entity.
			return (EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite) )));
		}
		public PlanReference[] SauvegardeEnregistrements(IEnumerable<PlanReference> entites)
		{
			BRIDATOEnrPlan_reference[] enregs = EntiteToEnr(entites);
			return (EnrsToEntites(base.SauvegardeEnregistrements(enregs)));
		}

		public PlanReference SelectUneEntite(object clePrimaire) => EnrToEntite(SelectUnEnregistrement(clePrimaire));

		//------------------------
		
		private BRIDATOTableCategorie tableCategorieLiee;
		/// <summary>
		/// The linked table is created on first use and created again whenever the connection has
		/// changed, so it always works on the same connection as this table.
		/// </summary>
		private BRIDATOTableCategorie TableCategorieLiee
		{
			get
			{
				if ((tableCategorieLiee == null) || (tableCategorieLiee.getCnx() != cnx))
					tableCategorieLiee = new BRIDATOTableCategorie(cnx);
				return tableCategorieLiee;
			}
		}
		private BRIDATOTableRacine_reference tableRacineReferenceLiee;
		private BRIDATOTableRacine_reference TableRacineReferenceLiee
		{
			get
			{
				if ((tableRacineReferenceLiee == null) || (tableRacineReferenceLiee.getCnx() != cnx))
					tableRacineReferenceLiee = new BRIDATOTableRacine_reference(cnx);
				return tableRacineReferenceLiee;
			}
		}
		
		/// <summary>
		/// Linked Categorie rows go first, then Racine_reference rows, both matched by the PR code.
		/// </summary>
		private void SupprimerEnregistrementsLies(String id)
		{
			TableCategorieLiee.DeleteParPrCode(id);
			TableRacineReferenceLiee.DeleteParPrCode(id);
		}
		
		private void SupprimerEnregistrementsLies(IEnumerable<String> ids)
		{
			TableCategorieLiee.DeleteParPrCode(ids);
			TableRacineReferenceLiee.DeleteParPrCode(ids);
		}
		
		public override bool DeleteEnregistrement(BRIDATOEnrPlan_reference enregistrement)
		{
			// The linked rows are removed before this row, so none are left pointing to a deleted
			// code.
			SupprimerEnregistrementsLies(enregistrement.sId);
			return (base.DeleteEnregistrement(enregistrement));
		}
		
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A string key is taken as the code and its links are removed even if no such row
			// exists; any other key is looked up first, and links are removed only when a record
			// is found.
			if (clePrimaire is String)
			{
				SupprimerEnregistrementsLies((String)clePrimaire);
			}
			else
			{
				BRIDATOEnrPlan_reference enr = SelectUnEnregistrement(clePrimaire);
				if (enr != null)
				{
					SupprimerEnregistrementsLies(enr.sId);
				}
			}
			return (base.DeleteEnregistrement(clePrimaire));
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// The linked rows are removed only when the condition matches at least one row, using
			// the codes of the rows just loaded.
			if (SQLSelectEnregistrements(condition, "", "") > 0)
				SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
			
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrPlan_reference[] enregistrements)
		{
			// Null or empty means nothing to delete: returns true and touches neither the linked
			// tables nor the base.
			if ((enregistrements == null) || (enregistrements.Count() == 0))
				return true;
				
			SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
			return base.DeleteEnregistrements(enregistrements);
		}
		
		public bool DeleteEnregistrement(PlanReference entite) => DeleteEnregistrement(entite.Id);
		/// <summary>
		/// Goes through the condition delete above, so the linked rows of the matched code are
		/// removed too; quotes are doubled and a null id matches ''.
		/// </summary>
		public bool DeleteEnregistrement(String id) => DeleteEnregistrements(
				$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPlan_reference), "sId")}='{id?.Replace("'", "''")}')"
				);
	}
}
