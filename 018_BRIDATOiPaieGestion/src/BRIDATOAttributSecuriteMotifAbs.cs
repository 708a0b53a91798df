using BRIDATO.SQL;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Attribut a affecter aux table pour gerer la securisation
    /// Je dois generer une jointure et un where systematique sur ces tables
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    partial class BRIDATOAttributSecuriteMotifAbs : Attribute, IACDAttributSecurite
    {
        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return "";
        }

        /// <summary>
        /// Unlike the other security attributes, nothing is cached here, so the condition is
        /// regenerated on each call. With no matching right rows it becomes "0", which selects
        /// nothing.
        /// </summary>
        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            BRIDATOBddiPaieCnx CNX = (BRIDATOBddiPaieCnx)cnx;
            if (CNX.UserIdISuite > 0)
                return BRIDATOTableWuser_droit.genereConditionSQLSecurite(cnx, CNX.UserIdISuite, Securite.CodeSecuriteTable.Motif_Absence);

            return "";
        }
    }
}
