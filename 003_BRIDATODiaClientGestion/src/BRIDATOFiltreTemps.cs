using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    // Utilisé pour filtrer les résultats des temps
    public class BRIDATOFiltreTemps
    {
        public DateTime debut;
        public DateTime fin;
        public BRIDATOEnrCollab collab;

        public BRIDATOEnumTypeTemps[] types;

        public string ToSqlQuery(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL oChaine = new BRIDATOChaineSQL(cnx);
            // Seeding with "1" lets each later clause start with " AND ". With no field set, the
            // filter stays "1" and matches every row.
            string sQuery = "1";

            // A range is applied if either date is set. An unset start then goes in as
            // DateTime.MinValue and an unset end as DateTime.MaxValue.
            if (debut != DateTime.MinValue || fin != DateTime.MinValue)
            {
                string sDebut = BRIDATODate.DateTimeVersDateChaine(debut, BRIDATODate.Format.SQL);
                string sFin = BRIDATODate.DateTimeVersDateChaine(fin != DateTime.MinValue ? fin : DateTime.MaxValue, BRIDATODate.Format.SQL);
                sQuery += " AND " + oChaine.construitConditionBetween(sDebut, sFin, "TEMPS_DATE");
            }

            if (collab != null)
            {
                sQuery += " AND " + oChaine.construitConditionEgal(collab.sCode, "TEMPS.COL_CODE");
            }
            // A null or empty types array adds no type condition.
            if (types != null && types.Length > 0)
            {
                // Each type goes in as its underlying number.
                sQuery += " AND " + oChaine.construitConditionIn(types.Select(T => (long)T).ToArray(), "TEMPS_I_TYPE");
            }

            return sQuery;
        }
    }
}
