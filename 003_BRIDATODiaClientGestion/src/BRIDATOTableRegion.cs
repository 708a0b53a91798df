/*
 * Loads BRIDATOEnrRegion records through the base table class, filtered by country code.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableRegion: BRIDATOTable<BRIDATOEnrRegion>
    {
        /// <summary>
        /// Récupère la liste des régions d'un pays
        /// </summary>
        /// <param name="sPaysCode">Le code du pays</param>
        /// <returns></returns>
        public BRIDATOEnrRegion[] getListeRegions(string sPaysCode)
        {
            // The country code goes through outilSQL.Quote before being joined into the PAYS_CODE
            // condition. The rows land in the inherited enregistrements array, which is returned.
            base.SQLSelectEnregistrements("PAYS_CODE=" + outilSQL.Quote(sPaysCode));
            return enregistrements;
        }
        #region constructeurs
        public BRIDATOTableRegion(BRIDATOBddCnx bddcnx)
            : base(bddcnx)
        {

        }
        internal BRIDATOTableRegion(BRIDATOBddCnx bddcnx, Boolean barchive = false)
            : base(bddcnx, barchive)
        {

        }
        #endregion
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrRegion);
        }

    }
}
