/*
 * Builds SQL listing account groupings with their labels, and the categories whose root list
 * matches an account root for a given file type.
 */
using System.Text;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    public static class RegroupementSQLFactory
    {
        public static string ConstruireRequeteRecuperationRegroupements(string racineRegroupementCompte = "")
        {
            var strBaseRequete = new StringBuilder()
                .AppendLine("SELECT compte.cpt_regroup_ec, regroupement.reg_libelle")
                .AppendLine("FROM compte")
                .AppendLine("RIGHT JOIN regroupement on compte.cpt_regroup_ec = regroupement.reg_code")
            ;
            
            // The default empty root leaves out the WHERE clause entirely, so every grouping is
            // returned.
            if (!string.IsNullOrEmpty(racineRegroupementCompte))
            {
                var strClauseWhere = ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineRegroupementCompte);
                strBaseRequete.AppendLine("WHERE ").Append(strClauseWhere);
            }

            strBaseRequete.AppendLine("GROUP BY cpt_regroup_ec");

            return strBaseRequete.ToString();
        }


        public static string ConstruireRequeteRecuperationCategories(string racineRegroupementCompte, string typeDossier)
        {
            // Both values are escaped before being placed inside quotes. The two LIKE patterns
            // match a root at the start of CAT_RACINES or after a comma. For example, root 41
            // matches "41,512" and also "512,411".
            return new StringBuilder()
                .AppendLine("SELECT CAT_CODE, CAT_LIB, CAT_RACINES")
                .AppendLine("FROM categorie")
                .Append("WHERE PR_CODE = '").Append(ClauseWhereSQLFactory.EchapperValeurSQL(typeDossier)).AppendLine("'")
                .Append("AND (").Append("CAT_RACINES LIKE '").Append(ClauseWhereSQLFactory.EchapperValeurSQL(racineRegroupementCompte)).AppendLine("%'")
                .Append(" OR CAT_RACINES LIKE '%,").Append(ClauseWhereSQLFactory.EchapperValeurSQL(racineRegroupementCompte)).AppendLine("%'")
                .AppendLine(")").ToString()
            ;
        }
    }
}
