/*
 * Converts between BridatoBanque entities and BRIDATOEnrBridato_banque records on top of the
 * generic BRIDATOTable base, and offers save, select and delete at entity level. A save goes
 * entity to record (a fresh record when Id is 0, otherwise the stored one loaded by Id), then
 * through the base save, then back to a new entity built from the returned record. Deleting by
 * entity or int id becomes a condition-based delete. The condition override runs a select with the
 * same condition before the base delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
	/// <summary>
	/// Table for bank records. It converts between stored rows and BridatoBanque objects, and
	/// routes deletes so that matching rows are loaded before removal.
	/// </summary>
	public class BRIDATOTableBridato_banque : BRIDATOTable<BRIDATOEnrBridato_banque>
	{

		/// <summary>
		/// Passes the connection and a fixed false flag to the base table; nothing else is set up
		/// here.
		/// </summary>
		public BRIDATOTableBridato_banque(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}

		/// <summary>
		/// Returns the same record type as the generic argument, so the base works with
		/// BRIDATOEnrBridato_banque rows.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrBridato_banque);
		}

		/// <summary>
		/// Builds new entities from the base's enregistrements on every read, so editing them
		/// changes no record until it is passed to a save method.
		/// </summary>
		public BridatoBanque[] Entites
		{
			get { return EnrsToEntites(enregistrements); }
		}

		/// <summary>
		/// Copies the twenty mapped fields onto the record; CopieEnrToEntite is its exact mirror,
		/// so a new column must be added to both.
		/// </summary>
		private void CopieEntiteToEnr(BridatoBanque entite, ref BRIDATOEnrBridato_banque enr)
		{
			enr.iId = entite.Id;
			enr.sBqcpt = entite.Bqcpt;
			enr.sBqrib = entite.Bqrib;
			enr.sBqban = entite.Bqban;
			enr.sBqgui = entite.Bqgui;
			enr.sIban = entite.Iban;
			enr.sSwift = entite.Swift;
			enr.sDosCode = entite.DosCode;
			enr.sJnl = entite.Jnl;
			enr.sCpt = entite.Cpt;
			enr.dPerd = entite.Perd;
			enr.dPerf = entite.Perf;
			enr.rSldd = entite.Sldd;
			enr.rSldf = entite.Sldf;
			enr.dTransfert = entite.Transfert;
			enr.sNomfic = entite.Nomfic;
			enr.sContenu = entite.Contenu;
			enr.iAvanc = entite.Avanc;
			enr.iCodeReplica = entite.CodeReplica;
			enr.sCabCode = entite.CabCode;
		}

		private static void CopieEnrToEntite(BRIDATOEnrBridato_banque enr, ref BridatoBanque entite)
		{
			entite.Id = enr.iId;
			entite.Bqcpt = enr.sBqcpt;
			entite.Bqrib = enr.sBqrib;
			entite.Bqban = enr.sBqban;
			entite.Bqgui = enr.sBqgui;
			entite.Iban = enr.sIban;
			entite.Swift = enr.sSwift;
			entite.DosCode = enr.sDosCode;
			entite.Jnl = enr.sJnl;
			entite.Cpt = enr.sCpt;
			entite.Perd = enr.dPerd;
			entite.Perf = enr.dPerf;
			entite.Sldd = enr.rSldd;
			entite.Sldf = enr.rSldf;
			entite.Transfert = enr.dTransfert;
			entite.Nomfic = enr.sNomfic;
			entite.Contenu = enr.sContenu;
			entite.Avanc = enr.iAvanc;
			entite.CodeReplica = enr.iCodeReplica;
			entite.CabCode = enr.sCabCode;
		}

        public BRIDATOEnrBridato_banque EntiteToEnr(BridatoBanque entite)
        {
            if (entite == null)
            {
                return null;
            }
			// Id 0 means a new entity and gets a blank record; any other Id loads the stored
			// record, which the entity's fields then overwrite.
			var enr = entite.Id == 0 ? new BRIDATOEnrBridato_banque() : SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				// A positive Id with no stored record throws; a negative Id that finds nothing is
				// treated as new.
				if (entite.Id > 0)
					throw new Exception(string.Format("Impossible de trouver de BridatoBanque avec l'id : {0}", entite.Id));
				enr = new BRIDATOEnrBridato_banque();
			}
			CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrBridato_banque[] EntiteToEnr(IEnumerable<BridatoBanque> entites)
        {
            // Calls recupAll once before the per-entity conversions. Null entities are skipped, so
            // the array can be shorter than the input.
            recupAll();
            var list = new List<BRIDATOEnrBridato_banque>();
            foreach (var entite in entites)
            {
                if (entite != null)
                    list.Add(EntiteToEnr(entite));
            }
            return list.ToArray();
        }

        public static BridatoBanque EnrToEntite(BRIDATOEnrBridato_banque enr)
        {
            if (enr == null)
            {
                return null;
            }
            var entite = new BridatoBanque();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static BridatoBanque[] EnrsToEntites(IEnumerable<BRIDATOEnrBridato_banque> enrs)
        {
            var list = new List<BridatoBanque>();
            foreach (var enr in enrs)
            {
                // Null records stay as null entries, so the output keeps the input's length and
                // order.
                list.Add(enr == null ? null : EnrToEntite(enr));
            }
            return list.ToArray();
        }

        public BridatoBanque SauvegardeEnregistrement(BridatoBanque entite)
        {

            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The returned entity is built from the record the base save hands back, not from the
            // object passed in.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public BridatoBanque[] SauvegardeEnregistrements(IEnumerable<BridatoBanque> entites)
        {
            var enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// A null record from the select gives a null entity.
        /// </summary>
        public BridatoBanque SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

		public override bool DeleteEnregistrement(BRIDATOEnrBridato_banque enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(Object clePrimaire)
		{
			// La clé primaire est un entier.
			if (!(clePrimaire is int))
			{
				// On selectionne l'enregistrement pour le supprimer le cache.
				SelectUnEnregistrement(clePrimaire);
			}
			// An int key goes straight to the base delete with no prior select.
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(String condition)
		{
			// On récupère tous les enregistrements à critères dans le cache.
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrBridato_banque[] enregistrements)
		{
			// On vérifie s'il y a des enregistrements à supprimer.
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			// A null or empty array counts as success without calling the base.
			return base.DeleteEnregistrements(enregistrements);
		}

		public bool DeleteEnregistrement(BridatoBanque entite)
		{
			// Resolves to the int overload, not the object override; a null entity fails on the Id
			// access.
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(int id)
		{
			// For id 5 this builds "(column=5)", where ChampPourRequete supplies the column name
			// for iId, and then goes through the condition delete above.
			return DeleteEnregistrements(string.Format("({0}={1})",
						typeof(BRIDATOEnrBridato_banque).ChampPourRequete("iId"), id));
		}
	}
}
