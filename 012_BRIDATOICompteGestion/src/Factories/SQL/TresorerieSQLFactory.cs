using System.Text;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    /// <summary>
    /// Factory SQL des données de trésoreries
    /// </summary>
    public static class TresorerieSQLFactory
    {
        /// <summary>
        /// Méthode ayant pour but de construire une requête permettant de savoir si une compte de trésorerie
        /// possède un solde négatif
        /// </summary>
        /// <returns>Retourne la requête </returns>
        public static string ConstruireRequeteRecuperationListeComptesNegatifs()
        {
            // Returns the 512 and 514 accounts whose full balance, debit minus credit with
            // simulations excluded, is below zero. There is no date filter.
            return new StringBuilder()
            .AppendLine("select cpt_code")
            .AppendLine("from ecriture inner join ligne_ecriture on ecriture.ecr_code = ligne_ecriture.ecr_code")
            .Append("where ").Append("((ecr_ref <> 'SIMU_REP') and (ecr_ref <> 'SIMU_EXT'))").AppendLine(" and")
            .AppendLine("(cpt_code like '512%' or cpt_code like '514%')")
            .AppendLine("group by cpt_code")
            .AppendLine("having (sum(le_deb_piv - le_cre_piv) < 0)")
            .ToString();
        }
       
        /// <summary>
        /// Méthode ayant pour but de construire une requête permettant de récupérer les comptes de trésoreries
        /// négatifs et de calculer grâce à leurs sommes le montant négatif
        /// </summary>
        /// <param name="iCompteModePhoto">booléen indiquant si il faut filtrer sur les écritures antérieurs pour gérer
        /// l'état photo</param>
        /// <param name="dateValeuriCompte">Date valeur du client pour le filtre sur les ligne d'écriture</param>
        /// <returns>Retourne la requête</returns>
        public static string ConstuireRequeteRecuperationTresorerieNegative(bool iCompteModePhoto, System.DateTime dateValeuriCompte)
        {
            // Semicolon-separated account roots handed to the account clause builder, covering 512
            // and 514.
            var _racineCompteTresorerie = "512;514";
            // The inner query gives one balance per negative account, and the outer query adds
            // them up. Example: balances of -100 and -50.5 give -150.5, rounded to 4 decimals.
            // When no account is negative, the sum is SQL null.
            var _builder = new StringBuilder()
            .AppendLine("select round(sum(t1.solde), 4) as totalnegatif from")
            .AppendLine("(select sum(le_deb_piv - le_cre_piv) as solde")
            .AppendLine("from ecriture inner join ligne_ecriture on ecriture.ecr_code = ligne_ecriture.ecr_code ")
            .AppendLine("WHERE")
            .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereCompte(_racineCompteTresorerie, ""))
            .Append("AND ").AppendLine("((ecr_ref <> 'SIMU_REP') and (ecr_ref <> 'SIMU_EXT'))");
            // In photo mode, lines are filtered against the value date, so the total reflects the
            // account state at that date.
            if (iCompteModePhoto)
            {
                _builder.Append(" and ").AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereEgaliteDateLignesEcritures(dateValeuriCompte));
            }
            _builder.AppendLine("group by cpt_code")
            .AppendLine("having sum(le_deb_piv - le_cre_piv) < 0")
            .AppendLine(") as t1");
            return _builder.ToString();
        }
    }
}
