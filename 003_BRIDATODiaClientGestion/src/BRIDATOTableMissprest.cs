/*
 * Reads mission-prestation lines under the ADR_ID security filter, returning the prestations
 * attached to one mission or the highest line order among them.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    class BRIDATOTableMissprest : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrMissprest>
    {

        public BRIDATOTableMissprest(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        internal BRIDATOTableMissprest(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrMissprest);
        }

        public BRIDATOEnrPrestation[] prestations { get { return getArrayTableLie("prestations").Cast<BRIDATOEnrPrestation>().ToArray(); } }
                
        public BRIDATOEnrPrestation[] recupPrestations(long missid)
        {
            SQLSelectEnregistrementsAvecSecurite("MISSPREST.MISS_ID=" + missid);

            // One entry per loaded line, in load order, so a line without a prestation gives a
            // null entry.
            return enregistrements.Select(T => T.oPrestation).ToArray();
        }

        public int recupMaxOrdre(long missId)
        {
            // Narrowed through Convert.ToInt16, as in the mission version.
            return Convert.ToInt16(SQLMaximum("MISSP_I_ORDRE", "MISSPREST.MISS_ID=" + missId));
        }
    }
}
