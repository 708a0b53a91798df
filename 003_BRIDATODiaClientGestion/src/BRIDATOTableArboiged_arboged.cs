using System;
using System.Linq;

using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableArboiged_arboged : BRIDATOTable<BRIDATOEnrArboiged_arboged>
    {
        #region méthodes métier
        /// <summary>
        /// Récupère les liens entre une archivesdématerialisées et un item d'arborescence archives
        /// </summary>
        /// <param name="arboigedid">l'identifiant d'un noeud</param>
        /// <returns></returns>
        public BRIDATOEnrArboiged_arboged[] recupAiaFromArboigedid(Int64 arboigedid)
        {
            // The id is numeric and concatenated straight into the condition without quoting.
            SQLSelectEnregistrements("ARBOIGED_ID=" + arboigedid);
            return enregistrements;
        }

        /// <summary>
        /// Récupère les liens entre des archivesdématerialisées et un item d'arborescence archives
        /// </summary>
        /// <param name="arboigedid">les identifiants des noeuds</param>
        /// <returns></returns>
        public BRIDATOEnrArboiged_arboged[] recupAiaFromArboigedid(Int64[] arboigedid)
        {
            // All requested node ids go into a single IN condition on ARBOIGED_ID.
            SQLSelectEnregistrements(outilSQL.construitConditionIn(arboigedid, "ARBOIGED_ID"));
            return enregistrements;
        }

        /// <summary>
        /// Récupère les liens entre une archivesdématerialisées et un item d'arborescence archives
        /// </summary>
        /// <param name="arbogedid">Identifiant du noeud d'arborescence</param>
        /// <param name="arboigedid">Identifiant de l'archivesdématerialisées</param>
        /// <returns></returns>
        public BRIDATOEnrArboiged_arboged recupAia(Int64 arbogedid, Int64 arboigedid)
        {
            // Both ids are needed to pick out one link between an archive and a tree item.
            SQLSelectEnregistrements("ARBOIGED_ID=" + arboigedid + " AND ARBOGED_ID=" + arbogedid);
            // This returns null when no row matches and also when several rows match; a result is
            // given only for exactly one row.
            if (enregistrements.Count() == 1)
                return enregistrements[0];
            else return null;
        }
        #endregion
        #region constructeurs
        public BRIDATOTableArboiged_arboged(BRIDATOBddCnx bddcnx)
            : base(bddcnx)
        {

        }
        internal BRIDATOTableArboiged_arboged(BRIDATOBddCnx bddcnx, Boolean barchive = false)
            : base(bddcnx, barchive)
        {

        }
        #endregion
        #region implémentaion BRIDATOTable
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrArboiged_arboged);
        }
        #endregion
    }
}
