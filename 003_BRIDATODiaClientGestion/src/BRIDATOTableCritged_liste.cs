/*
 * Fetches the value list of a GED criterion by its code. The class is tagged with a security
 * attribute on Adresse and ADR_ID, and only the path without an address goes through
 * SQLSelectEnregistrementsAvecSecurite.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    internal class BRIDATOTableCritged_liste : BRIDATOTable<BRIDATOEnrCritged_liste>
    {
        public BRIDATOTableCritged_liste(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTableCritged_liste(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCritged_liste);
        }

        /// <summary>
        /// Recupère les différentes valeurs d'un critère Ged
        /// </summary>
        /// <param name="value">Le code du critere</param>
        /// <param name="adrid">0 = aucun filtre</param>
        /// <returns></returns>
        public BRIDATOEnrCritged_liste[] getValeursCritereDossier(string value, long adrid = 0)
        {
            // adrid 0 takes the secured select for the criterion code alone. Any other value,
            // negatives included, restricts rows to that ADR_ID through the plain select, with the
            // id quoted as a string.
            if (adrid == 0)
            {
                SQLSelectEnregistrementsAvecSecurite("critged_liste.critged_code = " + outilSQL.Quote(value));

            }
            else
            {
                SQLSelectEnregistrements("critged_liste.critged_code = " + outilSQL.Quote(value) + " AND critged_liste.ADR_ID=" + outilSQL.Quote(adrid.ToString()));
            }

            return enregistrements;
        }
    }
}
