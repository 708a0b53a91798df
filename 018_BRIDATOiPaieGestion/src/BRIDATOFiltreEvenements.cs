/*
 * Holds optional criteria on events and turns them into a string of AND clauses that a caller
 * appends to a WHERE clause. A property left at its default adds nothing: a zero id, a null or
 * empty array, state _TOUS, a null period or a false flag. ToSqlQuery creates the SQL helper for
 * the given connection before building any clause that needs quoting or an IN list, and
 * ajouteCondition relies on that helper already being set.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System.Linq;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Filtres possibles sur les evenements
    /// </summary>
    public class BRIDATOFiltreEvenements
    {
        public long eveId { get; set; }
        public long[] tabEveId { get; set; }

        public long[] tabActId { get; set; }
        public BRIDATOEnumEvenementsEtat etat { get; set; }

        public BRIDATOFiltreEvenementsPeriode filtreEvenementsPeriode { get; set; }

        public bool bEvenementsAValider { get; set; }
        public bool bEvenementsADevalider { get; set; }

        BRIDATOChaineSQL outilSQL;


        public BRIDATOFiltreEvenements()
        {
            etat = BRIDATOEnumEvenementsEtat._TOUS;
        }
        public override string ToString()
        {
            return base.ToString();
        }

        public string ToSqlQuery(BRIDATOBddCnx cnx, string periodeEnCoursAAAAMM = null)
        {
            outilSQL = new BRIDATOChaineSQL(cnx);
            /* Construction de clause SQL  */
            string sql = " AND 1";

             if (eveId > 0) sql += " AND EVENEMENTS.EVTS_ID=" + eveId.ToString();

            if (tabEveId != null && tabEveId.Any()) sql += " AND " + outilSQL.construitConditionIn(tabEveId, "EVENEMENTS.EVTS_ID");
            if (tabActId != null && tabActId.Any()) sql += " AND " + outilSQL.construitConditionIn(tabActId, "EVENEMENTS.ACT_ID");


            // _TOUS is 0 and means no state filter. Any other state is compared by its integer
            // value.
            if (etat != BRIDATOEnumEvenementsEtat._TOUS) sql += " AND EVTS_I_ETAT = " + ((int)etat).ToString();

            if (filtreEvenementsPeriode != null)
            {
                string dtdeb = BRIDATODate.DateTimeVersDateChaine(filtreEvenementsPeriode.dateDeb, BRIDATODate.Format.yyyyMMdd);

                // Together with the bound below, this keeps events that overlap the period: those
                // that end on or after its start and begin on or before its end.
                sql += " AND EVTS_DATE_FIN >= " + outilSQL.Quote(dtdeb);

                // A positive inbjour overrides dateFin. With inbjour 7, dateFin becomes dateDeb
                // plus seven days, and that new value stays on the period object after the call.
                if (filtreEvenementsPeriode.inbjour > 0)
                    filtreEvenementsPeriode.dateFin = filtreEvenementsPeriode.dateDeb.AddDays(filtreEvenementsPeriode.inbjour);

                var dtfin = BRIDATODate.DateTimeVersDateChaine(filtreEvenementsPeriode.dateFin, BRIDATODate.Format.yyyyMMdd);

                sql += " AND EVTS_DATE_DEB <= " + outilSQL.Quote(dtfin);
            }

            if ((bEvenementsAValider) && (!string.IsNullOrEmpty(periodeEnCoursAAAAMM)))
            {
                // Keeps _CREE or _ACCEPTE_iSALARIE events that start no later than day 31 of the
                // current period. Appending "31" to a yyyyMM string gives a yyyyMMdd upper bound
                // that works for any month.
                sql += " AND (EVTS_I_ETAT = " + ((int)BRIDATOEnumEvenementsEtat._CREE).ToString() + " OR EVTS_I_ETAT = " + ((int)BRIDATOEnumEvenementsEtat._ACCEPTE_iSALARIE).ToString() + ") AND EVTS_DATE_DEB <= " + outilSQL.Quote(periodeEnCoursAAAAMM + "31");
            }

            if ((bEvenementsADevalider) && (!string.IsNullOrEmpty(periodeEnCoursAAAAMM)))
            {
                // Keeps _VALIDE events whose start falls between day 01 and day 31 of the current
                // period.
                sql += " AND EVTS_I_ETAT=" + ((int)BRIDATOEnumEvenementsEtat._VALIDE).ToString() + " AND EVTS_DATE_DEB between " + outilSQL.Quote(periodeEnCoursAAAAMM + "01") + " AND " + outilSQL.Quote(periodeEnCoursAAAAMM + "31");
            }

            

            return sql;
        }

        /// <summary>
        /// Returns an equality clause on sRub only for a non-empty value, and an empty string
        /// otherwise. ToSqlQuery must have created outilSQL first.
        /// </summary>
        private string ajouteCondition(string sRub, string sVal)
        {
            string s = "";
            if (!string.IsNullOrEmpty(sVal))
                s = " AND " + sRub + "=" + outilSQL.Quote(sVal);
            return s;
        }

    }
}
