/*
 * Converts between LigneDividende entities and BRIDATOEnrLigne_dividende records, and wraps the
 * base table's select, save and delete calls in entity-level versions. Entity-to-record conversion
 * starts from a new record when the Id is 0, and otherwise from the stored record found by that
 * Id; every field is then copied through the record's setters. The select-by-DivCode methods build
 * a WHERE condition, run SQLSelectEnregistrements, and return the table's enregistrements array,
 * which the Entites property also reads. The delete-by-condition methods select the matching rows
 * first, then call the base delete with the same condition.
 */
using System;
using System.Linq;
using System.Collections.Generic; 
using BRIDATO.SQL; 
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta {
    public class BRIDATOTableLigne_dividende : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrLigne_dividende> {

        /// <summary>
        /// A call with only a connection binds to this overload, because C# prefers the candidate
        /// that needs no default argument. Both constructors pass false for archive unless it is
        /// given.
        /// </summary>
        public BRIDATOTableLigne_dividende(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) {}

        public BRIDATOTableLigne_dividende(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {}

        protected override System.Type getTypeEnregistrement() { return typeof(BRIDATOEnrLigne_dividende); }

        /* Prépare le tableau des entités de type LigneDividende  */
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende[] Entites {
            // Nothing is queried here: this converts whatever the last select left in
            // enregistrements.
            get { return EnrsToEntites(this.enregistrements); }
        }
			
		/* Copie l'entité vers l'enregistrement */
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende entite, ref BRIDATOEnrLigne_dividende enr) {
			// The values go through the record's setters, so only values that actually change are
			// passed to AjouteHistoriqueModification.
			enr.iId = entite.Id;
			enr.iDivCode = entite.DivCode;
			enr.iAssCode = entite.AssCode;
			enr.rMtSaisi = entite.MtSaisi;
			enr.rMtRsi = entite.MtRsi;
			enr.rPrlvCptCourant = entite.PrlvCptCourant;
			enr.bMtZero = entite.MtZero;
			enr.rMtIccSaisi = entite.MtIccSaisi;
			enr.rMtIcc = entite.MtIcc;
			enr.bIccZero = entite.IccZero;
			enr.rNbpart = entite.Nbpart;
			enr.rMtRsiSaisi = entite.MtRsiSaisi;
			enr.bRsiZero = entite.RsiZero;
			enr.iAssInfoRsi = entite.AssInfoRsi;
			enr.bErrCalcRsi = entite.ErrCalcRsi;
		}

        /* Copie l'enregistrement vers l'entité */
		private static void CopieEnrToEntite(BRIDATOEnrLigne_dividende enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende entite) {
			entite.Id = enr.iId;
			entite.DivCode = enr.iDivCode;
			entite.AssCode = enr.iAssCode;
			entite.MtSaisi = enr.rMtSaisi;
			entite.MtRsi = enr.rMtRsi;
			entite.PrlvCptCourant = enr.rPrlvCptCourant;
			entite.MtZero = enr.bMtZero;
			entite.MtIccSaisi = enr.rMtIccSaisi;
			entite.MtIcc = enr.rMtIcc;
			entite.IccZero = enr.bIccZero;
			entite.Nbpart = enr.rNbpart;
			entite.MtRsiSaisi = enr.rMtRsiSaisi;
			entite.RsiZero = enr.bRsiZero;
			entite.AssInfoRsi = enr.iAssInfoRsi;
			entite.ErrCalcRsi = enr.bErrCalcRsi;
		}

		/* Renvoi l'enregistrement associé à l’entité */			
		public BRIDATOEnrLigne_dividende EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende entite) {
			if (entite == null) {
				return null;
			}
			// Id 0 means a new row. Any other Id starts from the stored record, so the copy below
			// changes that row instead of creating a duplicate.
			BRIDATOEnrLigne_dividende enr = entite.Id == 0 ? 
				new BRIDATOEnrLigne_dividende() : this.SelectUnEnregistrement(entite.Id);
			if (enr == null) {
				// Only a positive Id that is not found throws. A negative Id that is not found
				// gets a new record, whose iId is then set to that negative value by the copy.
				if (entite.Id > 0) {
					throw new Exception(String.Format("Impossible de trouver de LigneDividende avec l'id : {0}",entite.Id));
				}
				enr = new BRIDATOEnrLigne_dividende();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
			
		/* Renvoi les enregistrements résultants des entités. Force le chargement des enregistrements du cache (si vide). */
        public BRIDATOEnrLigne_dividende[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende> entites) {
			this.recupAll();
			List<BRIDATOEnrLigne_dividende> enrs = new List<BRIDATOEnrLigne_dividende>();
			foreach(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende entite in entites) {
				// Null entities are skipped, so positions in the result need not match the input:
				// three entities with one null give two records.
				if (entite != null)  {
					enrs.Add(EntiteToEnr(entite)); 
				} 
			}
			return enrs.ToArray();
		}

        /* Renvoi l'entité associé à l'enregistrement */			
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende EnrToEntite(BRIDATOEnrLigne_dividende enr) {
            if (enr == null) {
				return null;
			}
			BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende();
			CopieEnrToEntite(enr, ref entite);
            return entite;
        }
			
		/* Renvoi les entités résultant des enregistrements. */
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_dividende> enrs) {
			List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende> entites = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende>();
			foreach(BRIDATOEnrLigne_dividende enr in enrs) {
				// Unlike the entity-to-record direction, a null record yields a null entry here,
				// so the output keeps the same length and order as the input.
				BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende entite = enr == null ? null : new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende();
				if (enr != null) {
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
			}
			return entites.ToArray();
		}

        /*  Sauvegarde un enregistrement */
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende entite) { 
		if (entite == null) {
			throw new Exception("Impossible de sauvegarder une entité nulle.");
		}
            // The caller gets a new entity built from the record the base save returns, not the
            // object that was passed in.
            return EnrToEntite(this.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
			
		/* Sauvegarde des enregistrements */
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende> entites) {
			BRIDATOEnrLigne_dividende[] enregistrements = EntiteToEnr(entites);
			return EnrsToEntites(this.SauvegardeEnregistrements(enregistrements));
		}
			
		/* Selection en fonction de la clé primaire. Renvoi null si rien n'est trouvé */
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende SelectUneEntite(object clePrimaire) {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
			
		/* selection en fonction de id_lie */
		public BRIDATOEnrLigne_dividende[] SelectEnrsParDivCode(int idLie) {
			// For example, idLie 12 gives the condition "(<DIV_CODE column>=12)". The method
			// returns the enregistrements array as the select left it.
			SQLSelectEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrLigne_dividende).ChampPourRequete("iDivCode"), idLie),"","");
			return enregistrements;
		}
			
		/* selection en fonction de id_lies */
		public BRIDATOEnrLigne_dividende[] SelectEnrsParDivCode(IEnumerable<int> idsLies) {
			// An empty or null list returns an empty array without running any query.
			if ((idsLies == null) || (idsLies.Count() == 0)) {
				return new BRIDATOEnrLigne_dividende[0];
			}
			string cle_primaire = "";
			foreach (int s in idsLies) {
				// Ids {3, 5} build ",3,5". Substring(1) drops the leading comma, which gives the
				// condition "(<column> IN (3,5))".
				cle_primaire += ","+s;
			}
			SQLSelectEnregistrements(String.Format("({0} IN ({1}))", typeof(BRIDATOEnrLigne_dividende).ChampPourRequete("iDivCode"), cle_primaire.Substring(1)), "","");
			return this.enregistrements;
		}
			
		/* selection en entités en fonction de idlies */
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende[] SelectEntitesParDivCode(IEnumerable<int> idLies) {
			return EnrsToEntites(SelectEnrsParDivCode(idLies));
		}

		/* selection en entités en fonction de idlie*/
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende[] SelectEntitesParDivCode(int idLie) {
			return EnrsToEntites(SelectEnrsParDivCode(idLie));
		}
			
		/* Suppression de l'enregistrement */
        public override bool DeleteEnregistrement(BRIDATOEnrLigne_dividende enregistrement) {
            return base.DeleteEnregistrement(enregistrement);
        }

		/* Suppression suivant la cle */
        public override bool DeleteEnregistrement(object clePrimaire) {
			// A key that is not an int is selected before the base delete runs. An int key goes
			// straight to the base delete.
			if (! (clePrimaire is int))
				SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}
			
		/* Suppression via une condition */
		public override bool DeleteEnregistrements(String condition) {
			// The matching rows are loaded into the table before the base delete runs with the
			// same condition.
			SQLSelectEnregistrements(condition,"","");
			return base.DeleteEnregistrements(condition);
		}

		/*  Suppression Enregistrements */
        public override bool DeleteEnregistrements(BRIDATOEnrLigne_dividende[] enregistrements) {
			// A null or empty array counts as success, and the base delete is not called.
			if ((enregistrements == null) || (enregistrements.Count() == 0)) {
				return true;
			}
            return base.DeleteEnregistrements(enregistrements);
        }
			
		/*  Suppression Entite */
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende entite) {
            // The entity must not be null, since its Id is read directly. Because Id is an int,
            // this call binds to the int overload below.
            return DeleteEnregistrement(entite.Id);
        }
			
		/* Suppression suivant la cle */
	    public bool DeleteEnregistrement(int id) {
	    	// The delete is routed through the condition overload, so a delete by Id also selects
	    	// the row before removing it.
	    	return this.DeleteEnregistrements(String.Format("({0}={1})",  typeof(BRIDATOEnrLigne_dividende).ChampPourRequete("iId"),id));
	    }
			
		/* suppression en fonction de id_lie */
		public bool DeleteParDivCode(int idLie) {
			return this.DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrLigne_dividende).ChampPourRequete("iDivCode"), idLie));
		}
			
		/* suppression en fonction de id_lies */
		public bool DeleteParDivCode(IEnumerable<int> idsLies) {
			// As with the select, a null or empty list deletes nothing and returns true.
			if (idsLies == null || (idsLies.Count() == 0)) {
				return true;
			}
			String cle_primaire = "";
			foreach (int cle in idsLies) {
				cle_primaire = cle_primaire + ","+cle;
			}
			return this.DeleteEnregistrements(String.Format("({0} IN ({1}))", typeof(BRIDATOEnrLigne_dividende).ChampPourRequete("iDivCode"), cle_primaire.Substring(1)));
		}
    }
}
