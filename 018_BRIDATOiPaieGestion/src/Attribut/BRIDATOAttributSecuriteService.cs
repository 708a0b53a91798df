using BRIDATO.SQL;
using System;

namespace BRIDATO.iPaie.Gestion.Attribut
{

    /// <summary>
    /// Attribut a affecter aux table pour gerer la securisation
    /// Je dois generer une jointure et un where systematique sur ces tables
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    class BRIDATOAttributSecuriteService : Attribute, IACDAttributSecurite
    {
        private static long userId = 0;
        private static string sCond = "";
        /// <summary>
        /// No join is needed here; the restriction is applied only through the WHERE condition
        /// below.
        /// </summary>
        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return "";
        }

        /// <summary>
        /// A user id of 0 means no restriction, so the empty string is returned. Otherwise the
        /// condition is an IN list on SERVICE_CODE built from the user's WUSER_DROIT rows.
        /// </summary>
        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            BRIDATOBddiPaieCnx CNX = (BRIDATOBddiPaieCnx)cnx;
            if (CNX.UserIdISuite > 0)
            {
                // sCond is static and shared by every table carrying this attribute. A condition
                // built for the connection's user is returned when that user differs from userId.
                if (CNX.UserIdISuite != userId)
                    return BRIDATOTableWuser_droit.genereConditionSQLSecurite(cnx, CNX.UserIdISuite, Securite.CodeSecuriteTable.Service);
                return sCond;
            }

            return "";
        }

        #region Methodes non utilisees pour le moment
        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            return null;
        }
        #endregion
    }
}
