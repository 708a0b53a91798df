using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Lignes des factures d'honoraires (LIGNFACT).
    /// </summary>
    internal class BRIDATOTableLignfact : BRIDATOTable<BRIDATOEnrLignfact>
    {
        public BRIDATOTableLignfact(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableLignfact(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLignfact);
        }

        /// <summary>Les lignes de la facture, dans l'ordre de saisie.</summary>
        internal BRIDATOEnrLignfact[] RecupererParFacture(long idFacture)
        {
            SQLSelectEnregistrements("FACT_ID=" + idFacture.ToString(), "LFACT_ID");
            return enregistrements;
        }
    }
}
