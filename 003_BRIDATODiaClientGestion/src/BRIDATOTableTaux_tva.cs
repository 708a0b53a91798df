using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Taux de TVA par code TVA client et code TVA prestation (TAUX_TVA).
    /// </summary>
    internal class BRIDATOTableTaux_tva : BRIDATOTable<BRIDATOEnrTaux_tva>
    {
        public BRIDATOTableTaux_tva(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableTaux_tva(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTaux_tva);
        }

        /// <summary>Tous les taux, du plus récemment entré en vigueur au plus ancien.</summary>
        internal BRIDATOEnrTaux_tva[] RecupererTous()
        {
            SQLSelectEnregistrements("", "TXTVA_DATE_VALID DESC");
            return enregistrements;
        }
    }
}
