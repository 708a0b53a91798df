/*
 * Loads the links between planning entries and correspondents for a set of planning ids, keeping
 * only the links whose correspondent record is set.
 */
using System;
using System.Linq;

using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table des plannings
    /// </summary>
    class BRIDATOTablePlanning_corresp : BRIDATOTable<BRIDATOEnrPlanning_corresp>
    {
        public BRIDATOEnrPlanning_corresp[] getCorreps(Int64[] plaids)
        {
            SQLSelectEnregistrements(outilSQL.construitConditionIn(plaids, "PLA_ID"));
            // Rows whose oCorresp is null are dropped, so the result can be shorter than the
            // selected rows. An empty selection gives an empty array.
            return this.enregistrements.Where(T => T.oCorresp != null).ToArray();
        }

        #region fonctions génériques
        public BRIDATOTablePlanning_corresp(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTablePlanning_corresp(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPlanning_corresp);
        }
        #endregion fonctions génériques

        /// <summary>
        /// Correspondent records linked under "corresps", read from getArrayTableLie and cast to
        /// BRIDATOEnrCorresp.
        /// </summary>
        public BRIDATOEnrCorresp[] corresps { get { return getArrayTableLie("corresps").Cast<BRIDATOEnrCorresp>().ToArray(); } }

    }
}
