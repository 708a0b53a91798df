/*
 * Builds SQL WHERE fragments as plain strings for other query builders to splice into their text.
 * One method turns a ";"-separated filter of account codes or "a:b" ranges into LIKE or BETWEEN
 * tests on cpt_code, escaping each value through the shared escape helper. The other methods
 * compare a DateTime against dates stored as separate year, month and day columns, in one version
 * for the live entry tables and one for the history tables. The methods keep no state, so they can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    public static class ClauseWhereSQLFactory
    {
        /// <summary>
        /// Doubles each backslash and each single quote so that the value can sit inside a
        /// single-quoted SQL literal. Null and empty input are returned as they are.
        /// </summary>
        internal static string EchapperValeurSQL(string valeur)
        {
            if (string.IsNullOrEmpty(valeur))
                return valeur;

            // Backslashes are replaced first; if quotes went first, no new backslashes would
            // appear, but this order keeps the two replacements independent. Example: a\'b becomes
            // a\\''b.
            return valeur.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Returns an empty string for a blank filter or when no part is usable. Example:
        /// "411:416;512" with table "c" gives "((c.cpt_code BETWEEN '411%' AND '416~') OR
        /// (c.cpt_code LIKE '512%')) ".
        /// </summary>
        public static string ConstruireClauseWhereCompte(string filtre, string table = "")
        {
            if (string.IsNullOrWhiteSpace(filtre))
                return string.Empty;

            var whereParts = new List<string>();

            // 1️⃣ Séparation des filtres sur ";"
            var filtres = filtre.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            // The optional table name becomes a "name." prefix on cpt_code, so an empty table
            // yields an unqualified column.
            string table_ = (string.IsNullOrWhiteSpace(table)) ? string.Empty : (table.Trim() + ".");

            foreach (var rawFiltre in filtres)
            {
                // Supprimer les - dans le filtre ainsi que les espaces
                // Utilité pour les Cpt_code commençant par "-"
                string trimFiltre = rawFiltre.Trim().Replace("-", string.Empty);

                // Hyphens were stripped just above, so a part such as " - " ends up empty and is
                // skipped here.
                if (trimFiltre.Length == 0)
                    continue;

                if (trimFiltre.Contains(":"))
                {
                    // Filtre plage (ex: 411:416)
                    var partsSplit = trimFiltre.Split(':');

                    // Parts with more than one ":" are dropped without error, as are ranges with
                    // an empty side (checked below).
                    if (partsSplit.Length == 2)
                    {
                        string borneInferieure = partsSplit[0].Trim();
                        string borneSuperieure = partsSplit[1].Trim();

                        // Inside BETWEEN, '%' and '~' are compared as plain characters, not as
                        // LIKE wildcards. The bounds are text comparisons against cpt_code.
                        if (borneInferieure.Length > 0 && borneSuperieure.Length > 0)
                            whereParts.Add("(" + table_ + "cpt_code BETWEEN '" + EchapperValeurSQL(borneInferieure) + "%' AND '" + EchapperValeurSQL(borneSuperieure) + "~')");
                    }
                }
                else
                {
                    // Filtre simple avec LIKE
                    whereParts.Add("(" + table_ + "cpt_code LIKE '" + EchapperValeurSQL(trimFiltre) + "%')");
                }
            }

            if (whereParts.Count == 0)
                return string.Empty;

            // A single condition is returned without extra parentheses. The trailing space in each
            // result lets callers append more text directly.
            if (whereParts.Count == 1)
                return whereParts[0] + " ";

            // Several conditions are OR-ed and wrapped as a whole, so that a caller's surrounding
            // AND applies to the full group.
            return "(" + string.Join(" OR ", whereParts) + ") ";
        }

        /// <summary>
        /// Because the date is stored as separate ecr_annee, ecr_mois and le_jour columns, a before
        /// or after test becomes three OR-ed cases. Only the day case takes the inclusive operator.
        /// Example: 2024-03-15 with isPosterieure and inclureBorne gives ecr_annee &gt; 2024 OR
        /// (ecr_annee = 2024 AND ecr_mois &gt; 3) OR (ecr_annee = 2024 AND ecr_mois = 3 AND le_jour
        /// &gt;= 15).
        /// </summary>
        public static string ConstruireClauseWhereDateLigneEcriture(DateTime borneDate, bool inclureBorne = false, bool isPosterieure = false)
        {
            string operateurAnnee;
            string operateurMois;
            string operateurJour;

            if (isPosterieure)
            {
                operateurAnnee = ">";
                operateurMois = ">";
                operateurJour = inclureBorne ? ">=" : ">";
            }
            else
            {
                operateurAnnee = "<";
                operateurMois = "<";
                operateurJour = inclureBorne ? "<=" : "<";
            }

            var strClauseWhere = new StringBuilder();
            strClauseWhere.AppendLine("(");
            strClauseWhere.Append(   "       ecr_annee ").Append(operateurAnnee).Append(" ").AppendLine(borneDate.Year.ToString());
            strClauseWhere.Append(   "    OR (ecr_annee = ").Append(borneDate.Year).Append(" AND ecr_mois ").Append(operateurMois).Append(" ").AppendLine(borneDate.Month.ToString()).Append(")");
            strClauseWhere.Append(   "    OR (ecr_annee = ").Append(borneDate.Year).Append(" AND ecr_mois = ").Append(borneDate.Month).Append(" AND le_jour ").Append(operateurJour).Append(" ").AppendLine(borneDate.Day.ToString()).Append(")");
            strClauseWhere.AppendLine(")");

            return strClauseWhere.ToString();
        }


        /// <summary>
        /// Same three-case comparison as the live-entry version, applied to the history columns
        /// he_annee, he_mois and hle_jour.
        /// </summary>
        public static string ConstruireClauseWhereDateHistoLigneEcriture(DateTime borneDate, bool inclureBorne = false, bool isPosterieure = false)
        {
            string operateurAnnee;
            string operateurMois;
            string operateurJour;

            if (isPosterieure)
            {
                operateurAnnee = ">";
                operateurMois = ">";
                operateurJour = inclureBorne ? ">=" : ">";
            }
            else
            {
                operateurAnnee = "<";
                operateurMois = "<";
                operateurJour = inclureBorne ? "<=" : "<";
            }

            var strClauseWhere = new StringBuilder();

            strClauseWhere.AppendLine("(");
            strClauseWhere.Append(   "       he_annee ").Append(operateurAnnee).Append(" ").AppendLine(borneDate.Year.ToString());
            strClauseWhere.Append(   "    OR (he_annee = ").Append(borneDate.Year).Append(" AND he_mois ").Append(operateurMois).Append(" ").AppendLine(borneDate.Month.ToString()).Append(")");
            strClauseWhere.Append(   "    OR (he_annee = ").Append(borneDate.Year).Append(" AND he_mois = ").Append(borneDate.Month).Append(" AND hle_jour ").Append(operateurJour).Append(" ").AppendLine(borneDate.Day.ToString()).Append(")");
            strClauseWhere.AppendLine(")");

            return strClauseWhere.ToString();
        }

        /// <summary>
        /// Matches exactly one calendar day by testing all three split date columns for equality.
        /// The result is wrapped in parentheses so that it can be AND-ed.
        /// </summary>
        public static string ConstruireClauseWhereEgaliteDateLignesEcritures(DateTime dateCible)
        {
            var strClauseWhere = new StringBuilder();

            strClauseWhere.AppendLine("(");
            strClauseWhere.Append("    ecr_annee = ").AppendLine(dateCible.Year.ToString());
            strClauseWhere.Append("AND ecr_mois  = ").AppendLine(dateCible.Month.ToString());
            strClauseWhere.Append("AND le_jour   = ").AppendLine(dateCible.Day.ToString());
            strClauseWhere.AppendLine(")");

            return strClauseWhere.ToString();
        }

        /// <summary>
        /// History counterpart of the exact-day match, on he_annee, he_mois and hle_jour.
        /// </summary>
        public static string ConstruireClauseWhereEgaliteDateHistoLignesEcritures(DateTime dateCible)
        {
            var strClauseWhere = new StringBuilder();

            strClauseWhere.AppendLine("(");
            strClauseWhere.Append("    he_annee = ").AppendLine(dateCible.Year.ToString());
            strClauseWhere.Append("AND he_mois  = ").AppendLine(dateCible.Month.ToString());
            strClauseWhere.Append("AND hle_jour = ").AppendLine(dateCible.Day.ToString());
            strClauseWhere.AppendLine(")");

            return strClauseWhere.ToString();
        }
    }
}
