using BRIDATO.SQL;
using System;
using System.Xml.Serialization;




namespace BRIDATO.iPaie.Gestion.Attribut
{
    /// <summary>
    /// Attribut a affecter aux table pour gerer la securisation
    /// Je dois generer une jointure et un where systematique sur ces tables
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    class BRIDATOAttributSecuriteActivite : Attribute, IACDAttributSecurite
    {
        /// <summary>
        /// The join limits rows to activities present in ACTIVITE_FILTREE, the temporary table
        /// created at connection time. The secured table must therefore expose an ACT_ID column
        /// under its alias.
        /// </summary>
        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return " JOIN ACTIVITE_FILTREE ON (" + tableASecuriser.sNomAlias + ".ACT_ID=ACTIVITE_FILTREE.ACT_ID)";
        }

        /// <summary>
        /// The join alone does the filtering, so no WHERE condition is added.
        /// </summary>
        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            return "";
        }

        #region Methodes non utilisees pour le moment
        /// <summary>
        /// Names the table the join above depends on.
        /// </summary>
        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            return new string[] { "ACTIVITE_FILTREE" };
        }
        #endregion
    }
}
