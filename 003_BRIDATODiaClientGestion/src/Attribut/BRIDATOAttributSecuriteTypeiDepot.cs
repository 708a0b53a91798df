/*
 * Hides the TYPE_IDEPOT rows flagged TIDEPOT_B_COLLAB from client connections, but only when the
 * database version is 700 or higher. Other connections and lower versions get no filter, and no
 * join is ever added.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion.Attribut
{
    internal class BRIDATOAttributSecuriteTypeiDepot : Attribute, IACDAttributSecurite
    {
        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return "";
        }

        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            if (((IACDConnexionDia)cnx).estUnClient && cnx.getVersionBase(false) >= 700)
            {
                return "TYPE_IDEPOT.TIDEPOT_B_COLLAB=0";
            }
            return "";
        }

        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            return null;
        }
    }
}
