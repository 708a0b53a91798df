using System;
using System.Data.OleDb;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion {
	/// <summary>Encapsulation de la table BRIDATOTableEcharge de la base DIAMANT</summary>
	internal class BRIDATOTableEcharge : BRIDATOTable<BRIDATOEnrEcharge> {

		/// <summary>Constructeur permettant d'attacher un "environnement Bdd" à une table</summary>
		/// <param name="bddcnx">Connexion avec la base Sql</param>
		public BRIDATOTableEcharge(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

		/// <summary>Constructeur permettant d'attacher un "environnement Bdd" à une table</summary>
		/// <param name="bddcnx">Connexion avec la base Sql</param>
		/// <param name="barchive">Si true, on intègre les fichiers d'archive à la table</param>
		internal BRIDATOTableEcharge(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>Retoune le type de l'enregistrement</summary>
        /// <returns>le type BRIDATOEnrEcharge</returns>
        protected override Type getTypeEnregistrement() {
			// Record type handled by this table; must stay consistent with getTypeBRIDATOTable in
			// BRIDATOEnrEcharge.
			return typeof(BRIDATOEnrEcharge);
		}

	}
}
