/*
 * Converts between stored third-party records (BRIDATOEnrTiers) and Tiers entities, and wraps the
 * inherited table operations with selects and deletes filtered on iBqeCode or sCptCode. Saving
 * turns the entity into a record, reloading the existing row when Id is non-zero, then hands it to
 * the base save and converts the result back. Each delete path first removes rows of the bank and
 * reco tables linked by tier code, then deletes the tier rows. Most selects fill the inherited
 * enregistrements array and return it, so a later select replaces what an earlier one left there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableTiers : BRIDATOTable<BRIDATOEnrTiers>
	{
		/// <summary>
		/// Linked tables are created lazily by the properties below and kept between calls.
		/// </summary>
		BRIDATOTableBanque tableBanqueLiee;
		BRIDATOTableReco_tiers tableRecoTiersLiee;

		/// <summary>
		/// A call passing only the connection resolves to this constructor rather than the one with
		/// a defaulted barchive.
		/// </summary>
		public BRIDATOTableTiers(BRIDATOBddCnx bddcnx) : base(bddcnx)
		{
		}

		public BRIDATOTableTiers(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}

		/// <summary>
		/// Tells the base table which record type to build for each row.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrTiers);
		}
		/// <summary>
		/// Effectue une selection dans la table selon les parametres.
		/// L'ordre doit être du type 'Champ1 ASC', 'Champ2 DESC', ...
		/// </summary>
		public int SelectEnrsParCondition(string psCondition = "", string psOrderBy = "", string psLimit = "")
		{
			// Condition, order and limit go straight to the base select, and its int result is
			// returned; the rows are left in enregistrements.
			return SQLSelectEnregistrements(psCondition, psOrderBy, psLimit);
		}

		/// <summary>
		/// Rebuilt whenever its connection differs from this table's cnx, so linked deletes run on
		/// the same connection as the tier deletes.
		/// </summary>
		BRIDATOTableBanque TableBanqueLiee
		{
			get
			{
				if (tableBanqueLiee == null || tableBanqueLiee.getCnx () != cnx) {
					tableBanqueLiee = new BRIDATOTableBanque (cnx);
				}

				return tableBanqueLiee;
			}
		}

		BRIDATOTableReco_tiers TableRecoTiersLiee
		{
			get
			{
				// Same rule as the bank table: a connection change forces a new instance.
				if (tableRecoTiersLiee == null || tableRecoTiersLiee.getCnx () != cnx) {
					tableRecoTiersLiee = new BRIDATOTableReco_tiers (cnx);
				}

				return tableRecoTiersLiee;
			}
		}

		public Tiers[] Entites
		{
			get
			{
				// Converts whatever the last select left in enregistrements, building new Tiers
				// objects on each read.
				return EnrsToEntites (enregistrements);
			}
		}

		// Methodes copie
		void CopieEntiteToEnr(Tiers entite, ref BRIDATOEnrTiers enr)
		{
			#pragma warning disable 618
			// Copies every mapped column, including the Id; warning 618 (use of obsolete members)
			// is silenced around the assignments.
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
			#pragma warning restore 618
		}

		static void CopieEnrToEntite(BRIDATOEnrTiers enr, ref Tiers entite)
		{
			#pragma warning disable 618
			// Mirror of the entity-to-record copy, field for field.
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
			#pragma warning restore 618
		}

		// Methodes de conversion
		public BRIDATOEnrTiers EntiteToEnr(Tiers entite)
		{
			if (entite == null)
			{
				return null;
			}

			// Id 0 means a new row; any other Id loads the stored record so the copy overwrites it
			// instead of starting from a blank record.
			BRIDATOEnrTiers enreg = entite.Id == 0 ? new BRIDATOEnrTiers() : SelectUnEnregistrement(entite.Id);
			if (enreg == null)
			{
				// A missing positive Id throws, but a missing negative Id falls through to a blank
				// record that keeps that Id, e.g. Id -1 gives a new record with iId -1.
				if (entite.Id > 0)
				{
					throw new Exception(string.Format("Impossible de trouver de Tiers avec l'id : {0}", entite.Id));
				}

				enreg = new BRIDATOEnrTiers();
			}

			CopieEntiteToEnr(entite, ref enreg);

			return enreg;
		}

		public BRIDATOEnrTiers[] EntiteToEnr(IEnumerable<Tiers> entites)
		{
			// recupAll runs once, before any tier is looked up by Id in the loop.
			recupAll();

			List<BRIDATOEnrTiers> enrs = new List<BRIDATOEnrTiers>();
			foreach (Tiers tiers in entites)
			{
				// Null entries are dropped, so the result can be shorter than the input.
				if (tiers != null)
				{
					BRIDATOEnrTiers enr = EntiteToEnr(tiers);
					enrs.Add(enr);
				}
			}

			return enrs.ToArray();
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

		public static Tiers[] EnrsToEntites(IEnumerable<BRIDATOEnrTiers> enrs)
		{
			List<Tiers> entites = new List<Tiers>();
			foreach (BRIDATOEnrTiers enr in enrs)
			{
				// Unlike the reverse conversion, null records stay as null entries, keeping each
				// result at the same index as its input.
				Tiers entite = enr == null ? null : new Tiers();
				if (entite != null)
				{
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

			// The returned entity is a new Tiers built from the record the base save returns, not
			// the instance passed in.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public Tiers[] SauvegardeEnregistrements(IEnumerable<Tiers> entites)
		{
			BRIDATOEnrTiers[] enreg = EntiteToEnr(entites);
			// Null entities are dropped before saving, so results line up only with the non-null
			// inputs.
			return EnrsToEntites(SauvegardeEnregistrements(enreg));
		}

		public Tiers SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		// SelectEnrsParLiens
		/// <summary>
		/// Retourne les enregistrements liés à l'enregistrement d'entité passé en paramètre
		/// </summary>
		public BRIDATOEnrTiers[] SelectEnrsParBqeCode(int idLie)
		{
			// The integer is written straight into the condition, e.g. idLie 12 gives
			// "(<column>=12)".
			SQLSelectEnregistrements(
				string.Format(
					"({0}={1})",
					typeof(BRIDATOEnrTiers).ChampPourRequete("iBqeCode"),
					idLie
				)
			);

			return enregistrements;
		}

		/// <summary>
		/// Retourne les enregistrements liés à l'enregistrement d'entité passé en paramètre
		/// </summary>
		public BRIDATOEnrTiers[] SelectEnrsParBqeCode(IEnumerable<int> idsLies)
		{
			// A null or empty list returns an empty array without querying; Count() enumerates the
			// sequence once here and again in the loop.
			if (idsLies == null || idsLies.Count () == 0)
			{
				return new BRIDATOEnrTiers[0];
			}

			// Each id gets a leading comma and Substring(1) drops the first one, e.g. {3, 7}
			// builds ",3,7" and sends "3,7".
			string ids = "";
			foreach (int idLie in idsLies) {
				ids += "," + idLie.ToString ();
			}
			SQLSelectEnregistrements(
				string.Format(
					"({0} IN ({1}))",
					typeof(BRIDATOEnrTiers).ChampPourRequete("iBqeCode"),
					ids.Substring(1)
				)
			);

			return enregistrements;
		}

		/// <summary>
		/// Retourne les enregistrements liés à l'enregistrement d'entité passé en paramètre
		/// </summary>
		public Tiers[] SelectEntitesParBqeCode(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParBqeCode(idLies));
		}

		/// <summary>
		/// Retourne les enregistrements liés à l'enregistrement d'entité passé en paramètre
		/// </summary>
		public Tiers[] SelectEntitesParBqeCode(int idLie)
		{
			return EnrsToEntites(SelectEnrsParBqeCode(idLie));
		}

		/// <summary>
		/// Retourne les enregistrements liés à l'enregistrement d'entité passé en paramètre
		/// </summary>
		public BRIDATOEnrTiers[] SelectEnrsParCptCode(string idLie)
		{
			// Null becomes an empty string and single quotes are doubled, e.g. O'Neil is sent as
			// 'O''Neil'.
			SQLSelectEnregistrements(
				string.Format(
					"({0}='{1}')",
					typeof(BRIDATOEnrTiers).ChampPourRequete("sCptCode"),
					(idLie ?? "").Replace("'", "''")
				)
			);

			return enregistrements;
		}

		/// <summary>
		/// Retourne les enregistrements liés à l'enregistrement d'entité passé en paramètre
		/// </summary>
		public BRIDATOEnrTiers[] SelectEnrsParCptCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count () == 0)
			{
				return new BRIDATOEnrTiers[0];
			}

			string ids = "";
			foreach (string idLie in idsLies) {
				// Each value is prefixed with ", '", so Substring(1) drops only the comma, e.g.
				// {"A","B"} becomes " 'A', 'B'".
				ids += ", '" + idLie.ToString ().Replace ("'", "''") + "'";
			}
			SQLSelectEnregistrements(
				string.Format(
					"({0} IN ({1}))",
					typeof(BRIDATOEnrTiers).ChampPourRequete("sCptCode"),
					ids.Substring(1)
				)
			);

			return enregistrements;
		}

		/// <summary>
		/// Retourne les enregistrements liés à l'enregistrement d'entité passé en paramètre
		/// </summary>
		public Tiers[] SelectEntitesParCptCode(IEnumerable<string> idLies)
		{
			return EnrsToEntites(SelectEnrsParCptCode(idLies));
		}

		/// <summary>
		/// Retourne les enregistrements liés à l'enregistrement d'entité passé en paramètre
		/// </summary>
		public Tiers[] SelectEntitesParCptCode(string idLie)
		{
			return EnrsToEntites(SelectEnrsParCptCode(idLie));
		}
		// Fin SelectEnrsParLiens

		// Supressions
		void SupprimerEnregistrementsLies (int id)
		{
			// Bank rows go first, then reco rows, both keyed by the tier id.
			TableBanqueLiee.DeleteParTierCode (id);
			TableRecoTiersLiee.DeleteParTierCode (id);
		}

		void SupprimerEnregistrementsLies (IEnumerable<int> ids)
		{
			TableBanqueLiee.DeleteParTierCode (ids);
			TableRecoTiersLiee.DeleteParTierCode (ids);
		}

		public override bool DeleteEnregistrement(BRIDATOEnrTiers enregistrement)
		{
			// Linked rows are removed before the tier row itself.
			SupprimerEnregistrementsLies (enregistrement.iId);
			return base.DeleteEnregistrement (enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// An int key is used directly; any other key is resolved to a record to get iId, and
			// if none is found no linked rows are deleted.
			if (clePrimaire is int)
			{
				SupprimerEnregistrementsLies((int)clePrimaire);
			}
			else
			{
				BRIDATOEnrTiers enreg = SelectUnEnregistrement(clePrimaire);
				if (enreg != null)
				{
					SupprimerEnregistrementsLies(enreg.iId);
				}
			}

			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// The same condition is selected first to collect the ids for the linked deletes; this
			// replaces the contents of enregistrements.
			if (SQLSelectEnregistrements(condition) > 0)
			{
				SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
			}

			return base.DeleteEnregistrements(condition);
		}
 
        public override bool DeleteEnregistrements(BRIDATOEnrTiers[] enregistrements)
		{
			// Null or empty input returns true without reaching the base delete.
			if (enregistrements == null || enregistrements.Count() == 0)
			{
				return true;
			}

			SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));

			return base.DeleteEnregistrements(enregistrements);
		}

		public bool DeleteEnregistrement (Tiers entite)
		{
			// Goes through the int overload, so deleting an entity ends in the condition-based
			// delete on iId.
			return DeleteEnregistrement (entite.Id);
		}

		public bool DeleteEnregistrement (int id)
		{
			// An int argument picks this overload over the object override, so it deletes through
			// DeleteEnregistrements(string), which also removes linked rows.
			return DeleteEnregistrements (string.Format ("({0}={1})", typeof(BRIDATOEnrTiers).ChampPourRequete ("iId"), id));
		}

		// Delete par liens
		/// <summary>
		/// Supprimes les enregistrements ayant comme lien l'enregistrement passé en paramètre.
		/// </summary>
		public bool DeleteParBqeCode(int idLie)
		{
			// Linked rows of every matched tier are removed inside DeleteEnregistrements(string)
			// before the tiers themselves.
			return DeleteEnregistrements(
				string.Format(
					"({0}={1})",
					typeof(BRIDATOEnrTiers).ChampPourRequete("iBqeCode"),
					idLie
				)
			);
		}

		/// <summary>
		/// Supprimes les enregistrements ayant comme lien l'enregistrement passé en paramètre.
		/// </summary>
		public bool DeleteParBqeCode(IEnumerable<int> idsLies)
		{
			// An empty or null list deletes nothing and reports success.
			if (idsLies == null || idsLies.Count () == 0)
			{
				return true;
			}

			string ids = "";
			foreach (int id in idsLies) {
				ids += "," + id.ToString ();
			}
			// The list is built the same way as in the matching select, e.g. {3, 7} gives "IN
			// (3,7)".
			return DeleteEnregistrements(
				string.Format(
					"({0} IN ({1}))",
					typeof(BRIDATOEnrTiers).ChampPourRequete("iBqeCode"),
					ids.Substring(1)
				)
			);
		}

		/// <summary>
		/// Supprimes les enregistrements ayant comme lien l'enregistrement passé en paramètre.
		/// </summary>
		public bool DeleteParCptCode(string idLie)
		{
			// Null and quotes are handled as in the single-code select.
			return DeleteEnregistrements(
				string.Format(
					"({0}='{1}')",
					typeof(BRIDATOEnrTiers).ChampPourRequete("sCptCode"),
					(idLie ?? "").Replace("'", "''")
				)
			);
		}

		/// <summary>
		/// Supprimes les enregistrements ayant comme lien l'enregistrement passé en paramètre.
		/// </summary>
		public bool DeleteParCptCode(IEnumerable<string> idsLies)
		{
			// An empty or null list deletes nothing and reports success.
			if (idsLies == null || idsLies.Count () == 0)
			{
				return true;
			}

			string ids = "";
			foreach (string id in idsLies) {
				ids += ", '" + id.ToString ().Replace ("'", "''") + "'";
			}
			// Values are quoted and escaped as in the list select, keeping the leading space after
			// Substring(1).
			return DeleteEnregistrements(
				string.Format(
					"({0} IN ({1}))",
					typeof(BRIDATOEnrTiers).ChampPourRequete("sCptCode"),
					ids.Substring(1)
				)
			);
		}
		// Fin delete par liens
	}
}
