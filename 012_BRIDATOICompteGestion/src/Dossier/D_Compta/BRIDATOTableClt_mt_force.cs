/*
 * Gives CLT_MT_FORCE records a table that converts them to and from CltMtForce entities and
 * cascades deletions to Clt_mt_force_echeance rows. An entity is saved in three steps: it is
 * matched to an existing record by Id or wrapped in a fresh record, written through the inherited
 * SauvegardeEnregistrement, then rebuilt as an entity. Each delete override first calls
 * DeleteParCpt on the linked echeance table, which deletes rows whose sCpt equals the parent's
 * key. Only after that does it call the base delete.
 */
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableClt_mt_force : SQL.BRIDATOTable<BRIDATOEnrClt_mt_force>
    {

        /// <summary>
        /// The one-argument form is chosen over the optional-parameter constructor when a single
        /// argument is given; the archive flag is false either way.
        /// </summary>
        public BRIDATOTableClt_mt_force(SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		public BRIDATOTableClt_mt_force(SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
		protected override System.Type getTypeEnregistrement() { return typeof(BRIDATOEnrClt_mt_force); }



        #region Accès aux tables liées
        
        private BRIDATOTableClt_mt_force_echeance tableLigneCltMtForceEcheanceLiee = null;

        private BRIDATOTableClt_mt_force_echeance TableLigneCltMtForceEcheanceLiee
        {
            get
            {
                // Creates the echeance table on first use and again whenever the connection
                // changes, keeping both tables on the same cnx.
                if ((tableLigneCltMtForceEcheanceLiee == null) || (tableLigneCltMtForceEcheanceLiee.getCnx() != cnx))
                {
                    tableLigneCltMtForceEcheanceLiee = new BRIDATOTableClt_mt_force_echeance(cnx);
                }
                return tableLigneCltMtForceEcheanceLiee;
            }
        }
        
        #endregion



		#region Accès aux entités

		public Entites.Dossier.D_Compta.CltMtForce[] Entites
		{
			get
			{
				// Null records in enregistrements become null entities rather than being dropped.
				return EnrsToEntites(enregistrements);
			}
		}

        private void CopieEntiteToEnr(Entites.Dossier.D_Compta.CltMtForce entite, ref BRIDATOEnrClt_mt_force enr)
        {
            enr.sId = entite.Id;
            enr.rMontant = entite.Montant;
            enr.iBqeDos = entite.BqeDos;
            enr.iBqeTier = entite.BqeTier;
            enr.sRegl = entite.Regl;
        }

        private static void CopieEnrToEntite(BRIDATOEnrClt_mt_force enr, ref Entites.Dossier.D_Compta.CltMtForce entite)
        {
            entite.Id = enr.sId;
            entite.Montant = enr.rMontant;
            entite.BqeDos = enr.iBqeDos;
            entite.BqeTier = enr.iBqeTier;
            entite.Regl = enr.sRegl;
        }

		public BRIDATOEnrClt_mt_force EntiteToEnr(Entites.Dossier.D_Compta.CltMtForce entite)
		{
			if (entite == null)
            {
				return null;
			}

            // An existing key means an update of the loaded record; otherwise a blank record is
            // created, still unsaved.
            BRIDATOEnrClt_mt_force enr = SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				enr = new BRIDATOEnrClt_mt_force();
			}

            CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		public BRIDATOEnrClt_mt_force[] EntiteToEnr(System.Collections.Generic.IEnumerable<Entites.Dossier.D_Compta.CltMtForce> entites)
		{
			// récupération de tous les enregistrements pour mettre à jour les enregistrements existants
			recupAll();

			System.Collections.Generic.List<BRIDATOEnrClt_mt_force> enregistrements = new System.Collections.Generic.List<BRIDATOEnrClt_mt_force>();
			foreach (Entites.Dossier.D_Compta.CltMtForce entite in entites)
			{
				// Null entities are dropped, so SauvegardeEnregistrements may return fewer items
				// than it received.
				if (entite != null)
				{
					enregistrements.Add(EntiteToEnr(entite));
				}
			}
			return enregistrements.ToArray();
		}

		public static Entites.Dossier.D_Compta.CltMtForce EnrToEntite(BRIDATOEnrClt_mt_force enr)
		{
			if (enr == null)
            {
				return null;
			}

			Entites.Dossier.D_Compta.CltMtForce entite = new Entites.Dossier.D_Compta.CltMtForce();
            CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		public static Entites.Dossier.D_Compta.CltMtForce[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrClt_mt_force> enrs)
		{
			System.Collections.Generic.List<Entites.Dossier.D_Compta.CltMtForce> entites = new System.Collections.Generic.List<Entites.Dossier.D_Compta.CltMtForce>();
			foreach (BRIDATOEnrClt_mt_force enr in enrs)
			{
                // Null input records yield null output entries, so positions line up with the
                // input.
                Entites.Dossier.D_Compta.CltMtForce entite = enr == null ? null : new Entites.Dossier.D_Compta.CltMtForce();
                if (entite != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
			}
			return entites.ToArray();
		}

		public Entites.Dossier.D_Compta.CltMtForce SauvegardeEnregistrement(Entites.Dossier.D_Compta.CltMtForce entite)
		{
			if (entite == null)
            {
				// Null is rejected here, whereas EntiteToEnr alone would return null.
				throw new System.Exception("Impossible de sauvegarder une entité nulle.");
			}
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public Entites.Dossier.D_Compta.CltMtForce[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<Entites.Dossier.D_Compta.CltMtForce> entites)
		{
			BRIDATOEnrClt_mt_force[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		
		public Entites.Dossier.D_Compta.CltMtForce SelectUneEntite(object clePrimaire)
		{
			// Yields null when the key is not found.
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		
		#endregion



        #region Suppression généralisée

        private void SupprimerEnregistrementsLies(string id)
        {
            // Deletes the echeance rows whose sCpt equals this key; sId is never null because its
            // setter stores "" instead.
            TableLigneCltMtForceEcheanceLiee.DeleteParCpt(id);
        }

        private void SupprimerEnregistrementsLies(System.Collections.Generic.IEnumerable<string> ids)
        {
            // The ids come from sId values, none of them null, so the id.ToString() calls inside
            // DeleteParCpt do not meet null; an empty sequence deletes nothing and returns true.
            TableLigneCltMtForceEcheanceLiee.DeleteParCpt(ids);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrClt_mt_force enregistrement)
        {
            // Children go first; they are not restored if the base delete then fails.
            SupprimerEnregistrementsLies(enregistrement.sId);
            return base.DeleteEnregistrement(enregistrement);
        }
        
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // String keys are the code itself; other keys need the record to be loaded first.
            if (clePrimaire is string)
            {
                SupprimerEnregistrementsLies((string)clePrimaire);
            }
            else
            {
                BRIDATOEnrClt_mt_force enreg = SelectUnEnregistrement(clePrimaire);
                if (enreg != null)
                {
                    // When the lookup finds nothing, no echeance rows are touched before the base
                    // delete.
                    SupprimerEnregistrementsLies(enreg.sId);
                }                
            }
            return base.DeleteEnregistrement(clePrimaire);
        }
        
        public override bool DeleteEnregistrements(string condition)
        {
            // Selecting with the same condition loads the rows about to be deleted so their keys
            // drive the cascade; zero matches skip it.
            if (SQLSelectEnregistrements(condition) > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
            }
            return base.DeleteEnregistrements(condition);
        }
        
        public override bool DeleteEnregistrements(BRIDATOEnrClt_mt_force[] enregistrements)
        {
            // An empty or null array returns true without any delete call.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
            return base.DeleteEnregistrements(enregistrements);
        }

        #endregion



        #region Suppression via entité

        public bool DeleteEnregistrement(Entites.Dossier.D_Compta.CltMtForce entite)
        {
            // entite must not be null; its string Id picks the string overload, so deletion goes
            // through a condition and still cascades.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // Builds (column='key') with quotes doubled, e.g. O'K gives 'O''K'; null is treated as
            // ''.
            return DeleteEnregistrements(string.Format("({0}='{1}')", Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrClt_mt_force), "sId"), (id ?? "").Replace("'", "''")));
        }

        #endregion
    }
}
