using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion {
	/// <summary>Encapsulation de la table BRIDATOTableDroitfct_rubrique de la base DIAMANT</summary>
	internal class BRIDATOTableDroitfct_rubrique : BRIDATOTable<BRIDATOEnrDroitfct_rubrique> {
		/// <summary>
		/// Cache of field limits for the staff member in collabEncours; stays null until
		/// initialiseSecurite first runs for a staff member.
		/// </summary>
		private List<BRIDATOSecuriteRubrique> limitationsrubriqueCollabEnCours;
		/// <summary>
		/// Code of the staff member whose limits were last loaded; compared with the connection's
		/// current staff member to decide whether to reload.
		/// </summary>
		private string collabEncours;

		/// <summary>Constructeur permettant d'attacher un "environnement Bdd" à une table</summary>
		/// <param name="bddcnx">Connexion avec la base Sql</param>
		public BRIDATOTableDroitfct_rubrique(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

		/// <summary>Constructeur permettant d'attacher un "environnement Bdd" à une table</summary>
		/// <param name="bddcnx">Connexion avec la base Sql</param>
		/// <param name="barchive">Si true, on intègre les fichiers d'archive à la table</param>
		internal BRIDATOTableDroitfct_rubrique(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>Retoune le type de l'enregistrement</summary>
        /// <returns>le type BRIDATOEnrDroitfct_rubrique</returns>
        protected override Type getTypeEnregistrement() {
			return typeof(BRIDATOEnrDroitfct_rubrique);
		}

		/// <summary>Fourni les limitations effectives d'un collaborateur</summary>
		/// <param name="collabEncours">Code du collaborateur concerné</param>
		/// <returns>Liste des limitations du collaborateur</returns>
		internal BRIDATOEnrDroitfct_rubrique[] getLimitationsCollaborateur(string collabEncours) {
			// Profiles come from the staff member's profile assignments; with none, no query runs
			// and an empty array is returned.
			BRIDATOTableProfilfct_collab TproCollab = new BRIDATOTableProfilfct_collab(cnx);
			var profils = TproCollab.recupereProfilsCollab(collabEncours);

			if (profils.Length > 0) {
				// Builds an IN list of quoted profile codes followed by an empty string literal,
				// so the trailing comma always has a closing element; two profiles A and B give
				// PROFILFCT_CODE in ('A','B','').
				string where = "PROFILFCT_CODE in (";
				foreach (BRIDATOEnrProfilfct_arbo profil in profils)
					where += outilSQL.Quote(profil.sCode)+",";
				where += "'')";
				// Loads matching rows into this table instance; the returned array is the table's
				// own record set, not a copy made here.
				SQLSelectEnregistrements(where, "", "");
				return enregistrements;
			}
			return new BRIDATOEnrDroitfct_rubrique[0];
        }

        /// <summary>Methode pour récupérer le niveau de sécurité d'une rubrique</summary>
        /// <param name="myRub">Rubrique ciblée par la recherche</param>
        /// <returns>un entier niveau de sécurité</returns>
        internal BRIDATOEnumSecuriteRubrique recupSecuriteRubrique(BRIDATOSecuriteRubrique myRub) {
			// Loads the current staff member's limits before the lookup; for a non-staff
			// connection nothing is loaded.
			initialiseSecurite();

			try {
				// First matching table and field pair wins; if several profiles grant the same
				// field, the row order from the query decides which level applies.
				return limitationsrubriqueCollabEnCours.Where(T => (T.Table == myRub.Table && T.Rubrique == myRub.Rubrique)).Select(T => T.Securite).First();
			} catch (Exception) { }
			// Reached when no row matches, when the cache is still null, or on any other
			// exception; all of these yield Aucune.
			return BRIDATOEnumSecuriteRubrique.Aucune;
		}

		/// <summary>
		/// Only acts for a staff connection whose current staff code differs from the cached one;
		/// the cast throws if the connection does not implement IACDConnexionDia.
		/// </summary>
		private void initialiseSecurite() {
			IACDConnexionDia cnxdia = (IACDConnexionDia)cnx;
			if (cnxdia.estUnCollaborateur && cnxdia.collabEnCours.sCode != collabEncours) {
				collabEncours = cnxdia.collabEnCours.sCode;
				// The earlier list is cleared on a change of staff member so it is rebuilt below.
				this.limitationsrubriqueCollabEnCours = null;
				if (this.limitationsrubriqueCollabEnCours == null) {
					// A separate table instance runs the query so this instance's own record set
					// is not replaced.
					BRIDATOTableDroitfct_rubrique T = new BRIDATOTableDroitfct_rubrique(cnx);
					var limitationsDrCollab = T.getLimitationsCollaborateur(collabEncours);
					this.limitationsrubriqueCollabEnCours = new List<BRIDATOSecuriteRubrique>();
					foreach (var limit_droit in limitationsDrCollab)
					{
						// The stored integer is cast directly to the enum; values outside the
						// defined members are kept as they are.
						BRIDATOEnumSecuriteRubrique eSec = (BRIDATOEnumSecuriteRubrique) limit_droit.iSec;
						BRIDATOSecuriteRubrique laRubSec = new RubriqueSecurite(limit_droit.sTable, limit_droit.sRubrique, eSec) as BRIDATOSecuriteRubrique;
						this.limitationsrubriqueCollabEnCours.Add(laRubSec);
					}
				}
			} 
		}
    }
}
