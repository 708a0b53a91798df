/*
 * Reads TACHE records. It uses SQLSelectEnregistrementsAvecSecurite by default, and plain
 * SQLSelectEnregistrements when securiteliePaie is false. The class carries
 * BRIDATOAttributSecuriteTacheLiePaie. Both methods return data from the inherited enregistrements
 * array filled by the last select.
 */
using BRIDATO.SQL;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATO.DiaClient.Gestion.Attribut.BRIDATOAttributSecuriteTacheLiePaie]
    class BRIDATOTableTache : BRIDATOTable<BRIDATOEnrTache>
    {
        
        public BRIDATOEnrTache[] getTaches(bool securiteliePaie = true)
        {
            if (!securiteliePaie)
            {
                // An empty condition selects every row, with no filter.
                SQLSelectEnregistrements("");
            }
            else
            {
                SQLSelectEnregistrementsAvecSecurite("");
            }
            
            return enregistrements;
        }
        public BRIDATOEnrTache getTache(string sCode, bool securiteliePaie = true)
        {
            if (!securiteliePaie)
            {
                SQLSelectEnregistrements("TACHE.TACHE_CODE=" + outilSQL.Quote(sCode));
            }
            else
            {
                SQLSelectEnregistrementsAvecSecurite("TACHE.TACHE_CODE=" + outilSQL.Quote(sCode));
            }
            
            // Returns the first matching task, or null when none matches.
            if (enregistrements.Count() > 0)
            {
                return enregistrements[0];
            }
            else
            {
                return null;
            }
        }

        public BRIDATOTableTache(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableTache(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTache);
        }
    }
}
