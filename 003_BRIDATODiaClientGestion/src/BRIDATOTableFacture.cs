using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Factures d'honoraires (FACTURE).
    /// </summary>
    internal class BRIDATOTableFacture : BRIDATOTable<BRIDATOEnrFacture>
    {
        public BRIDATOTableFacture(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableFacture(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrFacture);
        }

        /// <summary>La facture envoyée à la PA sous cet UUID, ou null.</summary>
        internal BRIDATOEnrFacture RecupererParUuidPic(Guid uuidFacturePic)
        {
            // The Guid is compared as its Guid.ToString() text: lower-case, with hyphens.
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(uuidFacturePic.ToString(), "FACT_UUID_PIC"));
            return enregistrements.FirstOrDefault();
        }
    }
}
