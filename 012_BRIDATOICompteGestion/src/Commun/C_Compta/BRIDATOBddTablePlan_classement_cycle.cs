/*
 * Maps rows of the PLAN_CLASSEMENT_CYCLE table to PlanClassementCycle entities and back.
 * BRIDATOEnrPlan_classement_cycle holds one row, and its setters record every real change through
 * AjouteHistoriqueModification. BRIDATOTablePlan_classement_cycle turns entities into records by
 * loading the stored row or creating one, saves them through the base table, and converts the
 * results back into entities. It also selects and deletes rows by CYC_CODE, building SQL
 * conditions from the field name that BridatoEntityExtension.ChampPourRequete returns.
 */
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta 
{
	[BRIDATO.SQL.BRIDATOAttributTableBdd("PLAN_CLASSEMENT_CYCLE",false,false)]
	public class BRIDATOEnrPlan_classement_cycle : BRIDATO.SQL.BRIDATOEnr
	{
		[BRIDATOAttributRubriqueBdd("PCC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.rien)]
		private int private_iId; 
		[BRIDATOAttributRubriqueBdd("ARBOGED_ID", false, "-1")]
		private int private_iArbogedId; 
		[BRIDATOAttributRubriqueBdd("PCC_DEFAUT", false, "false")]
		private Boolean private_bDefaut; 
		[BRIDATOAttributRubriqueBdd("ARBOGED_CH", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.rien)]
		private String private_sArbogedCh="";
		[BRIDATOAttributRubriqueBdd("CYC_CODE", false, " ")]
		private String private_sCycCode="";
		
		public BRIDATOEnrPlan_classement_cycle()
		{
		}
		
		public override System.Type getTypeBRIDATOTable() => typeof(BRIDATOTablePlan_classement_cycle);

		public override string ToString() => $"{private_iId}";

		public int iId
		{
			get { return private_iId; }
			set 
			{
				// Setting the same value again does nothing, so only real changes are recorded;
				// the history gets the backing field name, not the property name.
				if (value != private_iId)
				{
					private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}
		public int iArbogedId
		{
			get { return private_iArbogedId; }
			set 
			{
				if (value != private_iArbogedId)
				{
					private_iArbogedId = value;
					AjouteHistoriqueModification("private_iArbogedId");
				}
			}
		}
		public String sArbogedCh
		{
			get { return private_sArbogedCh; }
			set 
			{
				// Null and empty input both become "", so the field is never null.
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sArbogedCh)
				{
					// Text longer than 255 characters is cut to its first 255.
					if (!String.IsNullOrEmpty(value) && value.Length > 255)
						value = value.Substring(0, 255);
					private_sArbogedCh = value;
					AjouteHistoriqueModification("private_sArbogedCh");
				}
			}
		}
		public String sCycCode
		{
			get { return private_sCycCode; }
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCycCode)
				{
					// Only one character is kept: setting "AB" stores "A".
					if (!String.IsNullOrEmpty(value) && value.Length > 1)
						value = value.Substring(0, 1);
					private_sCycCode = value;
					AjouteHistoriqueModification("private_sCycCode");
				}
			}
		}
		public Boolean bDefaut
		{
			get { return private_bDefaut; }
			set 
			{
				if (value != private_bDefaut)
				{
					private_bDefaut = value;
					AjouteHistoriqueModification("private_bDefaut");
				}
			}
		}
	}
	
	//------------------------------------------------------------------------------
	public class BRIDATOTablePlan_classement_cycle : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrPlan_classement_cycle>
	{
		public BRIDATOTablePlan_classement_cycle(BRIDATOBddCnx bddcnx):
				base(bddcnx, false)
		{
		}
		
		protected override System.Type getTypeEnregistrement() => typeof(BRIDATOEnrPlan_classement_cycle);

		/// <summary>
		/// Converts the records the table already holds; nothing is queried here.
		/// </summary>
		public PlanClassementCycle[] Entites => EnrsToEntites(enregistrements);

		void CopieEntiteToEnr(PlanClassementCycle entite, ref BRIDATOEnrPlan_classement_cycle enr)
		{
			enr.iId = entite.Id;
			enr.iArbogedId = entite.ArbogedId;
			enr.sArbogedCh = entite.ArbogedCh;
			enr.sCycCode = entite.CycCode;
			enr.bDefaut = entite.Defaut;
		}
		static void CopieEnrToEntite(BRIDATOEnrPlan_classement_cycle enr, ref PlanClassementCycle entite)
		{
			entite.Id = enr.iId;
			entite.ArbogedId = enr.iArbogedId;
			entite.ArbogedCh = enr.sArbogedCh;
			entite.CycCode = enr.sCycCode;
			entite.Defaut = enr.bDefaut;
		}
		
		public BRIDATOEnrPlan_classement_cycle EntiteToEnr(PlanClassementCycle entite)
		{
			if (entite == null)
				return null;
				
			// An Id of 0 means a new row and skips the lookup; any other Id loads the stored
			// record so that the copy below updates it.
			BRIDATOEnrPlan_classement_cycle enr = (entite.Id != 0) ? SelectUnEnregistrement(entite.Id) : new BRIDATOEnrPlan_classement_cycle();
			if (enr == null) 
			{
				// A missing positive Id throws (Id 7 not found throws). A missing negative Id
				// gives a new record that keeps that Id (-3 is copied as is).
				if (entite.Id > 0)
					throw new Exception($"Impossible de trouver de PlanClassementCycle avec l'id : {entite.Id}");
				enr = new BRIDATOEnrPlan_classement_cycle();
			}
			CopieEntiteToEnr(entite, ref enr);
			return (enr);
		}

		public BRIDATOEnrPlan_classement_cycle[] EntiteToEnr(IEnumerable<PlanClassementCycle> entites)
		{
			// Comme on va faire des copies, on recupere tous les enregistrements
			// Ainsi, pour chaque copie, on pourra verifier si l'enregistrement n'est pas déjà chargé
			recupAll();
			
			List<BRIDATOEnrPlan_classement_cycle> enrs = new List<BRIDATOEnrPlan_classement_cycle>();
			// Null entities are skipped, so the result can be shorter than the input and its
			// positions may not match.
			foreach (PlanClassementCycle entite in entites)
			{
				if (entite != null)
					enrs.Add(EntiteToEnr(entite));
			}
			return enrs.ToArray();
		}

		public static PlanClassementCycle EnrToEntite(BRIDATOEnrPlan_classement_cycle enr)
		{
			if (enr == null)
				return null;
				
			PlanClassementCycle entite = new PlanClassementCycle();
			CopieEnrToEntite(enr, ref entite);
			return (entite);
		}

		public static PlanClassementCycle[] EnrsToEntites(IEnumerable<BRIDATOEnrPlan_classement_cycle> enrs)
		{
			List<PlanClassementCycle> entites = new List<PlanClassementCycle>();
			foreach (BRIDATOEnrPlan_classement_cycle enr in enrs)
			{
				// Null records stay null in place, so the output has the same length and order as
				// the input.
				entites.Add((enr != null) ? EnrToEntite(enr) : null);
			}
			return entites.ToArray();
		}
		
		public PlanClassementCycle SauvegardeEnregistrement(PlanClassementCycle entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			
			// Converts the entity, saves the record through the base table, then converts the
			// returned record back, so the caller gets the saved state.
			return (EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite) )));
		}
		public PlanClassementCycle[] SauvegardeEnregistrements(IEnumerable<PlanClassementCycle> entites)
		{
			BRIDATOEnrPlan_classement_cycle[] enregs = EntiteToEnr(entites);
			return (EnrsToEntites(base.SauvegardeEnregistrements(enregs)));
		}

		public PlanClassementCycle SelectUneEntite(object clePrimaire) => EnrToEntite(SelectUnEnregistrement(clePrimaire));
	
		public BRIDATOEnrPlan_classement_cycle[] SelectEnrsParCycCode(String idLie)
		{
			// Quotes are doubled, so "O'X" gives ='O''X'. A null idLie compares the field to ''.
			SQLSelectEnregistrements(
				$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPlan_classement_cycle), "sCycCode")}='{idLie?.Replace("'", "''")}')",
				"", ""
				);
			// Returns the table's records as they stand after the select.
			return (enregistrements);
		}
		
		public BRIDATOEnrPlan_classement_cycle[] SelectEnrsParCycCode(IEnumerable<String> idsLies)
		{
			// A null or empty list returns an empty array without running a query.
			if ((idsLies == null) || (idsLies.Count() == 0))
				return new BRIDATOEnrPlan_classement_cycle[0];
			String ids = "";
			foreach (String idLie in idsLies)
			{
				ids += ", '" + idLie.Replace("'", "''") + "'";
			}
			
			SQLSelectEnregistrements(
				$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPlan_classement_cycle), "sCycCode")} IN ({ids.Substring(1)}))",
				"", ""
				);
			return (enregistrements);
		}
		
		public PlanClassementCycle[] SelectEntitesParCycCode(IEnumerable<String> idLies) => EnrsToEntites(SelectEnrsParCycCode(idLies));
		public PlanClassementCycle[] SelectEntitesParCycCode(String idLie) => EnrsToEntites(SelectEnrsParCycCode(idLie));
		
		//------------------------
		
		public override bool DeleteEnregistrement(BRIDATOEnrPlan_classement_cycle enregistrement) => (base.DeleteEnregistrement(enregistrement));
		
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// Int32 keys go straight to the base delete; any other key type first loads its
			// record.
			if (!(clePrimaire is Int32))
			{
				SelectUnEnregistrement(clePrimaire);
			}
			return (base.DeleteEnregistrement(clePrimaire));
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// Loads the matching rows with the same condition before the base delete runs.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrPlan_classement_cycle[] enregistrements)
		{
			// A null or empty array counts as success and the base delete is not called.
			if ((enregistrements == null) || (enregistrements.Count() == 0))
				return true;
				
			return base.DeleteEnregistrements(enregistrements);
		}
		
		/// <summary>
		/// entite.Id picks the int overload below, so the delete runs through a condition on iId
		/// and not through the object-key override; a null entite throws.
		/// </summary>
		public bool DeleteEnregistrement(PlanClassementCycle entite) => DeleteEnregistrement(entite.Id);
		public bool DeleteEnregistrement(int id) => DeleteEnregistrements(
				$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPlan_classement_cycle), "iId")}={id})"
				);
		/// <summary>
		/// Same quoting as SelectEnrsParCycCode: a null idLie deletes the rows whose code equals
		/// ''.
		/// </summary>
		public bool DeleteParCycCode(String idLie) => DeleteEnregistrements(
				$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPlan_classement_cycle), "sCycCode")}='{idLie?.Replace("'", "''")}')"
				);
				
		public bool DeleteParCycCode(IEnumerable<String> idsLies)
		{
			// An empty or null list deletes nothing and returns true; otherwise the IN list is
			// built as in SelectEnrsParCycCode.
			if ((idsLies == null) || (idsLies.Count() == 0))
				return true;
			String ids = "";
			foreach (String idLie in idsLies)
			{
				ids += ", '" + idLie.Replace("'", "''") + "'";
			}
			return DeleteEnregistrements(
				$"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPlan_classement_cycle), "sCycCode")} IN ({ids.Substring(1)}))"
				);
		}
	}
}
