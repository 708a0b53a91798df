/*
 * Builds SQL for monthly account balances. A private base query joins journal, compte, ecriture
 * and ligne_ecriture and leaves its WHERE clause open. The N and NP1 methods then append a date
 * clause on dateFinExerciceN and group by account, year and month. The NM1 query reads the history
 * tables histo_ecriture and histo_ligne_ecriture instead. It bounds them by start and end dates
 * spread over year, month and day columns. Every variant can negate the summed balance with
 * Constantes.SIGNE_MOINS.
 */
using System;
using System.Linq;
using System.Text;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    public static class SoldeMensuelSQLFactory
    {
        /// <summary>
        /// Produces a WHERE that starts with the non-simulation filter. In the normal case it ends
        /// with a dangling "and", so callers can append their date clause directly.
        /// </summary>
        private static string ConstruireRequeteRecuperationSoldesMensuelsCompteBase(string racineCompte, bool possedeExercicePrecedent, bool inverserSomme, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            var strBaseRequeteSoldesMensuelsCompte = new StringBuilder()
                .AppendLine("SELECT compte.cpt_code, compte.cpt_lib, compte.cpt_regroup_ec,")
                .Append("ecr_annee as annee, ecr_mois as mois, ");

            if (inverserSomme)
                strBaseRequeteSoldesMensuelsCompte.Append(Constantes.SIGNE_MOINS);

            strBaseRequeteSoldesMensuelsCompte
                .AppendLine("sum(le_deb_piv - le_cre_piv) as solde")
                .AppendLine("FROM journal inner join (compte INNER JOIN (ecriture inner join ligne_ecriture on")
                .AppendLine("ecriture.ecr_code = ligne_ecriture.ecr_code) on")
                .AppendLine("compte.cpt_code = ligne_ecriture.cpt_code) on")
                .AppendLine("journal.jnl_code = ecriture.jnl_code")
                .Append("WHERE ").Append(Constantes.WHERE_NOT_SIMU + ' ')
            ;

            StringBuilder clauseWhereSupplementaire = new StringBuilder();

            // Carry-forward lines are excluded only when a previous period exists. Without one,
            // they count toward the monthly balances.
            if (possedeExercicePrecedent)
                clauseWhereSupplementaire.Append("and ").Append(Constantes.WHERE_NOT_RAN);

            string strClauseWhereRacineCompte = ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte, "compte");

            // The " and " is always written before the account clause, even when
            // ConstruireClauseWhereCompte returns an empty string.
            clauseWhereSupplementaire.Append(" and ").AppendLine(strClauseWhereRacineCompte);

            if (iCompteModePhoto)
            {
                string strEqualDateLignesEcritures = ClauseWhereSQLFactory.ConstruireClauseWhereEgaliteDateLignesEcritures(dateValeuriCompte);
                clauseWhereSupplementaire.Append(" and ").AppendLine(strEqualDateLignesEcritures);
            }

            // The non-short-circuit | evaluates both operands. A trailing " and " is added when
            // there is an account clause or a photo filter, so the caller's date clause can
            // follow.
            if ((!string.IsNullOrEmpty(strClauseWhereRacineCompte) | iCompteModePhoto))
                clauseWhereSupplementaire.Append(" and ");

            strBaseRequeteSoldesMensuelsCompte.Append(' ').AppendLine(clauseWhereSupplementaire.ToString());

            return strBaseRequeteSoldesMensuelsCompte.ToString();
        }

        public static string ConstruireRequeteRecuperationSoldesMensuelsCompteN(string racineCompte, DateTime dateFinExerciceN, bool possedeExercicePrecedent, bool inverserSomme, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            // Year N takes lines up to dateFinExerciceN with the bound included. Each result row
            // is one account's total for one month.
            return new StringBuilder(ConstruireRequeteRecuperationSoldesMensuelsCompteBase(racineCompte, possedeExercicePrecedent, inverserSomme, iCompteModePhoto, dateValeuriCompte))
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(dateFinExerciceN, inclureBorne: true, isPosterieure: false))
                .AppendLine("GROUP BY cpt_code, ecr_annee, ecr_mois")
                .ToString()
            ;
        }

        public static string ConstruireRequeteRecuperationSoldesMensuelsComptesNP1(string racineCompte, DateTime dateFinExerciceN, bool possedeExercicePrecedent, bool inverserSomme, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            // Uses the opposite flags to the N query: bound excluded, with isPosterieure true.
            return new StringBuilder(ConstruireRequeteRecuperationSoldesMensuelsCompteBase(racineCompte, possedeExercicePrecedent, inverserSomme, iCompteModePhoto, dateValeuriCompte))
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(dateFinExerciceN, inclureBorne: false, isPosterieure: true))
                .AppendLine("GROUP BY cpt_code, ecr_annee, ecr_mois")
                .ToString()
            ;
        }

        /// <summary>
        /// The previous period comes from the history tables, which store year and month on the
        /// entry and the day on the line. Date bounds are therefore built as year/month/day
        /// comparisons, with both ends inclusive.
        /// </summary>
        public static string ConstuireRequeteRecuperationSoldesMensuelsComptesNM1(DateTime dateDebutExerciceNM1, DateTime dateFinExerciceNM1, string racineCompte, bool inverserSomme)
        {
            var strRequete = new StringBuilder()
                .AppendLine("SELECT compte.cpt_code, compte.cpt_lib, compte.cpt_regroup_ec,")
                .Append("   he_annee AS annee, he_mois AS mois, ");

            if (inverserSomme)
                strRequete.Append(Constantes.SIGNE_MOINS);

            strRequete.AppendLine("SUM(hle_deb_piv - hle_cre_piv) AS solde")
                .AppendLine("FROM compte")
                .AppendLine("INNER JOIN (histo_ecriture")
                .AppendLine("INNER JOIN histo_ligne_ecriture")
                .AppendLine("    ON histo_ecriture.he_code = histo_ligne_ecriture.he_code)")
                .AppendLine("    ON compte.cpt_code = histo_ligne_ecriture.cpt_code");

            var strClauseWhere = ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte, "compte");

            // Example: a start on day 15 of month 7 of year Y keeps year greater than Y, or year Y
            // with month after 7, or year Y, month 7 and day 15 or later. The end bound mirrors
            // this with the opposite comparisons.
            strRequete.Append("WHERE ")
                .AppendLine(strClauseWhere);

            // Where date valeur
            strRequete.AppendLine("AND (")
                .Append("    he_annee > ").AppendLine(dateDebutExerciceNM1.Year.ToString())
                .Append("OR (he_annee = ").Append(dateDebutExerciceNM1.Year).Append(" AND he_mois > ").Append(dateDebutExerciceNM1.Month).AppendLine(")")
                .Append("OR (he_annee = ").Append(dateDebutExerciceNM1.Year).Append(" AND he_mois = ").Append(dateDebutExerciceNM1.Month).Append(" AND hle_jour >= ").Append(dateDebutExerciceNM1.Day).AppendLine(")")
                .AppendLine(")")
                ;

            // Where date valeur
            strRequete.AppendLine("AND (")
                .Append("    he_annee < ").AppendLine(dateFinExerciceNM1.Year.ToString())
                .Append("OR (he_annee = ").Append(dateFinExerciceNM1.Year).Append(" AND he_mois < ").Append(dateFinExerciceNM1.Month).AppendLine(")")
                .Append("OR (he_annee = ").Append(dateFinExerciceNM1.Year).Append(" AND he_mois = ").Append(dateFinExerciceNM1.Month).Append(" AND hle_jour <= ").Append(dateFinExerciceNM1.Day).AppendLine(")")
                .Append(")")
                ;

            // Grouping by account, history year and history month gives one previous-period total
            // per account per month.
            strRequete.AppendLine("GROUP BY cpt_code, he_annee, he_mois");

            return strRequete.ToString();
        }
    }
}
