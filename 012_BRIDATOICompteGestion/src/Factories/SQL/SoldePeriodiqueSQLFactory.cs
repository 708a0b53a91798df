/*
 * Builds SQL text that totals debit minus credit over a date period for one account root. It can
 * read current entry lines, with simulated entries excluded, or historical entry lines. Each
 * public method starts from a private base query that ends on a complete condition, then appends
 * AND and the account clause. When inverserSomme is true, a minus sign is placed before sum, so
 * the result becomes credit minus debit.
 */
using System.Text;
using BRIDATO.ICompte.Gestion.Entites;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    public static class SoldePeriodiqueSQLFactory
    {
        private static string ConstruireRequeteRecuperationSoldePeriodiqueBase(Periode periode, bool inverserSomme)
        {
            var strSoldePeriodiqueBase = new StringBuilder("SELECT ");
            // With debits of 100 and credits of 30, SELECT -sum(le_deb_piv - le_cre_piv) yields
            // -70 instead of 70.
            if (inverserSomme)
                strSoldePeriodiqueBase.Append(Constantes.SIGNE_MOINS);

            // Each fragment ends with a line break, so the date and account clauses never run into
            // the preceding keyword.
            strSoldePeriodiqueBase.AppendLine("sum(le_deb_piv - le_cre_piv) as solde")
                .AppendLine("from ecriture inner join ligne_ecriture on ecriture.ecr_code = ligne_ecriture.ecr_code")
                .Append("WHERE ")
                .Append(Constantes.WHERE_NOT_SIMU).AppendLine(" AND")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(periode.Debut, inclureBorne: true, isPosterieure: true))
                .AppendLine("AND")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(periode.Fin, inclureBorne: true, isPosterieure: false))
            ;

            return strSoldePeriodiqueBase.ToString();
        }

        public static string ConstruireRequeteRecuperationSoldePeriodiqueWhereRacineCompte(string racineCompte, Periode periode, bool inverserSomme)
        {
            // The account clause is built against ligne_ecriture, the same table whose amounts the
            // base query sums.
            return new StringBuilder(ConstruireRequeteRecuperationSoldePeriodiqueBase(periode, inverserSomme))
                .Append("AND ")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte, "ligne_ecriture"))
                .ToString()
            ;
        }


        private static string ConstruireRequeteRecuperationSoldePeriodiqueHistoriqueBase(Periode periode, bool inverserSomme)
        {
            var strSoldePeriodiqueHistoriqueBase = new StringBuilder("SELECT ");
            if (inverserSomme)
                strSoldePeriodiqueHistoriqueBase.Append(Constantes.SIGNE_MOINS);

            // Unlike the current-entry query, no simulated-entry filter is added here, and the
            // first date clause follows WHERE directly.
            strSoldePeriodiqueHistoriqueBase.AppendLine("sum(hle_deb_piv - hle_cre_piv) as solde")
                .AppendLine("from histo_ecriture inner join histo_ligne_ecriture on histo_ecriture.he_code = histo_ligne_ecriture.he_code")
                .AppendLine("WHERE ")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateHistoLigneEcriture(periode.Debut, inclureBorne: true, isPosterieure: true))
                .AppendLine("AND")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateHistoLigneEcriture(periode.Fin, inclureBorne: true, isPosterieure: false))
            ;

            return strSoldePeriodiqueHistoriqueBase.ToString();
        }

        public static string ConstruireRequeteRecuperationSoldePeriodiqueHistoriqueWhereRacineCompte(string racineCompte, Periode periode, bool inverserSomme)
        {
            // Same assembly as the current-entry variant, except the account clause targets
            // histo_ligne_ecriture columns.
            return new StringBuilder(ConstruireRequeteRecuperationSoldePeriodiqueHistoriqueBase(periode, inverserSomme))
                .Append("AND ")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte, "histo_ligne_ecriture"))
                .ToString()
            ;
        }
    }
}
