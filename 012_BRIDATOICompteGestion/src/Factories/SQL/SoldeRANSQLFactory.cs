using System.Text;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    /// <summary>
    /// Factory SQL d'un solde RAN d'un ou plusieurs comptes
    /// </summary>
    public static class SoldeRANSQLFactory
    {
        /// <summary>
        /// Méthode ayant pour but de construire la requête SQL permettant de récupérer
        /// les données de solde de RAN de N-1
        /// </summary>
        /// <param name="racineCompte">paramètre contenant la racine du compte permettant de filtrer les comptes concernés</param>
        /// <param name="inverserSomme">booléen indiquant si la somme doit être inversée ex: charges</param>
        /// <returns>Retourne une chaîne de caractère contenant la requête</returns>
        public static string ConstuireRequeteRecuperationSoldesRANs(string racineCompte, bool inverserSomme)
        {
            // Sums the opening-balance entries of each account, that is, lines from journals of
            // nature 0, with simulation entries excluded.
            var _builder = new StringBuilder()
            .AppendLine("select cpt_code, ");
            if (inverserSomme) { _builder.Append('-'); }
            _builder.AppendLine("sum(le_deb_piv - le_cre_piv) as solde")
            .AppendLine("from(journal inner join ecriture on journal.jnl_code = ecriture.jnl_code)")
            .AppendLine("inner join ligne_ecriture on ecriture.ecr_code = ligne_ecriture.ecr_code")
            .Append("where ").Append("(journal.jnl_nature = 0)").Append(" and ")
            .AppendLine("((ecr_ref <> 'SIMU_REP') and (ecr_ref <> 'SIMU_EXT'))");

            // An empty alias is passed because this query joins no compte table; the account
            // filter applies to the cpt_code column directly.
            var _clauseWhereCompte = ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte, "");
            _builder.Append(" and ").AppendLine(_clauseWhereCompte)
            .AppendLine("group by cpt_code");

            return _builder.ToString();
        }
    }
}
