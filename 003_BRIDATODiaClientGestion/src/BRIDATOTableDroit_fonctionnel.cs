using System;
using System.Data.OleDb;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion {
	/// <summary>Encapsulation de la table BRIDATOTableDroit_fonctionnel de la base DIAMANT</summary>
	internal class BRIDATOTableDroit_fonctionnel : BRIDATOTable<BRIDATOEnrDroit_fonctionnel> {

		/// <summary>Constructeur permettant d'attacher un "environnement Bdd" à une table</summary>
		/// <param name="bddcnx">Connexion avec la base Sql</param>
		public BRIDATOTableDroit_fonctionnel(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

		/// <summary>Constructeur permettant d'attacher un "environnement Bdd" à une table</summary>
		/// <param name="bddcnx">Connexion avec la base Sql</param>
		/// <param name="barchive">Si true, on intègre les fichiers d'archive à la table</param>
		internal BRIDATOTableDroit_fonctionnel(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>Retoune le type de l'enregistrement</summary>
        /// <returns>le type BRIDATOEnrDroit_fonctionnel</returns>
        protected override Type getTypeEnregistrement() {
			return typeof(BRIDATOEnrDroit_fonctionnel);
		}

	}
}
