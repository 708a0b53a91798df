using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Comptes bancaires des sociétés du cabinet (BANQUE).
    /// </summary>
    internal class BRIDATOTableBanque : BRIDATOTable<BRIDATOEnrBanque>
    {
        public BRIDATOTableBanque(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableBanque(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBanque);
        }

        /// <summary>Le compte par défaut de la société, ou null.</summary>
        internal BRIDATOEnrBanque RecupererParDefaut(string codeSociete)
        {
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(codeSociete, "SOC_CODE") + " AND BQ_B_DEFAUT=1");
            return enregistrements.FirstOrDefault();
        }
    }
}
