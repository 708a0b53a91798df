/*
 * Maps LIGNE_REPARTITION records to LigneRepartition entities and back, on top of the generic
 * BRIDATOTable base, and adds selects and deletes filtered by sCrCode. Saving goes from the entity
 * through EntiteToEnr, which creates a record for id 0 and otherwise loads the stored record by id
 * and overwrites it. The record then goes to the inherited SauvegardeEnregistrement(s) and back
 * through EnrToEntite. The filtered methods build WHERE conditions as text, doubling single quotes
 * in codes. They read results back from the inherited enregistrements member after
 * SQLSelectEnregistrements runs.
 */
using BRIDATO.ICompte.Gestion.Dossier;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	#region LIGNE_REPARTITION

	public class BRIDATOTableLigne_repartition : BRIDATOTable<BRIDATOEnrLigne_repartition>
	{
		#region Constructeurs

		public BRIDATOTableLigne_repartition(BRIDATOBddCnx bddcnx) : base(bddcnx) {}

		/// <summary>
		/// A call with only the connection binds to the one-argument constructor above, because C#
		/// prefers an overload that needs no default-filled parameter. This one is reached only
		/// when barchive is passed explicitly.
		/// </summary>
		public BRIDATOTableLigne_repartition(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive){}

		#endregion
		#region Méthodes protected

		protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrLigne_repartition); }

		#endregion
		#region Méthodes privées

		/// <summary>
		/// The copy goes through the record's setters, so only properties whose values actually
		/// differ reach AjouteHistoriqueModification, and strings are cut to their column lengths.
		/// The ref parameter is read but never reassigned.
		/// </summary>
		private void CopieEntiteToEnr(LigneRepartition entite, ref BRIDATOEnrLigne_repartition enr)
		{
			enr.iId = entite.Id;
			enr.sN1 = entite.N1;
			enr.sN2 = entite.N2;
			enr.sN3 = entite.N3;
			enr.rRepartition = entite.Repartition;
			enr.iOrdre = entite.Ordre;
			enr.sCrCode = entite.CrCode;
		}
		private static void CopieEnrToEntite(BRIDATOEnrLigne_repartition enr, ref LigneRepartition entite)
		{
			entite.Id = enr.iId;
			entite.N1 = enr.sN1;
			entite.N2 = enr.sN2;
			entite.N3 = enr.sN3;
			entite.Repartition = enr.rRepartition;
			entite.Ordre = enr.iOrdre;
			entite.CrCode = enr.sCrCode;
		}

		#endregion
		#region Méthodes publiques
		public LigneRepartition[] Entites { get { return EnrsToEntites(this.enregistrements); } }


		// Entites En Enr...

		public BRIDATOEnrLigne_repartition EntiteToEnr(LigneRepartition entite)
		{
			if (entite == null){return null;}
			// Id 0 means a new record. Any other id loads the stored record, so the copy below
			// records only the fields that differ. For example, entity Id 7 updates record 7.
			BRIDATOEnrLigne_repartition enr = entite.Id == 0 ? new BRIDATOEnrLigne_repartition() : this.SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				// A positive id with no stored record throws. A negative id that is not found
				// falls through to a fresh record instead.
				if (entite.Id > 0){throw new Exception(string.Format("Impossible de trouver de LigneRepartition avec l'id : {0}", entite.Id));}
				enr = new BRIDATOEnrLigne_repartition();
			}
			this.CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
		public BRIDATOEnrLigne_repartition[] EntiteToEnr(IEnumerable<LigneRepartition> entites)
		{
			this.recupAll();
			List<BRIDATOEnrLigne_repartition> listEnrs = new List<BRIDATOEnrLigne_repartition>();
			foreach (LigneRepartition entite in entites)
			{
				// Null entities are skipped, so the result can be shorter than the input: three
				// entities, one of them null, give two records.
				if (entite == null){continue;}
				listEnrs.Add(this.EntiteToEnr(entite));
			}
			return listEnrs.ToArray();
		}

		// Enr en Entites...

		public static LigneRepartition EnrToEntite(BRIDATOEnrLigne_repartition enr)
		{
			if (enr == null){return null;}
			LigneRepartition entite = new LigneRepartition();
			CopieEnrToEntite(enr, ref entite);

			return entite;
		}
		public static LigneRepartition[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_repartition> enrs)
		{
			List<LigneRepartition> listEntites = new List<LigneRepartition>();
			foreach (BRIDATOEnrLigne_repartition enr in enrs)
			{
				// Null records stay as null entries here, so the output always has the same length
				// as the input.
				listEntites.Add(enr == null ? null : EnrToEntite(enr));
			}
			return listEntites.ToArray();
		}

		// sauvegarde...

		public LigneRepartition SauvegardeEnregistrement(LigneRepartition entite)
		{
			if (entite == null){throw new Exception("Impossible de sauvegarder une entité nulle.");}
			// This chains entity to record, the inherited save, then back to a newly built entity.
			// The caller's object is not updated; the returned instance carries the saved values.
			return EnrToEntite(this.SauvegardeEnregistrement(this.EntiteToEnr(entite)));
		}
		public LigneRepartition[] SauvegardeEnregistrements(IEnumerable<LigneRepartition> entites)
		{
			BRIDATOEnrLigne_repartition[] enrs = this.EntiteToEnr(entites);
			return EnrsToEntites(this.SauvegardeEnregistrements(enrs));
		}

		// Select...

		public LigneRepartition SelectUneEntite(object clePrimaire) { return EnrToEntite(this.SelectUnEnregistrement(clePrimaire)); }



		public BRIDATOEnrLigne_repartition[] SelectEnrsParCrCode(string idLie)
		{
			// Builds (column='code') and doubles each quote, so A'B becomes 'A''B' and a null code
			// matches ''.
			this.SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_repartition), "sCrCode") + "='" + (idLie ?? "").Replace("'", "''") + "')");
			return this.enregistrements;
		}
		public BRIDATOEnrLigne_repartition[] SelectEnrsParCrCode(IEnumerable<string> idsLies)
		{
			// Null or empty input returns an empty array without running any query.
			if (idsLies == null || idsLies.Count() == 0){return new BRIDATOEnrLigne_repartition[0];}
			string ids = "";
			foreach (string idLie in idsLies)
			{
				// Each code appends ", 'code'", and Substring(1) below drops only the leading
				// comma. Codes A and B therefore give " 'A', 'B'" inside IN (...).
				ids += ", '" + idLie.ToString().Replace("'", "''") + "'";
			}
			this.SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_repartition), "sCrCode") + " IN (" + ids.Substring(1) + "))");
			return this.enregistrements;
		}


		public LigneRepartition[] SelectEntitesParCrCode(IEnumerable<string> idLie) { return EnrsToEntites(this.SelectEnrsParCrCode(idLie)); }
		public LigneRepartition[] SelectEntitesParCrCode(string idLie) { return EnrsToEntites(this.SelectEnrsParCrCode(idLie)); }
		
		// Delete...

		public override bool DeleteEnregistrement(BRIDATOEnrLigne_repartition enregistrement) { return base.DeleteEnregistrement(enregistrement); }
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A non-int key first goes through SelectUnEnregistrement before the base delete. An
			// int key goes straight to the base.
			if (!(clePrimaire is int))
			{
				this.SelectUnEnregistrement(clePrimaire); // permet au moins d'avoir la clé...
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			this.SQLSelectEnregistrements(condition); // permet de mettre à jour la liste des enregistrements...
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrLigne_repartition[] enregistrements)
		{
			// Null or empty input returns true without calling the base.
			if (enregistrements == null || enregistrements.Count() == 0){return true;}
			return base.DeleteEnregistrements(enregistrements);
		}
		/// <summary>
		/// entite.Id is an int, so this binds to the int overload below. That overload deletes
		/// through a condition on iId, and so through the DeleteEnregistrements override that
		/// selects first.
		/// </summary>
		public bool DeleteEnregistrement(LigneRepartition entite) { return this.DeleteEnregistrement(entite.Id); }
		public bool DeleteEnregistrement(int id)
		{
			// For example, id 12 gives (column=12), with the column name that ChampPourRequete
			// returns for iId.
			return this.DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_repartition), "iId") + "=" + id + ")");
		}

		/// <summary>
		/// Quotes are doubled and null becomes '', as in SelectEnrsParCrCode, so a null code
		/// deletes the rows whose sCrCode is empty.
		/// </summary>
		public bool DeleteParCrCode(string idLie) { return this.DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_repartition), "sCrCode") + "='" + (idLie ?? "").Replace("'", "''") + "')"); }
		public bool DeleteParCrCode(IEnumerable<string> idsLies)
		{
			// Null or empty input returns true and deletes nothing. Otherwise the IN list is built
			// the same way as in SelectEnrsParCrCode.
			if (idsLies == null || idsLies.Count() == 0){return true;}
			string ids = "";
			foreach (string idLie in idsLies)
			{
				ids += ", '" + idLie.ToString().Replace("'", "''") + "'";
			}
			return this.DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_repartition), "sCrCode") + " IN (" + ids.Substring(1) + "))");
		}

		#endregion

	}
	#endregion
}
