/*
 * Gives CLE_REPARTITION records a table with conversion to and from CleRepartition entities, and
 * makes deletion cascade to linked Ligne_repartition rows. Saving an entity first looks up an
 * existing record by Id and creates a new one only when none is found. It then copies the entity's
 * fields onto that record, hands it to the inherited SauvegardeEnregistrement, and converts the
 * result back. Every Delete override removes the linked lines through a second table sharing this
 * table's connection before calling the base delete.
 */
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableCle_repartition : SQL.BRIDATOTable<BRIDATOEnrCle_repartition>
    {

        /// <summary>
        /// With a single argument this constructor wins overload resolution over the
        /// optional-parameter one; both pass false as the archive flag.
        /// </summary>
        public BRIDATOTableCle_repartition(SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		public BRIDATOTableCle_repartition(SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
		protected override System.Type getTypeEnregistrement() { return typeof(BRIDATOEnrCle_repartition); }



        #region Accès aux tables liées
        
        private BRIDATOTableLigne_repartition tableLigne_repartitionLiee = null;

        private BRIDATOTableLigne_repartition TableLigne_repartitionLiee
        {
            get
            {
                // Built lazily and rebuilt whenever its getCnx() no longer returns this table's
                // cnx, so cascaded deletes run on the current connection.
                if ((tableLigne_repartitionLiee == null) || (tableLigne_repartitionLiee.getCnx() != cnx))
                {
                    tableLigne_repartitionLiee = new BRIDATOTableLigne_repartition(cnx);
                }
                return tableLigne_repartitionLiee;
            }
        }
        
        #endregion



		#region Accès aux entités

		public Entites.Dossier.D_Compta.CleRepartition[] Entites
		{
			get
			{
				// Converts whatever enregistrements currently holds; a null record yields a null
				// entry at the same position.
				return EnrsToEntites(enregistrements);
			}
		}

        private void CopieEntiteToEnr(Entites.Dossier.D_Compta.CleRepartition entite, ref BRIDATOEnrCle_repartition enr)
        {
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            enr.bAuto = entite.Auto;
        }

        private static void CopieEnrToEntite(BRIDATOEnrCle_repartition enr, ref Entites.Dossier.D_Compta.CleRepartition entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.Auto = enr.bAuto;
        }

		public BRIDATOEnrCle_repartition EntiteToEnr(Entites.Dossier.D_Compta.CleRepartition entite)
		{
			if (entite == null)
            {
				return null;
			}

            // Reuses the stored record when the key exists so the copy updates it; nothing is
            // written to the database here.
            BRIDATOEnrCle_repartition enr = SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				enr = new BRIDATOEnrCle_repartition();
			}

            // The sId setter truncates, so an entity Id longer than 16 characters is stored
            // shortened.
            CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		public BRIDATOEnrCle_repartition[] EntiteToEnr(System.Collections.Generic.IEnumerable<Entites.Dossier.D_Compta.CleRepartition> entites)
		{
			// récupération de tous les enregistrements pour mettre à jour les enregistrements existants
			recupAll();

			System.Collections.Generic.List<BRIDATOEnrCle_repartition> enregistrements = new System.Collections.Generic.List<BRIDATOEnrCle_repartition>();
			foreach (Entites.Dossier.D_Compta.CleRepartition entite in entites)
			{
				// Null entities are skipped, so the result can be shorter than the input: three
				// entities with one null give two records.
				if (entite != null)
				{
					enregistrements.Add(EntiteToEnr(entite));
				}
			}
			return enregistrements.ToArray();
		}

		public static Entites.Dossier.D_Compta.CleRepartition EnrToEntite(BRIDATOEnrCle_repartition enr)
		{
			if (enr == null)
            {
				return null;
			}

			Entites.Dossier.D_Compta.CleRepartition entite = new Entites.Dossier.D_Compta.CleRepartition();
            CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		public static Entites.Dossier.D_Compta.CleRepartition[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrCle_repartition> enrs)
		{
			System.Collections.Generic.List<Entites.Dossier.D_Compta.CleRepartition> entites = new System.Collections.Generic.List<Entites.Dossier.D_Compta.CleRepartition>();
			foreach (BRIDATOEnrCle_repartition enr in enrs)
			{
                // Unlike EntiteToEnr, nulls are kept, preserving length and positions between
                // input and output.
                Entites.Dossier.D_Compta.CleRepartition entite = enr == null ? null : new Entites.Dossier.D_Compta.CleRepartition();
                if (entite != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
			}
			return entites.ToArray();
		}

		public Entites.Dossier.D_Compta.CleRepartition SauvegardeEnregistrement(Entites.Dossier.D_Compta.CleRepartition entite)
		{
			if (entite == null)
            {
				throw new System.Exception("Impossible de sauvegarder une entité nulle.");
			}
			// Returns a new entity built from the saved record, not the instance passed in.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public Entites.Dossier.D_Compta.CleRepartition[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<Entites.Dossier.D_Compta.CleRepartition> entites)
		{
			BRIDATOEnrCle_repartition[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		
		public Entites.Dossier.D_Compta.CleRepartition SelectUneEntite(object clePrimaire)
		{
			// Returns null when no record matches, since EnrToEntite maps a null record to null.
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		
		#endregion



        #region Suppression généralisée

        private void SupprimerEnregistrementsLies(string id)
        {
            // Removes every Ligne_repartition row whose CR code equals this key.
            TableLigne_repartitionLiee.DeleteParCrCode(id);
        }

        private void SupprimerEnregistrementsLies(System.Collections.Generic.IEnumerable<string> ids)
        {
            TableLigne_repartitionLiee.DeleteParCrCode(ids);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrCle_repartition enregistrement)
        {
            // Linked lines are removed before the row itself, and stay removed even if the base
            // delete then returns false.
            SupprimerEnregistrementsLies(enregistrement.sId);
            return base.DeleteEnregistrement(enregistrement);
        }
        
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A string key is already the code; any other key type requires loading the record to
            // learn its sId.
            if (clePrimaire is string)
            {
                SupprimerEnregistrementsLies((string)clePrimaire);
            }
            else
            {
                BRIDATOEnrCle_repartition enreg = SelectUnEnregistrement(clePrimaire);
                if (enreg != null)
                {
                    // When no record matches, no linked lines are deleted, but the base delete
                    // still runs.
                    SupprimerEnregistrementsLies(enreg.sId);
                }                
            }
            return base.DeleteEnregistrement(clePrimaire);
        }
        
        public override bool DeleteEnregistrements(string condition)
        {
            // The select fills enregistrements with the matching rows so their codes can be
            // collected; with no match, the cascade is skipped.
            if (SQLSelectEnregistrements(condition) > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
            }
            return base.DeleteEnregistrements(condition);
        }
        
        public override bool DeleteEnregistrements(BRIDATOEnrCle_repartition[] enregistrements)
        {
            // Null or empty input returns true without any delete call.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
            return base.DeleteEnregistrements(enregistrements);
        }

        #endregion



        #region Suppression via entité

        public bool DeleteEnregistrement(Entites.Dossier.D_Compta.CleRepartition entite)
        {
            // Because Id is a string, this reaches the string overload below, not the object
            // override; entite must not be null.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // Single quotes are doubled and null becomes '', e.g. A'B gives (column='A''B');
            // routing through DeleteEnregistrements(condition) keeps the cascade.
            return DeleteEnregistrements(string.Format("({0}='{1}')", Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCle_repartition), "sId"), (id ?? "").Replace("'", "''")));
        }

        #endregion
    }
}
