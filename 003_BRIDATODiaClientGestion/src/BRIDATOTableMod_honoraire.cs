using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe donnant accès à la table MOD_HONORAIRE où l'on trouve les modèles
    /// d'honoraires pour une mission client
    /// </summary>
    internal class BRIDATOTableMod_honoraire : SQL.BRIDATOTable<BRIDATOEnrMod_honoraire>
    {
        /// <summary>
        /// Constructeur de la table
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        public BRIDATOTableMod_honoraire(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) {	}

        /// <summary>
        /// Same table as the public constructor unless barchive is true.
        /// </summary>
        internal BRIDATOTableMod_honoraire(SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {	}

        /// <summary>
        /// Fonction retournant le type de l'enregistrement associé à la table BRIDATOTableMod_honoraire
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            // Must match the generic argument of the base table.
            return typeof(BRIDATOEnrMod_honoraire);
        }
    }
}
