using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Tableau de bord de la paie par dossier (PP_TBORD).
    /// </summary>
    internal class BRIDATOTablePp_tbord : BRIDATOTable<BRIDATOEnrPp_tbord>
    {
        public BRIDATOTablePp_tbord(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTablePp_tbord(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPp_tbord);
        }

        /// <summary>Lignes de tableau de bord répondant à l'un des enregistrements filtres.</summary>
        internal BRIDATOEnrPp_tbord[] getPp_tbord(BRIDATOEnrPp_tbord[] enrsFiltre)
        {
            SQLSelectEnregistrements(enrsFiltre);
            return enregistrements;
        }

        /// <summary>Supprime la ligne de tableau de bord de cet id.</summary>
        internal bool supprime(long id)
        {
            return DeleteEnregistrement((object)id);
        }
    }
}
