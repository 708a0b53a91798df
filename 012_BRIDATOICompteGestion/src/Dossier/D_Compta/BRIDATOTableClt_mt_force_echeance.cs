/*
 * Gives Clt_mt_force_echeance records, keyed by an integer id and linked to a parent through sCpt,
 * a table with entity conversion, lookups by linked key and deletions by key or by linked key.
 * Entity saving resolves the record by Id, treating 0 as new, then copies the fields and passes
 * the record to the inherited save. The linked-key methods compose SQL conditions on the sCpt
 * column, doubling single quotes, and hand them to SQLSelectEnregistrements or
 * DeleteEnregistrements. BRIDATOTableClt_mt_force calls DeleteParCpt so that its deletions cascade
 * here.
 */
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableClt_mt_force_echeance : SQL.BRIDATOTable<BRIDATOEnrClt_mt_force_echeance>
    {

        /// <summary>
        /// With one argument this overload is preferred over the one with an optional flag; both
        /// use false.
        /// </summary>
        public BRIDATOTableClt_mt_force_echeance(SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		public BRIDATOTableClt_mt_force_echeance(SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
		protected override System.Type getTypeEnregistrement() { return typeof(BRIDATOEnrClt_mt_force_echeance); }



		#region Accès aux entités

		public Entites.Dossier.D_Compta.CltMtForceEcheance[] Entites
		{
			get
			{
				// Converts the currently loaded records; null entries stay null.
				return EnrsToEntites(enregistrements);
			}
		}

        private void CopieEntiteToEnr(Entites.Dossier.D_Compta.CltMtForceEcheance entite, ref BRIDATOEnrClt_mt_force_echeance enr)
        {
            enr.iId = entite.Id;
            enr.sCpt = entite.Cpt;
            enr.dDate = entite.Date;
            enr.rMontant = entite.Montant;
            enr.bVal = entite.Val;
            enr.iValEcr = entite.ValEcr;
        }

        private static void CopieEnrToEntite(BRIDATOEnrClt_mt_force_echeance enr, ref Entites.Dossier.D_Compta.CltMtForceEcheance entite)
        {
            entite.Id = enr.iId;
            entite.Cpt = enr.sCpt;
            entite.Date = enr.dDate;
            entite.Montant = enr.rMontant;
            entite.Val = enr.bVal;
            entite.ValEcr = enr.iValEcr;
        }

		public BRIDATOEnrClt_mt_force_echeance EntiteToEnr(Entites.Dossier.D_Compta.CltMtForceEcheance entite)
		{
			if (entite == null)
            {
				return null;
			}

            // Id 0 means a new row, so no lookup is made; any other Id is looked up.
            BRIDATOEnrClt_mt_force_echeance enr = entite.Id == 0 ? new BRIDATOEnrClt_mt_force_echeance() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
			{
                // A positive Id that is not found throws, e.g. Id 42 missing; a negative Id that
                // is not found falls through to a new record.
                if (entite.Id > 0)
                {
                    throw new System.Exception(string.Format("Impossible de trouver de CltMtForceEcheance avec l'id : {0}", entite.Id));
                }
                    
				enr = new BRIDATOEnrClt_mt_force_echeance();
			}

            // The copy covers the id as well, so a new record carries the entity's Id, 0 in the
            // new case.
            CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		public BRIDATOEnrClt_mt_force_echeance[] EntiteToEnr(System.Collections.Generic.IEnumerable<Entites.Dossier.D_Compta.CltMtForceEcheance> entites)
		{
			// récupération de tous les enregistrements pour mettre à jour les enregistrements existants
			recupAll();

			System.Collections.Generic.List<BRIDATOEnrClt_mt_force_echeance> enregistrements = new System.Collections.Generic.List<BRIDATOEnrClt_mt_force_echeance>();
			foreach (Entites.Dossier.D_Compta.CltMtForceEcheance entite in entites)
			{
				// Null entities are skipped, so the returned array can be shorter than the input.
				if (entite != null)
				{
					enregistrements.Add(EntiteToEnr(entite));
				}
			}
			return enregistrements.ToArray();
		}

		public static Entites.Dossier.D_Compta.CltMtForceEcheance EnrToEntite(BRIDATOEnrClt_mt_force_echeance enr)
		{
			if (enr == null)
            {
				return null;
			}

			Entites.Dossier.D_Compta.CltMtForceEcheance entite = new Entites.Dossier.D_Compta.CltMtForceEcheance();
            CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		public static Entites.Dossier.D_Compta.CltMtForceEcheance[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrClt_mt_force_echeance> enrs)
		{
			System.Collections.Generic.List<Entites.Dossier.D_Compta.CltMtForceEcheance> entites = new System.Collections.Generic.List<Entites.Dossier.D_Compta.CltMtForceEcheance>();
			foreach (BRIDATOEnrClt_mt_force_echeance enr in enrs)
			{
                // Null records map to null entities, keeping input and output aligned.
                Entites.Dossier.D_Compta.CltMtForceEcheance entite = enr == null ? null : new Entites.Dossier.D_Compta.CltMtForceEcheance();
                if (entite != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
			}
			return entites.ToArray();
		}

		public Entites.Dossier.D_Compta.CltMtForceEcheance SauvegardeEnregistrement(Entites.Dossier.D_Compta.CltMtForceEcheance entite)
		{
			if (entite == null)
            {
				throw new System.Exception("Impossible de sauvegarder une entité nulle.");
			}
			// Saving a new entity with Id 0 and a missing positive Id both go through EntiteToEnr,
			// which creates or throws accordingly before anything is saved.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public Entites.Dossier.D_Compta.CltMtForceEcheance[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<Entites.Dossier.D_Compta.CltMtForceEcheance> entites)
		{
			BRIDATOEnrClt_mt_force_echeance[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		
		public Entites.Dossier.D_Compta.CltMtForceEcheance SelectUneEntite(object clePrimaire)
		{
			// Returns null when no row has this key.
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		
		#endregion



		#region Accès par propriété de la clé liée

		public BRIDATOEnrClt_mt_force_echeance[] SelectEnrsParCpt(string idLie)
		{
			// A null linked key becomes '', matching rows with an empty sCpt; the method returns
			// enregistrements as left by that select.
			SQLSelectEnregistrements(string.Format("({0}='{1}')", Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrClt_mt_force_echeance), "sCpt"), (idLie ?? "").Replace("'", "''")));
			return enregistrements;
		}
		
		public BRIDATOEnrClt_mt_force_echeance[] SelectEnrsParCpt(System.Collections.Generic.IEnumerable<string> idsLies)
		{
			// Null or empty input returns an empty array without querying.
			if (idsLies == null || idsLies.Count() == 0)
            {
				return new BRIDATOEnrClt_mt_force_echeance[0];
			}
			
            string strIds = "";
            foreach(string id in idsLies)
            {
                // Each element must be non-null, since ToString is called on it; the sequence is
                // enumerated twice, once by Count and once here.
                strIds += ", '" + id.ToString().Replace("'", "''") + "'";
            }
			// Substring(1) drops the leading comma: for A and O'B the condition becomes (column IN
			// ( 'A', 'O''B')).
			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrClt_mt_force_echeance), "sCpt"), strIds.Substring(1)));
			return enregistrements;
		}

		public Entites.Dossier.D_Compta.CltMtForceEcheance[] SelectEntitesParCpt(System.Collections.Generic.IEnumerable<string> idLies)
		{
			// Null records from the select would come back as null entities in the same positions.
			return EnrsToEntites(SelectEnrsParCpt(idLies));
		}

		public Entites.Dossier.D_Compta.CltMtForceEcheance[] SelectEntitesParCpt(string idLie)
		{
			return EnrsToEntites(SelectEnrsParCpt(idLie));
		}
		
		#endregion


		#region Suppression

		public override bool DeleteEnregistrement(BRIDATOEnrClt_mt_force_echeance enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
            // Any key that is not an int goes through SelectUnEnregistrement before the base
            // delete.
            if (!(clePrimaire is int))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrClt_mt_force_echeance[] enregistrements)
		{
			// Null or empty input returns true without calling the base delete.
			if (enregistrements == null || enregistrements.Count() == 0)
            {
				return true;
			}
			
			return base.DeleteEnregistrements(enregistrements);
		}

        #endregion
        
        
        #region Suppression via entité

        public bool DeleteEnregistrement(Entites.Dossier.D_Compta.CltMtForceEcheance entite)
        {
            // entite must not be null; its int Id selects the int overload below rather than the
            // object override.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // The id is written unquoted, e.g. 7 gives (column=7); a direct call with an int
            // literal also lands here, not in the object override.
            return DeleteEnregistrements(string.Format("({0}={1})", Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrClt_mt_force_echeance), "iId"), id));
        }

		#endregion


		#region Suppression par champs de la clé liée

		public bool DeleteParCpt(string idLie)
		{
			// Called by BRIDATOTableClt_mt_force when a parent is deleted; null is treated as '',
			// deleting rows with an empty sCpt.
			return DeleteEnregistrements(string.Format("({0}='{1}')", Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrClt_mt_force_echeance), "sCpt"), (idLie ?? "").Replace("'", "''")));
		}

		public bool DeleteParCpt(System.Collections.Generic.IEnumerable<string> idsLies)
		{
			// An empty list deletes nothing and reports success, so parents without keys to
			// cascade do not fail.
			if (idsLies == null || idsLies.Count() == 0)
            {
				return true;
			}
			
            string strIds = "";
            foreach(string id in idsLies)
            {
                strIds += ", '" + id.ToString().Replace("'", "''") + "'";
            }
			// The same IN list as SelectEnrsParCpt, so A and O'B delete rows whose sCpt is 'A' or
			// 'O''B'.
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrClt_mt_force_echeance), "sCpt"), strIds.Substring(1)));
		}

		#endregion
	}
}
