using System.Text;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    /// <summary>
    /// Factory SQL d'un solde quotidien d'un ou plusieurs comptes
    /// </summary>
    public static class SoldeQuotidienSQLFactory
    {
        /// <summary>
        /// Builds the shared head of the N and N+1 daily-balance queries: selected columns, joins,
        /// exclusion of 'SIMU_REP' and 'SIMU_EXT' entries, account filter and optional photo and
        /// lettering filters. The WHERE is left open on purpose: callers must append a date
        /// condition and then the GROUP BY.
        /// </summary>
        private static string ConstruireRequeteRecuperationSoldeQuotidiensComptesBase(string racineCompte, bool possedeExercicePrecedent, 
            bool inverserSomme, bool iCompteModePhoto, System.DateTime dateValeuriCompte, bool lettrage)
        {
            var _builder = new StringBuilder()
            .AppendLine("select compte.cpt_code, compte.cpt_lib, compte.cpt_regroup_ec,")
            .AppendLine("ecr_annee as annee, ecr_mois as mois, le_jour as jour,");
            // A leading minus flips the sign of the summed balance, so accounts with a credit
            // nature, such as charges, read as positive amounts.
            if (inverserSomme) { _builder.Append('-'); }
            _builder.AppendLine("sum(le_deb_piv - le_cre_piv) as solde")
            .AppendLine("from journal inner join (compte inner join (ecriture inner join ligne_ecriture on ")
            .AppendLine("ecriture.ecr_code = ligne_ecriture.ecr_code) on")
            .AppendLine("compte.cpt_code = ligne_ecriture.cpt_code) on")
            .AppendLine("journal.jnl_code = ecriture.jnl_code")
            .Append("WHERE ")
            .Append("((ecr_ref <> 'SIMU_REP') and (ecr_ref <> 'SIMU_EXT'))")
            .Append(' ');
            var _whereBuilder = new StringBuilder();
            // When a previous year exists, journals of nature 0 are left out; SoldeRANSQLFactory
            // selects only those journals as opening balances.
            if (possedeExercicePrecedent) { _whereBuilder.Append("and ").Append("(journal.jnl_nature <> 0)"); }
            var _clauseWhereCompte = ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte, "compte");
            _whereBuilder.Append(" and ").AppendLine(_clauseWhereCompte);
            if (iCompteModePhoto)
            {
                _whereBuilder.Append(" and ").AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereEgaliteDateLignesEcritures(dateValeuriCompte));
            }
            // Ends the filter with a trailing "and" so that the caller's date condition joins the
            // WHERE directly.
            if (!string.IsNullOrEmpty(_clauseWhereCompte) | iCompteModePhoto) { _whereBuilder.Append(" and "); }
            // Unless lettering is requested, only unlettered lines are kept, whether the lettering
            // column is null or empty.
            if (!lettrage) { _whereBuilder.Append("((le_let is null) or (le_let = ''))").Append(" and "); }
            _builder.Append(' ').AppendLine(_whereBuilder.ToString());
            return _builder.ToString();
        }

        /// <summary>
        /// Méthode ayant pour but de construire la requête permettant de récupérer
        /// les soldes quotidiens d'un ou plusieurs comptes sur l'exercice N
        /// </summary>
        /// <param name="racineCompte">paramètre contenant la racine permettant de filtrer les comptes concernés</param>
        /// <param name="dateFinExerciceN">Date de fin d'exercice N de l'exercice parent</param>
        /// <param name="possedeExercicePrecedent">booléen indiquant si le dossier possède un exercice précédent</param>
        /// <param name="inverserSomme">booléen indiquant si la somme doit être inversé dans la requête, ex: charges</param>
        /// <param name="iCompteModePhoto">Booléen indiquant si l'utilisateur est en mode photo du compte ou non</param>
        /// <param name="dateValeuriCompte">Date de valeur du iCompte pour le client</param>
        /// <param name="lettrage">Booléen indiquant si on doit inclure les lignes d'écritures lettrées ou non</param>
        /// <returns>Retourne une chaîne de caractère contenant la requête</returns>
        public static string ConstruireRequeteRecuperationSoldesQuotidiensComptesN(string racineCompte, 
            System.DateTime dateFinExerciceN, bool possedeExercicePrecedent, bool inverserSomme, bool iCompteModePhoto, 
            System.DateTime dateValeuriCompte, bool lettrage)
        {
            // The date clause includes dateFinExerciceN itself (N+1 starts the day after), which
            // selects the N period ending at dateFinExerciceN.
            return new StringBuilder(ConstruireRequeteRecuperationSoldeQuotidiensComptesBase(racineCompte, possedeExercicePrecedent, 
                inverserSomme, iCompteModePhoto, dateValeuriCompte, lettrage))
            .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(dateFinExerciceN, true, false))
            .AppendLine("group by cpt_code, ecr_annee, ecr_mois, le_jour")
            .ToString();
        }

        /// <summary>
        /// Méthode ayant pour but de construire la requête permettant de récupérer
        ///  les soldes quotidiens d'un ou plusieurs comptes sur l'exercice N+1
        /// </summary>
        /// <param name="racineCompte">paramètre indiquant la racine permettant de filtrer les comptes concernés</param>
        /// <param name="dateFinExerciceN">Date de fin d'exercice N du dossier</param>
        /// <param name="possedeExercicePrecedent">booléen indiquant si l'exercice possède un exercice précédent</param>
        /// <param name="inverserSomme">booléen indiquant si la somme doit être inversée, ex: charges</param>
        /// <param name="iCompteModePhoto">booléen indiquant si l'utilisateur est en mode photo du compte ou non</param>
        /// <param name="dateValeuriCompte">Date de valeur du iCompte client</param>
        /// <param name="lettrage">Booléen indiquant si on doit inclure les lignes d'écritures lettrées ou non</param>
        public static string ConstruireRequeteRecuperationSoldesQuotidiensComptesNP1(string racineCompte, 
            System.DateTime dateFinExerciceN, bool possedeExercicePrecedent, bool inverserSomme, bool iCompteModePhoto, 
            System.DateTime dateValeuriCompte, bool lettrage)
        {
            // The same head as the N query. Here the last flag is true, which selects the N+1
            // period relative to dateFinExerciceN.
            return new StringBuilder(ConstruireRequeteRecuperationSoldeQuotidiensComptesBase(racineCompte, possedeExercicePrecedent, inverserSomme, 
                iCompteModePhoto, dateValeuriCompte, lettrage))
            .AppendLine(ClauseWhereSQLFactory.ConstruireClauseWhereDateLigneEcriture(dateFinExerciceN, false, true))
            .AppendLine("group by cpt_code, ecr_annee, ecr_mois, le_jour")
            .ToString();
        }

        /// <summary>
        /// Méthode ayant pour but de construire la requête permettant de récupérer
        /// les soldes quotidiens d'un ou plusieurs comptes sur l'exercice N-1
        /// </summary>
        /// <param name="dateDebutExerciceNM1">Date de début d'exercice N-1</param>
        /// <param name="dateFinExerciceNM1">Date de fin d'exercice N-1</param>
        /// <param name="racineCompte">paramètre indiquant la racine permettant de filtrer les comptes concernés</param>
        /// <param name="inverserSomme">booléen indiquant si la somme doit être inversée, ex: charges</param>
        /// <param name="lettrage">Booléen indiquant si on doit inclure les lignes d'écritures lettrées ou non</param>
        public static string ConstruireRequeteRecuperationSoldesQuotidiensComptesNM1(System.DateTime dateDebutExerciceNM1, 
            System.DateTime dateFinExerciceNM1, string racineCompte, bool inverserSomme, bool lettrage)
        {
            // N-1 reads the history tables (histo_ecriture and histo_ligne_ecriture), so it cannot
            // reuse the shared head, which queries the current tables.
            var _builder = new StringBuilder()
            .AppendLine("select compte.cpt_code, compte.cpt_lib, compte.cpt_regroup_ec,")
            .AppendLine("he_annee as annee, he_mois as mois, hle_jour as jour,");
            if (inverserSomme) { _builder.Append('-'); }
            _builder.AppendLine("sum(hle_deb_piv - hle_cre_piv) as solde")
            .AppendLine("from compte inner join (histo_ecriture inner join histo_ligne_ecriture on")
            .AppendLine("histo_ecriture.he_code = histo_ligne_ecriture.he_code) on")
            .AppendLine("compte.cpt_code = histo_ligne_ecriture.cpt_code");
            var _clauseWhereCompte = ClauseWhereSQLFactory.ConstruireClauseWhereCompte(racineCompte, "compte");
            _builder.Append("WHERE ").AppendLine(_clauseWhereCompte);
            if (!lettrage) { _builder.Append(" and ").Append("((hle_let is null) or (hle_let = ''))"); }
            // Lower bound on the year, month and day columns, with the start day included.
            // Example: a start of 2023-04-01 keeps any year after 2023, or 2023 with a month after
            // 4, or 2023-04 with a day of 1 or more.
            _builder.AppendLine("AND (")
            .Append("    he_annee > ").AppendLine(dateDebutExerciceNM1.Year.ToString())
            .Append("OR (he_annee = ").Append(dateDebutExerciceNM1.Year).Append(" AND he_mois > ").Append(dateDebutExerciceNM1.Month).AppendLine(")")
            .Append("OR (he_annee = ").Append(dateDebutExerciceNM1.Year).Append(" AND he_mois = ").Append(dateDebutExerciceNM1.Month)
            .Append(" AND hle_jour >= ").Append(dateDebutExerciceNM1.Day).AppendLine(")")
            .AppendLine(")");
            // Upper bound built the same way, with the end day included. Example: an end of
            // 2024-03-31 keeps years before 2024, 2024 months before 3, and 2024-03 days up to 31.
            _builder.AppendLine("AND (")
            .Append("    he_annee < ").AppendLine(dateFinExerciceNM1.Year.ToString())
            .Append("OR (he_annee = ").Append(dateFinExerciceNM1.Year).Append(" AND he_mois < ").Append(dateFinExerciceNM1.Month).AppendLine(")")
            .Append("OR (he_annee = ").Append(dateFinExerciceNM1.Year).Append(" AND he_mois = ")
            .Append(dateFinExerciceNM1.Month).Append(" AND hle_jour <= ").Append(dateFinExerciceNM1.Day).AppendLine(")")
            .Append(')');
            _builder.AppendLine("GROUP BY cpt_code, he_annee, he_mois, hle_jour");
            return _builder.ToString();
        }
    }
}
