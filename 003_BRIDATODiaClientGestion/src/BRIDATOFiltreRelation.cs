using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre des relations (RELATION) d'un dossier.
    /// </summary>
    public class BRIDATOFiltreRelation
    {
        /// <summary>Dossier propriétaire des relations (0 : tous).</summary>
        public long adrid;
        /// <summary>Seulement les relations portant un RIB ou un IBAN.</summary>
        public bool bAvecRib;

        /// <summary>Condition SQL du filtre, "1" quand il ne restreint rien.</summary>
        public string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
            string condition = "1";
            if (adrid > 0)
            {
                condition += " AND RELATION.ADR_ID=" + adrid.ToString();
            }
            if (bAvecRib)
            {
                condition += " AND (RELATION.REL_RIB<>" + chaineSQL.Quote("") + " OR RELATION.REL_IBAN<>" + chaineSQL.Quote("") + ")";
            }
            return condition;
        }
    }
}
