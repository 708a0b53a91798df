/*
 * Maps the DOC_REPLIQUE table to BRIDATOEnrDoc_replique records. The public constructor always
 * uses the non-archive mode.
 */
using BRIDATO.DiaClient.CommonCode;
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table représentant le contenu de la table 'DOC_REPLIQUE'
    /// </summary>
    class BRIDATOTableDoc_replique : BRIDATOTable<BRIDATOEnrDoc_replique>
    {
        public BRIDATOTableDoc_replique(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableDoc_replique(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive){ }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDoc_replique); }
    }
}
