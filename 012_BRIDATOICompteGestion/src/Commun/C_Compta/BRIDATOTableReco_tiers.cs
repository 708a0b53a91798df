/*
 * Converts between BRIDATOEnrReco_tiers records and RecoTiers entities on top of the generic
 * BRIDATOTable base. A save turns the entity into a record, calls the base save, and converts the
 * result back. A lookup by tier code builds a SQL condition from the column name that
 * ChampPourRequete returns, runs SQLSelectEnregistrements and returns the enregistrements member
 * it fills, so the result belongs to the table instance and the next select changes it. Deletes by
 * id or by tier code both go through the condition-based DeleteEnregistrements, which runs a
 * select with the same condition before the base delete.
 */
using System;
using System.Collections.Generic;
using BRIDATO.SQL;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
	public class BRIDATOTableReco_tiers : BRIDATOTable<BRIDATOEnrReco_tiers>
	{
		 public BRIDATOTableReco_tiers(BRIDATOBddCnx bddcnx)
			: base(bddcnx)
		{
			
		}
	   protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrReco_tiers);
		}
		/// <summary>
		/// Converts whatever the enregistrements member holds at the time of the call, which is
		/// usually the result of the last select on this instance.
		/// </summary>
		public RecoTiers[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}

		private void CopieEntiteToEnr(RecoTiers entite, ref BRIDATOEnrReco_tiers enr)
		{
			enr.iId = entite.Id;
			enr.sType = entite.Type;
			enr.rTaux = entite.Taux;
			enr.rLeft = entite.Left;
			enr.rRight = entite.Right;
			enr.rTop = entite.Top;
			enr.rBottom = entite.Bottom;
			enr.iTierCode = entite.TierCode;
		}

		private static void CopieEnrToEntite(BRIDATOEnrReco_tiers enr, ref RecoTiers entite)
		{
			entite.Id = enr.iId;
			entite.Type = enr.sType;
			entite.Taux = enr.rTaux;
			entite.Left = enr.rLeft;
			entite.Right = enr.rRight;
			entite.Top = enr.rTop;
			entite.Bottom = enr.rBottom;
			entite.TierCode = enr.iTierCode;
		}

		public BRIDATOEnrReco_tiers EntiteToEnr(RecoTiers entite)
		{
			if (entite == null)
			{
				return null;
			}
			// An Id of 0 means a new record. Any other Id is first looked up, so that a save
			// updates the stored row.
			BRIDATOEnrReco_tiers enr = entite.Id == 0 ? new BRIDATOEnrReco_tiers() : SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				// A positive Id that is not found throws an exception. A negative Id that is not
				// found falls back to a new record, which then takes that negative Id from the
				// copy below.
				if (entite.Id > 0)
				{
					throw new Exception(String.Format("Impossible de trouver de RecoTiers avec l'id : {0}", entite.Id));
				}
				enr = new BRIDATOEnrReco_tiers();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		public BRIDATOEnrReco_tiers[] EntiteToEnr(IEnumerable<RecoTiers> entites)
		{
			// recupAll runs once before the loop. Null entries are dropped, so three inputs with
			// one null give two records, and list positions no longer match the input.
			recupAll();
			List<BRIDATOEnrReco_tiers> enregistrements = new List<BRIDATOEnrReco_tiers>();
			foreach (RecoTiers entite in entites)
			{
				if (entite != null)
				{
					enregistrements.Add(EntiteToEnr(entite));
				}
			}
			return enregistrements.ToArray();
		}

		public static RecoTiers EnrToEntite(BRIDATOEnrReco_tiers enr)
		{
			if (enr == null)
			{
				return null;
			}
			RecoTiers  entite = new RecoTiers();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		/// <summary>
		/// Unlike EntiteToEnr, a null record here stays as a null entity in the same position, so
		/// the output length always equals the input length.
		/// </summary>
		public static RecoTiers[] EnrsToEntites(IEnumerable<BRIDATOEnrReco_tiers> enrs)
		{
			List<RecoTiers> entites = new List<RecoTiers>();
			foreach (BRIDATOEnrReco_tiers enr in enrs)
			{
				RecoTiers  entite;
				if (enr == null)
				{
					entite = null;
				}
				else
				{
					entite = new RecoTiers();
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
			}
			return entites.ToArray();
		}

		public RecoTiers SauvegardeEnregistrement(RecoTiers entite)
		{
			if (entite == null)
			{
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			}
			// Chains entity to record, base save, then back to entity. The returned entity is new
			// and reflects the record after the save, not the caller's object.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public RecoTiers[] SauvegardeEnregistrements(IEnumerable<RecoTiers> entites)
		{
			BRIDATOEnrReco_tiers[] enregistrements = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enregistrements));
		}

		public RecoTiers SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public BRIDATOEnrReco_tiers[] SelectEnrsParTierCode(int idLie)
		{
			// For idLie 5 the condition is "(COL=5)", where COL is the column name
			// ChampPourRequete gives for iTierCode.
			SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrReco_tiers).ChampPourRequete("iTierCode"), idLie),"","");
			return enregistrements;
		}

		public BRIDATOEnrReco_tiers[] SelectEnrsParTierCode(IEnumerable<int> idsLies)
		{
			// A null or empty list returns an empty array without running a query, which would
			// otherwise be an invalid "IN ()".
			if (idsLies == null || idsLies.Count() == 0)
			{
				return new BRIDATOEnrReco_tiers[0];
			}
			string listeIds = "";
			foreach (int id in idsLies)
			{
				// The ids are joined with a leading comma that Substring(1) removes, so [4, 7]
				// becomes ",4,7", then "4,7", giving "(COL IN (4,7))".
				listeIds += "," + id.ToString();
			}
			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrReco_tiers).ChampPourRequete("iTierCode"), listeIds.Substring(1)),"","");
			return enregistrements;
		}

		public RecoTiers[] SelectEntitesParTierCode(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParTierCode(idLies));
		}

		public RecoTiers[] SelectEntitesParTierCode(int idLie)
		{
			return EnrsToEntites(SelectEnrsParTierCode(idLie));
		}

		public override bool DeleteEnregistrement(BRIDATOEnrReco_tiers enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is int))
			{
				SelectUnEnregistrement(clePrimaire);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// The matching rows are loaded before the base delete runs with the same condition.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrReco_tiers[] enregistrements)
		{
			// A null or empty array reports success without calling the base delete.
			if (enregistrements == null || enregistrements.Count() == 0)
			{
				return true;
			}
			return base.DeleteEnregistrements(enregistrements);
		}
		public Boolean DeleteEnregistrement(RecoTiers entite)
		{
			// entite.Id is an int, so this call resolves to the int overload below rather than the
			// object one. A null entite throws a NullReferenceException.
			return DeleteEnregistrement(entite.Id);
		}
		public Boolean DeleteEnregistrement(int id)
		{
			// Deletes by id through the condition-based override instead of the base delete by
			// key.
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrReco_tiers).ChampPourRequete("iId"), id));
		}

		public bool DeleteParTierCode(int idLie)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrReco_tiers).ChampPourRequete("iTierCode"), idLie));
		}

		public bool DeleteParTierCode(IEnumerable<int> idsLies)
		{
			// Same empty-list shortcut and comma joining as SelectEnrsParTierCode, so deleting an
			// empty list returns true with no query.
			if (idsLies == null || idsLies.Count() == 0)
			{
				return true;
			}
			string listeIds = "";
			foreach (int id in idsLies)
			{
				listeIds += "," + id.ToString();
			}
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrReco_tiers).ChampPourRequete("iTierCode"), listeIds.Substring(1)));
		}

	};



}
