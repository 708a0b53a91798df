using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe donnant accès à la table MODELE_HONORAIRE_TYPE où l'on trouve les différents modèles
    /// de couples honoraire-type optionnels
    /// </summary>
    internal class BRIDATOTableModele_honoraire_type : SQL.BRIDATOTable<BRIDATOEnrModele_honoraire_type>
    {
        /// <summary>
        /// Constructeur de la table
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        public BRIDATOTableModele_honoraire_type(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) {	}

        /// <summary>
        /// With barchive left at false this builds the same table as the public constructor;
        /// passing true is only open inside the assembly.
        /// </summary>
        internal BRIDATOTableModele_honoraire_type(SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {	}

        /// <summary>
        /// Fonction retournant le type de l'enregistrement associé à la table BRIDATOTableModele_honoraire_type
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            // Must match the generic argument, since the base table uses this type to build
            // records.
            return typeof(BRIDATOEnrModele_honoraire_type);
        }
    }
}
