/*
 * Builds complete MySQL query strings about accounting entries. These cover the latest entry date,
 * whether entries exist after fiscal year N or from the start of year N-1, and the detailed entry
 * lines of one account. Live entries come from ecriture and ligne_ecriture, and earlier-year
 * entries come from histo_ecriture and histo_ligne_ecriture. Account, date and exact-day
 * conditions come from ClauseWhereSQLFactory, and the fixed filters for simulation, carry-forward
 * and matching come from Constantes. The two line-retrieval methods share the same structure and
 * column names: a date window, an optional exact-day filter, then optional report and lettrage
 * filters.
 */
using System;
using System.Text;
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.Extension;
using BRIDATO.ICompte.Gestion.Entites.Enums;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    public static class EcrituresSQLFactory
    {
        /// <summary>
        /// Folds the split date into one number, for example 2024, 3, 15 into 20240315, so that MAX
        /// picks the latest day. STR_TO_DATE with '%Y%m%d' then turns it back into a date named
        /// datemax.
        /// </summary>
        private const string DateMaxEcritureBase = "SELECT STR_TO_DATE(MAX(e.ecr_annee * 10000 + e.ecr_mois * 100 + le.le_jour),'%Y%m%d') AS datemax " +
           "FROM ecriture e " +
           "INNER JOIN ligne_ecriture le ON e.ecr_code = le.ecr_code";

        /// <summary>
        /// Limits the maximum-date query to non-simulation entries through
        /// Constantes.WHERE_NOT_SIMU. The account variant relies on this WHERE already being
        /// present.
        /// </summary>
        public static string ConstuireRequeteRecuperationDateMaxEcritureBase()
        {
            var strRequete = new StringBuilder();
            strRequete.AppendLine(DateMaxEcritureBase);
            strRequete.Append("WHERE ").AppendLine(Constantes.WHERE_NOT_SIMU);

            return strRequete.ToString();
        }

        /// <summary>
        /// Adds an account restriction to the base query. The root is passed straight to the
        /// account clause builder, so ";" lists and "a:b" ranges are accepted.
        /// </summary>
        public static string ConstuireRequeteRecuperationDateMaxEcritureWhereCompte(string racineCompte)
        {
            var strRequete = new StringBuilder(ConstuireRequeteRecuperationDateMaxEcritureBase());
            strRequete.Append(" AND ").AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte));

            return strRequete.ToString();
        }

        /// <summary>
        /// Produces a single 1/0 column, possede_ecriture_np1, which is true when any entry line
        /// dated strictly after dateFinExerciceN exists. Lines whose ecr_ref is SIMU_REP or
        /// SIMU_EXT are ignored. All three date comparisons are strict, so lines on the end date
        /// itself do not count.
        /// </summary>
        public static string ConstruireRequeteVerificationExistenceEcrituresNP1(DateTime dateFinExerciceN)
        {
            int anneeExerciceN = dateFinExerciceN.Year;
            int moisExerciceN = dateFinExerciceN.Month;
            int jourExerciceN = dateFinExerciceN.Day;

            var strRequete = new StringBuilder();

            strRequete.AppendLine("SELECT EXISTS (SELECT 1 FROM ecriture INNER JOIN ligne_ecriture");
            strRequete.AppendLine("ON ecriture.ecr_code = ligne_ecriture.ecr_code");
            strRequete.AppendLine("WHERE");
            strRequete.AppendLine("((ecr_ref <> 'SIMU_REP') and (ecr_ref <> 'SIMU_EXT'))");
            strRequete.AppendLine("AND (");
            strRequete.AppendLine("ecr_annee > ").Append(anneeExerciceN).Append(' ');
            strRequete.AppendLine("OR (ecr_annee = ").Append(anneeExerciceN).Append(" AND ecr_mois > ").Append(moisExerciceN).Append(") ");
            strRequete.AppendLine("OR (ecr_annee = ").Append(anneeExerciceN).Append(" AND ecr_mois = ").Append(moisExerciceN).Append(" AND le_jour > ").Append(jourExerciceN).Append("))");
            strRequete.AppendLine(") AS possede_ecriture_np1;");

            return strRequete.ToString();
        }

        /// <summary>
        /// Same existence test as the overload above, with an account clause AND-ed inside the
        /// EXISTS subquery.
        /// </summary>
        public static string ConstruireRequeteVerificationExistenceEcrituresNP1(DateTime dateFinExerciceN, string racineCompte)
        {
            int anneeExerciceN = dateFinExerciceN.Year;
            int moisExerciceN = dateFinExerciceN.Month;
            int jourExerciceN = dateFinExerciceN.Day;

            var strRequete = new StringBuilder();

            strRequete.AppendLine("SELECT EXISTS (SELECT 1 FROM ecriture INNER JOIN ligne_ecriture");
            strRequete.AppendLine("ON ecriture.ecr_code = ligne_ecriture.ecr_code");
            strRequete.AppendLine("WHERE");
            strRequete.AppendLine("((ecr_ref <> 'SIMU_REP') and (ecr_ref <> 'SIMU_EXT'))");
            strRequete.AppendLine("AND (");
            strRequete.AppendLine("ecr_annee > ").Append(anneeExerciceN).Append(' ');
            strRequete.AppendLine("OR (ecr_annee = ").Append(anneeExerciceN).Append(" AND ecr_mois > ").Append(moisExerciceN).Append(") ");
            strRequete.AppendLine("OR (ecr_annee = ").Append(anneeExerciceN).Append(" AND ecr_mois = ").Append(moisExerciceN).Append(" AND le_jour > ").Append(jourExerciceN).Append("))");
            strRequete.AppendLine(" AND");
            strRequete.AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte));
            strRequete.AppendLine(") AS possede_ecriture_np1;");

            return strRequete.ToString();
        }

        /// <summary>
        /// Looks in the history tables for any line from the start month of dateDebutExerciceNM1
        /// onward. The day is not compared. Example: 2023-04-10 gives he_annee &gt; 2023 OR
        /// (he_annee = 2023 AND he_mois &gt;= 4), AND-ed with the account clause.
        /// </summary>
        public static string ConstruireRequeteVerificationExistenceEcrituresNM1(DateTime dateDebutExerciceNM1, string racineCompte)
        {
            int anneeDebutExerciceNM1 = dateDebutExerciceNM1.Year;
            int moisDebutExerciceNM1 = dateDebutExerciceNM1.Month;

            var strRequete = new StringBuilder();

            strRequete.AppendLine("SELECT EXISTS (SELECT 1 FROM histo_ecriture INNER JOIN histo_ligne_ecriture");
            strRequete.AppendLine("ON histo_ecriture.he_code = histo_ligne_ecriture.he_code");
            strRequete.AppendLine("WHERE");
            strRequete.AppendLine("(he_annee > ").Append(anneeDebutExerciceNM1).Append(' ');
            strRequete.AppendLine("OR");
            strRequete.AppendLine("(he_annee = ").Append(anneeDebutExerciceNM1).Append(" AND he_mois >= ").Append(moisDebutExerciceNM1).Append("))");
            strRequete.AppendLine(" AND");
            strRequete.AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte));
            strRequete.AppendLine(") AS possede_ecriture_nm1;");

            return strRequete.ToString();
        }

        /// <summary>
        /// Returns at most 10000 live entry lines for one account, newest first and then by line
        /// code. The date window is inclusive at both ends.
        /// </summary>
        public static string ConstruireRequeteRecuperationEcrituresComptesN(ParametreDossier parametresDossier, string cptCode, Periode periode, BRIDATOEnumLettrage lettrage, BRIDATOEnumReport report)
        {
            // Moves the start forward to DebEx0 so that this query never reaches before the
            // current fiscal year. Example: a period starting 2023-10-01 with DebEx0 at 2024-01-01
            // starts at 2024-01-01.
            DateTime periodeDebut = (periode.Debut >= parametresDossier.DebEx0) ? periode.Debut : parametresDossier.DebEx0;
            DateTime periodeFin = periode.Fin;

            var strRequete = new StringBuilder();
            // cptCode is escaped but given no "%", so it matches as a LIKE pattern only through
            // wildcards the caller includes. The "where(" opened here is closed by the final ")"
            // after the simulation filter.
            strRequete.AppendLine("select date(concat(ecr_annee, '-', ecr_mois, '-', le_jour)) as date, le_anc,")
                .AppendLine("le_code, le_lib, le_piece, le_deb_piv, le_cre_piv, journal.jnl_code, jnl_lib, jnl_type,")
                .AppendLine("jnl_nature, cpt_lib, ecriture.ecr_code, ecr_ged, le_ged, le_let, le_let_partiel, compte.cpt_code")
                .AppendLine("from compte")
                .AppendLine("inner join ((journal inner join ecriture on journal.jnl_code = ecriture.jnl_code)")
                .AppendLine("inner join ligne_ecriture on ecriture.ecr_code = ligne_ecriture.ecr_code)")
                .AppendLine("on compte.cpt_code = ligne_ecriture.cpt_code")
                .Append("where(compte.cpt_code like '").Append(ClauseWhereSQLFactory.EchapperValeurSQL(cptCode)).Append("' and (")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(periodeDebut, inclureBorne: true, isPosterieure: true))
                .AppendLine("and")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(periodeFin, inclureBorne: true, isPosterieure: false))
                .Append(')');

            // In photo mode, lines are further limited to the single day DateValeurIcompte, on top
            // of the period window.
            if (parametresDossier.ICompteModePhoto())
            {
                var strClauseWhere = ClauseWhereSQLFactory.ConstruireClauseWhereEgaliteDateLignesEcritures(parametresDossier.DateValeurIcompte);
                strRequete.Append(" and ").AppendLine(strClauseWhere);
            }

            // SansReport excludes and ReportUniquement keeps only the lines matched by the
            // carry-forward constants. AvecReport adds nothing.
            switch (report)
            {
                case BRIDATOEnumReport.SansReport:
                    strRequete.Append("and ").AppendLine(Constantes.WHERE_NOT_RAN);
                    break;

                case BRIDATOEnumReport.ReportUniquement:
                    strRequete.Append("and ").AppendLine(Constantes.WHERE_RAN);
                    break;

                case BRIDATOEnumReport.AvecReport:
                    break;
            }

            // NonLettreEtLettragePartiel wraps its OR in parentheses so that it binds as one term
            // of the surrounding AND chain.
            switch (lettrage)
            {
                case BRIDATOEnumLettrage.NonLettre:
                    strRequete.Append("and ").AppendLine(Constantes.WHERE_NOT_LETTRAGE);
                    break;

                case BRIDATOEnumLettrage.Lettre:
                    strRequete.Append("and ").AppendLine(Constantes.WHERE_LETTRAGE);
                    break;

                case BRIDATOEnumLettrage.NonLettreEtLettragePartiel:
                    strRequete.Append("and (").Append(Constantes.WHERE_NOT_LETTRAGE).Append(" or ").Append(Constantes.WHERE_LETTRAGE_PARTIEL).AppendLine(")");
                    break;

                case BRIDATOEnumLettrage.LettreEtNonLettre:
                    break;
            }

            // The simulation filter is appended last in this query, and its ")" closes the
            // "where(" opened above.
            strRequete.Append("and ").Append(Constantes.WHERE_NOT_SIMU).AppendLine(")")
                .AppendLine("order by date desc, ligne_ecriture.le_code")
                .AppendLine("limit 10000");

            return strRequete.ToString();
        }

        /// <summary>
        /// History counterpart of the year-N query, returning at most 10000 lines from
        /// histo_ecriture and histo_ligne_ecriture for one account.
        /// </summary>
        public static string ConstruireRequeteRecuperationEcrituresComptesNM1(ParametreDossier parametresDossier, string cptCode, Periode periode, BRIDATOEnumLettrage lettrage, BRIDATOEnumReport report)
        {
            DateTime periodeDebut = periode.Debut;
            // Keeps the period end when it falls before DebEx0, otherwise caps it at FinEx1.
            // Example: with DebEx0 at 2024-01-01 and FinEx1 at 2023-12-31, an end of 2024-06-30
            // becomes 2023-12-31, while 2023-06-30 is kept.
            DateTime periodeFin = (periode.Fin < parametresDossier.DebEx0) ? periode.Fin : parametresDossier.FinEx1;

            var strRequete = new StringBuilder();
            // History columns are aliased to the same names the year-N query returns. le_anc,
            // which has no history counterpart here, is filled with the constant date('0-0-0').
            strRequete.AppendLine("select date(concat(he_annee, '-', he_mois, '-', hle_jour)) as date,")
                .AppendLine("date('0-0-0') as le_anc,")
                .AppendLine("hle_code as le_code, hle_lib as le_lib, hle_piece as le_piece,")
                .AppendLine("hle_deb_piv as le_deb_piv, hle_cre_piv as le_cre_piv, journal.jnl_code, jnl_lib,")
                .AppendLine("jnl_type, jnl_nature, cpt_lib, histo_ecriture.he_code as ecr_code, he_ged as ecr_ged,")
                .AppendLine("hle_ged as le_ged, hle_let as le_let, hle_let_partiel as le_let_partiel, compte.cpt_code ")

                .AppendLine("from compte")
                .AppendLine("inner join ((journal inner join histo_ecriture on journal.jnl_code = histo_ecriture.jnl_code)")
                .AppendLine("inner join histo_ligne_ecriture on histo_ecriture.he_code = histo_ligne_ecriture.he_code)")
                .AppendLine("on compte.cpt_code = histo_ligne_ecriture.cpt_code")

                .Append("where(compte.cpt_code like '").Append(ClauseWhereSQLFactory.EchapperValeurSQL(cptCode)).Append("' and (")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateHistoLigneEcriture(periodeDebut, inclureBorne: true, isPosterieure: true))
                .AppendLine("and")
                .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateHistoLigneEcriture(periodeFin, inclureBorne: true, isPosterieure: false))
                .Append(')');

            // In photo mode, the exact-day filter on DateValeurIcompte uses the history date
            // columns.
            if (parametresDossier.ICompteModePhoto())
            {
                var strClauseWhere = ClauseWhereSQLFactory.ConstruireClauseWhereEgaliteDateHistoLignesEcritures(parametresDossier.DateValeurIcompte);
                strRequete.Append(" and ").AppendLine(strClauseWhere);
            }

            // Both report cases use the same Constantes filters as the year-N query, which the
            // existing comments tie to journal nature 0.
            switch (report)
            {
                case BRIDATOEnumReport.SansReport:
                    // (journal.jnl_nature <> 0) pour ne pas remonter les RAN fin d'exercice
                    strRequete.Append("and ").AppendLine(Constantes.WHERE_NOT_RAN);
                    break;

                case BRIDATOEnumReport.ReportUniquement:
                    // (journal.jnl_nature = 0) pour remonter les RAN fin d'exercice
                    strRequete.Append("and ").AppendLine(Constantes.WHERE_RAN);
                    break;

                case BRIDATOEnumReport.AvecReport:
                    break;
            }

            // The lettrage filters use the history-specific constants, which the year-N query does
            // not use.
            switch (lettrage)
            {
                case BRIDATOEnumLettrage.NonLettre:
                    strRequete.Append("and ").AppendLine(Constantes.WHERE_NOT_HISTO_LETTRAGE);
                    break;

                case BRIDATOEnumLettrage.Lettre:
                    strRequete.Append("and ").AppendLine(Constantes.WHERE_HISTO_LETTRAGE);
                    break;

                case BRIDATOEnumLettrage.NonLettreEtLettragePartiel:
                    strRequete.Append("and (").Append(Constantes.WHERE_NOT_HISTO_LETTRAGE).Append(" or ").Append(Constantes.WHERE_HISTO_LETTRAGE_PARTIEL).AppendLine(")");
                    break;

                case BRIDATOEnumLettrage.LettreEtNonLettre:
                    break;
            }

            // This ")" closes the "where(" opened above. Unlike the year-N query, no simulation
            // filter is appended before it.
            strRequete.AppendLine(")")
                .AppendLine("order by date desc, histo_ligne_ecriture.hle_code")
                .AppendLine("limit 10000");

            return strRequete.ToString();
        }
    }
}
