using BRIDATO.SQL;
using System;

namespace BRIDATO.iPaie.Gestion.Attribut
{

    /// <summary>
    /// Attribut a affecter aux table pour gerer la securisation
    /// Je dois generer une jointure et un where systematique sur ces tables
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    class BRIDATOAttributSecuriteEtablissement : Attribute, IACDAttributSecurite
    {
        private static long userId = 0;
        private static string sCond = "";
        /// <summary>
        /// No join is needed; the establishment restriction is applied only through the WHERE
        /// condition.
        /// </summary>
        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return "";
        }

        /// <summary>
        /// A user id of 0 means no restriction. Otherwise the condition is an IN list on ETAB_CODE
        /// that also admits an empty code.
        /// </summary>
        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            BRIDATOBddiPaieCnx CNX = (BRIDATOBddiPaieCnx)cnx;
            if (CNX.UserIdISuite > 0)
            {
                // sCond is static and shared across every use of this attribute. A condition built
                // for the connection's user is returned when that user differs from userId.
                if (CNX.UserIdISuite != userId)                
                    return BRIDATOTableWuser_droit.genereConditionSQLSecurite(cnx, CNX.UserIdISuite, Securite.CodeSecuriteTable.Etablissement);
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
