/*
 * Builds SQL text for daily account movements: a shared base query sums debit minus credit per
 * account line, and public variants add period filters. The N and NP1 variants take the base, add
 * "and", a date clause on dateFinExerciceN and a day-level GROUP BY. The RAN variant is built
 * separately: it keeps one row per entry line and adds an equality date filter on
 * dateDebutExerciceN. Every variant can negate the balance and, in photo mode, add a date-equality
 * filter on dateValeuriCompte. Filter fragments come from Constantes and ClauseWhereSQLFactory.
 */
using System;
using System.Text;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    class EncoursJournaliersSQLFactory
    {
        /// <summary>
        /// Returns a query that ends right after the account clause, with no GROUP BY and no
        /// trailing "and". Callers must append "and" before adding any further condition.
        /// </summary>
        public static string ConstruireRequeteRecuperationEncoursJournaliersBase(string racineCompte, bool inverserSomme, bool estRAN, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            var requetteSelectBase = new StringBuilder()
                .AppendLine("select compte.cpt_categ, cpt_lettrable, compte.cpt_code, compte.cpt_lib, compte.cpt_regroup_ec,")
                .AppendLine("ecr_annee as annee, ecr_mois as mois, le_jour as jour, ")
            ;

            // The prefix goes straight before "sum(", so it applies to the whole aggregate. A line
            // with debit 100 and credit 30 contributes 70 to sum(le_deb_piv - le_cre_piv) before
            // the prefix.
            if (inverserSomme)
                requetteSelectBase.Append(Constantes.SIGNE_MOINS);

            requetteSelectBase
                .AppendLine("sum(le_deb_piv - le_cre_piv) as solde, le_lib, jnl_nature")
                .AppendLine("from journal inner join (compte inner join (ecriture inner join ligne_ecriture on ")
                .AppendLine("ecriture.ecr_code = ligne_ecriture.ecr_code) on ")
                .AppendLine("compte.cpt_code = ligne_ecriture.cpt_code) on ")
                .AppendLine("journal.jnl_code = ecriture.jnl_code ")
                .AppendLine("where")
                .AppendLine(Constantes.WHERE_NOT_SIMU)
                .AppendLine("and")
                .AppendLine(Constantes.WHERE_NOT_LETTRAGE)
                .AppendLine("and")
                .AppendLine(estRAN ? Constantes.WHERE_RAN : Constantes.WHERE_NOT_RAN)
                .AppendLine("and");

            // The photo-mode filter brings its own trailing "and". This keeps the chain valid,
            // because the account clause always follows.
            if (iCompteModePhoto)
                requetteSelectBase.AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereEgaliteDateLignesEcritures(dateValeuriCompte)).AppendLine("and");

            // The account clause is scoped to the "compte" alias, since compte, ecriture and
            // ligne_ecriture are all joined here.
            requetteSelectBase.AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte, "compte"));

            return requetteSelectBase.ToString();
        }

        public static string ConstruireRequeteRecuperationEncoursJournaliersN(string racineCompte, bool inverserSomme, DateTime dateFinExerciceN, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            // Period N excludes carry-forward lines (estRAN false) and bounds line dates by
            // dateFinExerciceN with the bound included. Grouping by category, account, year, month
            // and day gives one balance row per account per day.
            var requetteN = new StringBuilder(ConstruireRequeteRecuperationEncoursJournaliersBase(racineCompte, inverserSomme, estRAN: false, iCompteModePhoto, dateValeuriCompte))
                .AppendLine("and")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(dateFinExerciceN, inclureBorne: true, isPosterieure: false))
                .AppendLine("group by cpt_categ, cpt_code, ecr_annee, ecr_mois, le_jour");

            return requetteN.ToString();
        }

        public static string ConstruireRequeteRecuperationEncoursJournaliersNP1(string racineCompte, bool inverserSomme, DateTime dateFinExerciceN, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            // Same shape as the N query, but the date clause is asked for with inclureBorne false
            // and isPosterieure true. This is the only difference between the two queries.
            var requetteNP1 = new StringBuilder(ConstruireRequeteRecuperationEncoursJournaliersBase(racineCompte, inverserSomme, estRAN: false, iCompteModePhoto, dateValeuriCompte))
                .AppendLine("and")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(dateFinExerciceN, inclureBorne: false, isPosterieure: true))
                .AppendLine("group by cpt_categ, cpt_code, ecr_annee, ecr_mois, le_jour");

            return requetteNP1.ToString();
        }

        public static string ConstruireRequeteRecuperationEncoursJournaliersRAN(string racineCompte, bool inverserSomme, DateTime dateDebutExerciceN, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            // The SELECT and FROM/WHERE parts go into two builders. This lets the optional sign
            // land between "jour, " and the unaggregated balance expression.
            var requeteSelectEncoursJournaliersRAN = new StringBuilder()
                .AppendLine("select compte.cpt_categ, cpt_lettrable, compte.cpt_code, compte.cpt_lib, compte.cpt_regroup_ec,")
                .AppendLine("ecr_annee as annee, ecr_mois as mois, le_jour as jour, ");

            if (inverserSomme)
                requeteSelectEncoursJournaliersRAN.Append(Constantes.SIGNE_MOINS);

            // There is no sum and no GROUP BY, so each carry-forward entry line comes back as its
            // own row with its own balance. The filter always uses Constantes.WHERE_RAN.
            var requeteWhereInnerJoinEncoursJournaliersRAN = new StringBuilder()
                .AppendLine("(le_deb_piv - le_cre_piv) as solde, le_lib, jnl_nature")
                .AppendLine("from journal inner join (compte inner join (ecriture inner join ligne_ecriture on ")
                .AppendLine("ecriture.ecr_code = ligne_ecriture.ecr_code) on ")
                .AppendLine("compte.cpt_code = ligne_ecriture.cpt_code) on ")
                .AppendLine("journal.jnl_code = ecriture.jnl_code ")
                .AppendLine("where")
                .AppendLine(Constantes.WHERE_NOT_SIMU)
                .AppendLine("and")
                .AppendLine(Constantes.WHERE_NOT_LETTRAGE)
                .AppendLine("and")
                .AppendLine(Constantes.WHERE_RAN)
                .AppendLine("and");

            if (iCompteModePhoto)
                requeteWhereInnerJoinEncoursJournaliersRAN.AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereEgaliteDateLignesEcritures(dateValeuriCompte)).AppendLine("and");

            // The account clause is followed by "and" and a date-equality filter on
            // dateDebutExerciceN. In photo mode this sits alongside the dateValeuriCompte equality
            // filter.
            return new StringBuilder(requeteSelectEncoursJournaliersRAN.ToString()).Append(requeteWhereInnerJoinEncoursJournaliersRAN)
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte, "compte"))
                .AppendLine("and")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereEgaliteDateLignesEcritures(dateDebutExerciceN)).ToString();
        }
    }
}
