/*
 * Adds no join and supplies a WHERE fragment that limits tables marked with this attribute to the
 * CATEG_CODE values allowed for the connection's user.
 * BRIDATOTableWuser_droit.genereConditionSQLSecurite builds that fragment. It is kept in static
 * fields shared by every instance, and those fields are read or written only under verrouCond.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.iPaie.Gestion.Attribut
{

    /// <summary>
    /// Attribut a affecter aux table pour gerer la securisation
    /// Je dois generer une jointure et un where systematique sur ces tables
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    class BRIDATOAttributSecuriteCategorie : Attribute, IACDAttributSecurite
    {
        private static long userId = 0;
        private static string sCond = "";
        private static readonly object verrouCond = new object();
        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return "";
        }

        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            BRIDATOBddiPaieCnx CNX = (BRIDATOBddiPaieCnx)cnx;
            // A user id of zero or less yields an empty condition.
            if (CNX.UserIdISuite > 0)
            {
                lock (verrouCond)
                {
                    // Rebuilds sCond whenever the connection's user differs from the stored
                    // userId. The lock keeps concurrent calls from interleaving the rebuild and
                    // the read.
                    if (CNX.UserIdISuite != userId)
                        sCond = BRIDATOTableWuser_droit.genereConditionSQLSecurite(cnx, CNX.UserIdISuite, Securite.CodeSecuriteTable.Categorie);
                    return sCond;
                }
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
