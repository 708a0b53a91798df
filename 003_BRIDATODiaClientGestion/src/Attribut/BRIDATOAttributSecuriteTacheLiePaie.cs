/*
 * Filters task queries: when the connection's security marks the pay-task creation function
 * FCT_PLANNING_CREATION_TACHE_PAIE as secured, only rows with an empty MOTIFABS_CODE_PAIE are
 * kept; no join or extra table is ever added.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion.Securite;

namespace BRIDATO.DiaClient.Gestion.Attribut
{
    [AttributeUsage(AttributeTargets.Class)]
    internal class BRIDATOAttributSecuriteTacheLiePaie : Attribute, IACDAttributSecurite
    {
        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return "";
        }

        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            IACDConnexionDia iDiaClient = (IACDConnexionDia)cnx;

            if (iDiaClient.Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_PLANNING_CREATION_TACHE_PAIE))
            {
                return "MOTIFABS_CODE_PAIE = ''";
            }

            return "";
        }

        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            return null;
        }
    }
}
