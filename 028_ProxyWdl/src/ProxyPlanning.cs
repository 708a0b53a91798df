/*
 * Exposes planning lookups over a database connection. The constructor connects through the base
 * class and builds the business object only if Connect returns true. getICSFromPLAID turns one
 * planning record into ICS text, and returns an empty string when there is no business object or
 * no record.
 */
using BRIDATO.DiaClient.Metier;
using BRIDATO.SQL;

namespace ProxyWdl
{
    public class ProxyPlanning: ProxyBase
    {
        BRIDATOMetierPlanning metierplanning;

        public ProxyPlanning(string psUser, string psPass, string psServeur, string psBase)
        {
            bool bConnect = this.Connect(psUser, psPass, psServeur, psBase, false);
            if (bConnect)
            {
                this.metierplanning = new BRIDATOMetierPlanning(this.cnx);
            }
        }

        public string getICSFromPLAID(long plaid)
        {
            if (this.metierplanning == null)
            {
                return "";   
            }
            BRIDATO.DiaClient.Gestion.BRIDATOEnrPlanning pl = this.metierplanning.recupPlanning(plaid);
            if (pl == null)
            {
                return "";
            }
            
            return this.metierplanning.getICS(new BRIDATO.DiaClient.Gestion.BRIDATOEnrPlanning[]{pl},"");
        }
    }
}
