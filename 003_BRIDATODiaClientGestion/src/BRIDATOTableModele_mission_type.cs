using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe donnant accès à la table MODELE_MISSION_TYPE où l'on trouve les modèles des types de missions
    /// </summary>
    internal class BRIDATOTableModele_mission_type : SQL.BRIDATOTable<BRIDATOEnrModele_mission_type>
    {
        /// <summary>
        /// Constructeur de la table
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        public BRIDATOTableModele_mission_type(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) {	}

        /// <summary>
        /// barchive selects the archive variant of the table; only callers inside the assembly can
        /// set it.
        /// </summary>
        internal BRIDATOTableModele_mission_type(SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {	}

        /// <summary>
        /// Fonction retournant le type de l'enregistrement associé à la table BRIDATOTableModele_mission_type
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            // Must match the generic argument of the base table.
            return typeof(BRIDATOEnrModele_mission_type);
        }
    }
}
