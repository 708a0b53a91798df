/*
 * Converts between BRIDATOEnrTiers records and Tiers entities, with the same save, select and
 * delete flow as the other table classes. A save loads the existing record by Id, copies every
 * field across, saves through the base class and converts the result back. A select by bank code
 * fills and returns the table's enregistrements member. Each delete path first passes the affected
 * ids to SupprimerEnregistrementsLies and only then calls the base delete; a delete by condition
 * takes those ids from a select run with the same condition.
 */
using System;
using System.Collections.Generic;
using BRIDATO.SQL;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
	public class BRIDATOTableTiers : BRIDATOTable<BRIDATOEnrTiers>
	{
		/// <summary>
		/// Cached instance behind TableBanqueLiee; read it only through that property so that it
		/// matches the current connection.
		/// </summary>
		private BRIDATOTableBanque_tiers tableBanqueLiee;

		public BRIDATOTableTiers(BRIDATOBddCnx bddcnx)
			: base(bddcnx)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrTiers);
		}

		private BRIDATOTableBanque_tiers TableBanqueLiee
		{
			get
			{
				// Rebuilt when missing or when its getCnx() differs from this table's cnx, so
				// after a connection change the child table is never bound to the old connection.
				if (tableBanqueLiee == null || tableBanqueLiee.getCnx() != cnx)
				{
					tableBanqueLiee = new BRIDATOTableBanque_tiers(cnx);
				}
				return tableBanqueLiee;
			}
		}

		public Tiers[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}

		/// <summary>
		/// Fields are copied one to one in both directions; a new column has to be added both here
		/// and in CopieEnrToEntite, or it will be lost on save or on load.
		/// </summary>
		private void CopieEntiteToEnr(Tiers entite, ref BRIDATOEnrTiers enr)
		{
			enr.iId = entite.Id;
			enr.sRs = entite.Rs;
			enr.sNumVoie = entite.NumVoie;
			enr.sNatVoie = entite.NatVoie;
			enr.sHameau = entite.Hameau;
			enr.sCplt = entite.Cplt;
			enr.sPostal = entite.Postal;
			enr.sBureau = entite.Bureau;
			enr.sTel = entite.Tel;
			enr.sFax = entite.Fax;
			enr.sInsee = entite.Insee;
			enr.sSiren = entite.Siren;
			enr.sNic = entite.Nic;
			enr.sApe = entite.Ape;
			enr.sCee = entite.Cee;
			enr.sFrp = entite.Frp;
			enr.sCdi = entite.Cdi;
			enr.sRef = entite.Ref;
            enr.sRegl = entite.Regl;
			enr.iBqeCode = entite.BqeCode;
			enr.sCptCode = entite.CptCode;
			enr.sProfession = entite.Profession;
			enr.sPrenom = entite.Prenom;
			enr.sAdrEmail = entite.AdrEmail;
			enr.sPays = entite.Pays;
			enr.sZoneOcr = entite.ZoneOcr;
			enr.sTitre = entite.Titre;
		}

		private static void CopieEnrToEntite(BRIDATOEnrTiers enr, ref Tiers entite)
		{
			entite.Id = enr.iId;
			entite.Rs = enr.sRs;
			entite.NumVoie = enr.sNumVoie;
			entite.NatVoie = enr.sNatVoie;
			entite.Hameau = enr.sHameau;
			entite.Cplt = enr.sCplt;
			entite.Postal = enr.sPostal;
			entite.Bureau = enr.sBureau;
			entite.Tel = enr.sTel;
			entite.Fax = enr.sFax;
			entite.Insee = enr.sInsee;
			entite.Siren = enr.sSiren;
			entite.Nic = enr.sNic;
			entite.Ape = enr.sApe;
			entite.Cee = enr.sCee;
			entite.Frp = enr.sFrp;
			entite.Cdi = enr.sCdi;
			entite.Ref = enr.sRef;
			entite.Regl = enr.sRegl;
			entite.BqeCode = enr.iBqeCode;
			entite.CptCode = enr.sCptCode;
			entite.Profession = enr.sProfession;
			entite.Prenom = enr.sPrenom;
			entite.AdrEmail = enr.sAdrEmail;
			entite.Pays = enr.sPays;
			entite.ZoneOcr = enr.sZoneOcr;
			entite.Titre = enr.sTitre;
		}

		public BRIDATOEnrTiers EntiteToEnr(Tiers entite)
		{
			if (entite == null)
			{
				return null;
			}
			// Same rule as for the other tables: Id 0 gives a new record, a positive Id that is
			// not found throws, and a negative Id that is not found gives a new record.
			BRIDATOEnrTiers enr = entite.Id == 0 ? new BRIDATOEnrTiers() : SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				if (entite.Id > 0)
				{
					throw new Exception(String.Format("Impossible de trouver de Tiers avec l'id : {0}", entite.Id));
				}
				enr = new BRIDATOEnrTiers();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		public BRIDATOEnrTiers[] EntiteToEnr(IEnumerable<Tiers> entites)
		{
			// recupAll runs before the conversions. Null entities are skipped, so the result can
			// be shorter than the input.
			recupAll();
			List<BRIDATOEnrTiers> enregistrements = new List<BRIDATOEnrTiers>();
			foreach (Tiers entite in entites)
			{
				if (entite != null)
				{
					enregistrements.Add(EntiteToEnr(entite));
				}
			}
			return enregistrements.ToArray();
		}

		public static Tiers EnrToEntite(BRIDATOEnrTiers enr)
		{
			if (enr == null)
			{
				return null;
			}
			Tiers entite = new Tiers();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		/// <summary>
		/// Null records are kept as null entities, so index i of the output matches index i of the
		/// input.
		/// </summary>
		public static Tiers[] EnrsToEntites(IEnumerable<BRIDATOEnrTiers> enrs)
		{
			List<Tiers> entites = new List<Tiers>();
			foreach (BRIDATOEnrTiers enr in enrs)
			{
				Tiers entite;
				if (enr == null)
				{
					entite = null;
				}
				else
				{
					entite = new Tiers();
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
			}
			return entites.ToArray();
		}

		public Tiers SauvegardeEnregistrement(Tiers entite)
		{
			if (entite == null)
			{
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			}
			// The returned Tiers is rebuilt from the saved record, so the caller's object is not
			// updated.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public Tiers[] SauvegardeEnregistrements(IEnumerable<Tiers> entites)
		{
			BRIDATOEnrTiers[] enregistrements = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enregistrements));
		}

		public Tiers SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

			public BRIDATOEnrTiers[] SelectEnrsParBqeCode(int idLie)
		{
			// For idLie 3 the condition is "(COL=3)", with COL taken from ChampPourRequete for
			// iBqeCode; the array returned is the table's own enregistrements member.
			SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrTiers).ChampPourRequete("iBqeCode"), idLie),"","");
			return enregistrements;
		}
		
		public BRIDATOEnrTiers[] SelectEnrsParBqeCode(IEnumerable<int> idsLies)
		{
			// An empty or null list skips the query and returns a new empty array.
			if (idsLies == null || idsLies.Count() == 0)
			{
				return new BRIDATOEnrTiers[0];
			}
			string listeIds = "";
			foreach (int id in idsLies)
			{
				listeIds += "," + id.ToString();
			}
			// [2, 9] is joined as ",2,9" and trimmed to "2,9", giving "(COL IN (2,9))".
			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrTiers).ChampPourRequete("iBqeCode"), listeIds.Substring(1)),"","");
			return enregistrements;
		}
			public Tiers[] SelectEntitesParBqeCode(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParBqeCode(idLies));
		}

		public Tiers[] SelectEntitesParBqeCode(int idLie)
		{
			return EnrsToEntites(SelectEnrsParBqeCode(idLie));
		}
		private void SupprimerEnregistrementsLies(int id)
		{
		
		}
		
		private void SupprimerEnregistrementsLies(IEnumerable<int> ids)
		{
		
		}

		public override bool DeleteEnregistrement(BRIDATOEnrTiers enregistrement)
		{
			// The linked-record hook runs before the row is removed. A null enregistrement throws
			// a NullReferenceException here, before the base delete is reached.
			SupprimerEnregistrementsLies(enregistrement.iId);
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// An int key is passed to the hook directly. Any other key type is loaded first to
			// find its iId; if no row is found, the hook is skipped but the base delete still
			// runs.
			if (clePrimaire is int)
			{
				SupprimerEnregistrementsLies((int)clePrimaire);
			}
			else
			{
				BRIDATOEnrTiers enr = SelectUnEnregistrement(clePrimaire);
				if (enr != null)
				{
					SupprimerEnregistrementsLies(enr.iId);
				}
			}
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// The select's count gates the hook. The ids are projected lazily from the
			// enregistrements that this select has just filled.
			if (SQLSelectEnregistrements(condition,"","") > 0)
			{
				SupprimerEnregistrementsLies(from e in enregistrements select e.iId);
			}
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrTiers[] enregistrements)
		{
			// A null or empty array returns true without calling the hook or the base delete.
			if (enregistrements == null || enregistrements.Count() == 0)
			{
				return true;
			}
			SupprimerEnregistrementsLies(from e in enregistrements select e.iId);
			return base.DeleteEnregistrements(enregistrements);
		}

		public Boolean DeleteEnregistrement(Tiers entite)
		{
			// entite.Id is an int, so the int overload is chosen; a null entite throws a
			// NullReferenceException.
			return DeleteEnregistrement(entite.Id);
		}

		public Boolean DeleteEnregistrement(int id)
		{
			// Deleting one id goes through the condition override, so the hook receives the ids
			// found by selecting "(COL=id)".
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrTiers).ChampPourRequete("iId"), id));
		}

		 public bool DeleteParBqeCode(int idLie)
		{
			// Removes every tiers with the given bank code, calling the hook for each matching row
			// through the condition override.
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrTiers).ChampPourRequete("iBqeCode"), idLie));
		}
		
		public bool DeleteParBqeCode(IEnumerable<int> idsLies)
		{
			// An empty or null list returns true without any select or delete; otherwise the ids
			// are joined as in SelectEnrsParBqeCode.
			if (idsLies == null || idsLies.Count() == 0)
			{
				return true;
			}
			string listeIds = "";
			foreach (int id in idsLies)
			{
				listeIds += "," + id.ToString();
			}
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrTiers).ChampPourRequete("iBqeCode"), listeIds.Substring(1)));
		}

	};
}
