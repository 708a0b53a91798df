/*
 * Maps rows of the PLAN_ECHEANCIER table to PlanEcheancier entities and back, using a text key.
 * The record class cuts its strings to fixed lengths and records each real change through
 * AjouteHistoriqueModification. The table class loads the stored row for an entity, or creates one
 * when none exists, copies the fields, saves through the base table and converts the result back.
 * Deletes by id go through an SQL condition on the key field.
 */
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta 
{
	[BRIDATO.SQL.BRIDATOAttributTableBdd("PLAN_ECHEANCIER",false,false)]
	public class BRIDATOEnrPlan_echeancier : BRIDATO.SQL.BRIDATOEnr
	{
		[BRIDATOAttributRubriqueBdd("PEC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.rien)]
		private String private_sId="";
		[BRIDATOAttributRubriqueBdd("PEC_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.rien)]
		private String private_sLib="";
		
		public BRIDATOEnrPlan_echeancier()
		{
		}
		
		public override System.Type getTypeBRIDATOTable() => typeof(BRIDATOTablePlan_echeancier);

		public override string ToString() => $"{private_sId}";

		public String sId
		{
			get { return private_sId; }
			set 
			{
				// Null and empty both become "", so an unset key is the empty string.
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sId)
				{
					// Keys longer than 10 characters are cut: "ABCDEFGHIJK" is stored as
					// "ABCDEFGHIJ".
					if (!String.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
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
					// Labels are cut to 60 characters.
					if (!String.IsNullOrEmpty(value) && value.Length > 60)
						value = value.Substring(0, 60);
					private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
			}
		}
	}
	
	//------------------------------------------------------------------------------
	public class BRIDATOTablePlan_echeancier : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrPlan_echeancier>
	{
		public BRIDATOTablePlan_echeancier(BRIDATOBddCnx bddcnx):
				base(bddcnx, false)
		{
		}
		
		protected override System.Type getTypeEnregistrement() => typeof(BRIDATOEnrPlan_echeancier);

		public PlanEcheancier[] Entites => EnrsToEntites(enregistrements);

		void CopieEntiteToEnr(PlanEcheancier entite, ref BRIDATOEnrPlan_echeancier enr)
		{
			enr.sId = entite.Id;
			enr.sLib = entite.Lib;
		}
		static void CopieEnrToEntite(BRIDATOEnrPlan_echeancier enr, ref PlanEcheancier entite)
		{
			entite.Id = enr.sId;
			entite.Lib = enr.sLib;
		}
		
		public BRIDATOEnrPlan_echeancier EntiteToEnr(PlanEcheancier entite)
		{
			if (entite == null)
				return null;
				
			// Unlike an integer key, there is no "new" value to skip: every Id, "" included, is
			// looked up, and a missing row simply gives a new record and never throws.
			BRIDATOEnrPlan_echeancier enr = SelectUnEnregistrement(entite.Id);
			if (enr == null) 
			{
				enr = new BRIDATOEnrPlan_echeancier();
			}
			CopieEntiteToEnr(entite, ref enr);
			return (enr);
		}

		public BRIDATOEnrPlan_echeancier[] EntiteToEnr(IEnumerable<PlanEcheancier> entites)
		{
			// Comme on va faire des copies, on recupere tous les enregistrements
			// Ainsi, pour chaque copie, on pourra verifier si l'enregistrement n'est pas déjà chargé
			recupAll();
			
			List<BRIDATOEnrPlan_echeancier> enrs = new List<BRIDATOEnrPlan_echeancier>();
			foreach (PlanEcheancier entite in entites)
			{
				// Null entities are dropped, so the result can be shorter than the input.
				if (entite != null)
					enrs.Add(EntiteToEnr(entite));
			}
			return enrs.ToArray();
		}

		public static PlanEcheancier EnrToEntite(BRIDATOEnrPlan_echeancier enr)
		{
			if (enr == null)
				return null;
				
			PlanEcheancier entite = new PlanEcheancier();
			CopieEnrToEntite(enr, ref entite);
			return (entite);
		}

		public static PlanEcheancier[] EnrsToEntites(IEnumerable<BRIDATOEnrPlan_echeancier> enrs)
		{
			List<PlanEcheancier> entites = new List<PlanEcheancier>();
			foreach (BRIDATOEnrPlan_echeancier enr in enrs)
			{
				// Null records are kept as null entries, so the input and output line up.
				entites.Add((enr != null) ? EnrToEntite(enr) : null);
			}
			return entites.ToArray();
		}
		
		public PlanEcheancier SauvegardeEnregistrement(PlanEcheancier entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			
			// A null entity throws before any lookup; otherwise the saved record comes back as a
			// new entity.
			return (EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite) )));
		}
		public PlanEcheancier[] SauvegardeEnregistrements(IEnumerable<PlanEcheancier> entites)
		{
			BRIDATOEnrPlan_echeancier[] enregs = EntiteToEnr(entites);
			return (EnrsToEntites(base.SauvegardeEnregistrements(enregs)));
		}

		public PlanEcheancier SelectUneEntite(object clePrimaire) => EnrToEntite(SelectUnEnregistrement(clePrimaire));

		//------------------------
		
		public override bool DeleteEnregistrement(BRIDATOEnrPlan_echeancier enregistrement) => (base.DeleteEnregistrement(enregistrement));
		
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// String keys go straight to the base delete; other key types first load their record.
			if (!(clePrimaire is String))
			{
				SelectUnEnregistrement(clePrimaire);
			}
			return (base.DeleteEnregistrement(clePrimaire));
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// Loads the rows matching the condition before the base delete.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrPlan_echeancier[] enregistrements)
		{
			// Nothing to delete counts as success, without calling the base.
			if ((enregistrements == null) || (enregistrements.Count() == 0))
				return true;
				
			return base.DeleteEnregistrements(enregistrements);
		}
		
		/// <summary>
		/// entite.Id picks the String overload, so the delete runs through the key condition below;
		/// a null entite throws.
		/// </summary>
		public bool DeleteEnregistrement(PlanEcheancier entite) => DeleteEnregistrement(entite.Id);
		/// <summary>
		/// Quotes in the id are doubled, and a null id compares the key to ''.
		/// </summary>
		public bool DeleteEnregistrement(String id) => DeleteEnregistrements(
				$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPlan_echeancier), "sId")}='{id?.Replace("'", "''")}')"
				);
	}
}
