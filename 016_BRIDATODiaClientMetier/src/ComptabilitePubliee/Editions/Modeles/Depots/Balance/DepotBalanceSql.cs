/*
 * Builds SQL text against a dossier connection and runs it to get balance movement totals per
 * account and the account list for a balance edition. LireMouvementsAsync first checks which
 * tables exist. For a full fiscal year it tries archived cumulative totals. Otherwise it probes
 * the current and history entry tables with LIMIT 1 queries to decide which of them to union into
 * one aggregated query. LireComptesAsync builds an account list query with optional extra columns.
 * Both share the same account bound and account-type filter helpers, and every query opens its own
 * ACDSQL in a using block, so no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;

using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.Balance
{
    /// <summary>
    /// Holds no fields; each public call builds its SQL from its parameters alone.
    /// </summary>
    internal sealed class DepotBalanceSql
    {
        /// <summary>
        /// Returns one BalanceMouvementDto per account and collective code, with debit and credit
        /// totals over dateDebut to dateFin. Passing preferArchivage as false skips the archive
        /// path and always totals the entry lines. Although typed as a Task, the work runs
        /// synchronously on the calling thread, and the Task is already completed on return.
        /// </summary>
        public Task<List<BalanceMouvementDto>> LireMouvementsAsync(
            ContexteEditionICompte contexte,
            EditionComptesType typeComptes,
            string cptDebut,
            string cptFin,
            DateTime dateDebut,
            DateTime dateFin,
            string regroupement,
            CancellationToken ct,
            bool preferArchivage = true)
        {
            // A null context or connection is rejected before any SQL is built, because every
            // later step dereferences ConnexionDossier.
            if (contexte == null || contexte.ConnexionDossier == null)
                throw new ArgumentException("Contexte/ConnexionDossier manquants.");

            // Blank bounds are widened to cover everything. Bounds are compared as strings, so "0"
            // sorts before digit codes. The upper bound is all nines, or all Z when
            // typeComptes.EstTiers() is true, so letter-prefixed codes are not cut off.
            if (string.IsNullOrWhiteSpace(cptDebut)) cptDebut = "0";
            if (string.IsNullOrWhiteSpace(cptFin)) cptFin = typeComptes.EstTiers() ? "ZZZZZZZZZZZZZ" : "9999999999999";

            // A source is usable only if both its header table and its line table exist, since
            // every query on it joins the two.
            bool hasEcritureLive = SqlUtils.TableExiste(contexte.ConnexionDossier, "ecriture")
                                && SqlUtils.TableExiste(contexte.ConnexionDossier, "ligne_ecriture");

            bool hasEcritureHisto = SqlUtils.TableExiste(contexte.ConnexionDossier, "histo_ecriture")
                                 && SqlUtils.TableExiste(contexte.ConnexionDossier, "histo_ligne_ecriture");

            bool hasArchivage = SqlUtils.TableExiste(contexte.ConnexionDossier, "archivage");

            // Rebuilds a line date from the header's year and month and the line's day. LPAD pads
            // to two digits, so month 3 and day 7 become 03 and 07 and STR_TO_DATE can parse the
            // '%Y-%m-%d' pattern. The result is compared against DATE() literals from
            // SqlUtils.DateSql.
            string exprDateLe =
                "STR_TO_DATE(CONCAT(e.ECR_ANNEE,'-',LPAD(e.ECR_MOIS,2,'0'),'-',LPAD(le.LE_JOUR,2,'0')),'%Y-%m-%d')";
            // Same construction for the history tables, using the HE_ and HLE_ columns.
            string exprDateHle =
                "STR_TO_DATE(CONCAT(he.HE_ANNEE,'-',LPAD(he.HE_MOIS,2,'0'),'-',LPAD(hle.HLE_JOUR,2,'0')),'%Y-%m-%d')";

            bool debutExercice = SqlUtils.EstDebutExercice(contexte, dateDebut);
            // Only the month and day of dateFin are checked here; the year is not compared to any
            // fiscal year end.
            bool finExercice = (dateFin.Month == 12 && dateFin.Day == 31);

            // Archived cumulative totals are used only when the period starts at the fiscal year
            // start and ends on 31 December. An empty archive result falls through to the entries
            // rather than returning nothing.
            if (preferArchivage && hasArchivage && debutExercice && finExercice)
            {
                // The archive is read for the year and month of dateFin only, so its cumulative
                // columns stand for the whole period.
                var rows = LireDepuisArchivageCumule(contexte, typeComptes, cptDebut, cptFin, dateFin, regroupement, ct);
                if (rows.Count > 0)
                    return Task.FromResult(rows);
            }

            // Current entries and history are each probed; both sources are used when both have
            // matching lines.
            bool useLive = hasEcritureLive && AUneLigne(
                contexte,
                ConstruireSqlPresenceLive(typeComptes, cptDebut, cptFin, dateDebut, dateFin, regroupement, exprDateLe),
                ct);

            bool useHisto = false;
            if (hasEcritureHisto)
            {
                useHisto = AUneLigne(
                    contexte,
                    ConstruireSqlPresenceHisto(typeComptes, cptDebut, cptFin, dateDebut, dateFin, regroupement, exprDateHle),
                    ct);
            }

            if (!useLive && !useHisto)
            {
                if (hasEcritureHisto)
                {
                    useHisto = AUneLigne(
                        contexte,
                        ConstruireSqlPresenceHisto(typeComptes, cptDebut, cptFin, dateDebut, dateFin, regroupement, exprDateHle),
                        ct);
                }

                if (!useHisto && hasEcritureLive)
                {
                    useLive = AUneLigne(
                        contexte,
                        ConstruireSqlPresenceLive(typeComptes, cptDebut, cptFin, dateDebut, dateFin, regroupement, exprDateLe),
                        ct);
                }
            }

            // If both flags are still false, the builder returns a query that yields no rows, so
            // the result is an empty list rather than an error.
            string sqlText = ConstruireSqlMouvements(
                typeComptes, cptDebut, cptFin, dateDebut, dateFin, regroupement,
                exprDateLe, exprDateHle, useLive, useHisto
            );

            return ExecuterRequeteMouvementsAsync(contexte, sqlText, ct);
        }

        /// <summary>
        /// Lists accounts from COMPTE within the bounds, the optional regroupement and the account
        /// type, sorted by code. inclureMetaCsv adds the regroupement and VAT type columns. The
        /// same flag goes to the reader so it knows whether columns 2 and 3 exist.
        /// </summary>
        public Task<List<CompteDto>> LireComptesAsync(
            ContexteEditionICompte contexte,
            EditionComptesType typeComptes,
            string cptDebut,
            string cptFin,
            string regroupement,
            CancellationToken ct,
            bool inclureMetaCsv = false)
        {
            if (contexte == null || contexte.ConnexionDossier == null)
                throw new ArgumentException("Contexte/ConnexionDossier manquants.");

            // Uses the same default bounds as LireMouvementsAsync.
            if (string.IsNullOrWhiteSpace(cptDebut)) cptDebut = "0";
            if (string.IsNullOrWhiteSpace(cptFin)) cptFin = typeComptes.EstTiers() ? "ZZZZZZZZZZZZZ" : "9999999999999";

            var sb = new StringBuilder();

            if (inclureMetaCsv)
            {
                sb.AppendLine("SELECT");
                sb.AppendLine("  c.CPT_CODE AS CodeCompte,");
                sb.AppendLine("  c.CPT_LIB  AS LibelleCompte,");
                sb.AppendLine("  IFNULL(c.CPT_REGROUP_EC,'') AS RegroupementEcritures,");
                sb.AppendLine("  IFNULL(c.CPT_TYPE_TVA,'')   AS TypeTva");
                sb.AppendLine("FROM COMPTE c");
                // WHERE 1=1 lets every later filter start with AND, whichever filters are added.
                sb.AppendLine("WHERE 1=1");
            }
            else
            {
                sb.AppendLine("SELECT");
                sb.AppendLine("  c.CPT_CODE AS CodeCompte,");
                sb.AppendLine("  c.CPT_LIB  AS LibelleCompte");
                sb.AppendLine("FROM COMPTE c");
                sb.AppendLine("WHERE 1=1");
            }

            AppendFiltreBornesAvecTiersGeneral(sb, typeComptes, "c.CPT_CODE", cptDebut, cptFin, prependAnd: true);

            if (!string.IsNullOrWhiteSpace(regroupement))
            {
                // The value goes through SqlUtils.EchappeSql before it is put in the quoted
                // literal. IFNULL maps accounts with no regroupement to '', so they match only an
                // empty value, which this branch never sends.
                sb.AppendLine("  AND IFNULL(c.CPT_REGROUP_EC,'') = '" + SqlUtils.EchappeSql(regroupement) + "'");
            }

            AjouterFiltreTypeCompte(sb, typeComptes, "c.CPT_CODE");

            sb.AppendLine("ORDER BY c.CPT_CODE ASC;");

            return ExecuterRequeteComptesAsync(contexte, sb.ToString(), ct, inclureMetaCsv);
        }

        /// <summary>
        /// Reads cumulative debit and credit from ARCHIVAGE for the year and month of dateFin, one
        /// row per account with a nonzero total. An empty list makes LireMouvementsAsync fall back
        /// to the entry tables.
        /// </summary>
        private static List<BalanceMouvementDto> LireDepuisArchivageCumule(
            ContexteEditionICompte contexte,
            EditionComptesType typeComptes,
            string cptDebut,
            string cptFin,
            DateTime dateFin,
            string regroupement,
            CancellationToken ct)
        {
            var sb = new StringBuilder();

            sb.AppendLine("SELECT");
            sb.AppendLine("  a.CPT_CODE AS CodeCompte,");
            sb.AppendLine("  IFNULL(c.CPT_CPT_COL,'') AS CodeCollectif,");
            sb.AppendLine("  a.ARC_DEB_CUM AS Debit,");
            sb.AppendLine("  a.ARC_CRE_CUM AS Credit");
            sb.AppendLine("FROM ARCHIVAGE a");
            // LEFT JOIN keeps archive rows whose account is missing from COMPTE; their collective
            // code comes back as ''.
            sb.AppendLine("LEFT JOIN COMPTE c ON c.CPT_CODE = a.CPT_CODE");
            sb.AppendLine("WHERE 1=1");
            sb.AppendLine("  AND a.ARC_ANNEE = " + dateFin.Year.ToString());
            sb.AppendLine("  AND a.ARC_MOIS  = " + dateFin.Month.ToString());
            // Rows whose account has a nonzero CPT_COL are excluded. Accounts missing from COMPTE
            // count as 0 and are kept.
            sb.AppendLine("  AND IFNULL(c.CPT_COL,0) = 0");

            if (!string.IsNullOrWhiteSpace(regroupement))
            {
                sb.AppendLine("  AND IFNULL(c.CPT_REGROUP_EC,'') = '" + SqlUtils.EchappeSql(regroupement) + "'");
            }

            AppendFiltreBornesAvecTiersGeneral(sb, typeComptes, "a.CPT_CODE", cptDebut, cptFin, prependAnd: true);
            AjouterFiltreTypeCompte(sb, typeComptes, "a.CPT_CODE");

            // Accounts whose cumulative debit and credit are both zero produce no row.
            sb.AppendLine("  AND ((a.ARC_DEB_CUM <> 0) OR (a.ARC_CRE_CUM <> 0))");
            sb.AppendLine("ORDER BY a.CPT_CODE ASC;");

            var list = new List<BalanceMouvementDto>();

            using (var sql = new ACDSQL(contexte.ConnexionDossier))
            {
                sql.Exec(sb.ToString());
                while (sql.Suivant())
                {
                    // Cancellation stops reading and returns the partial list. Because
                    // LireMouvementsAsync only checks Count > 0, a partial archive result is
                    // returned as it stands.
                    if (ct.IsCancellationRequested) break;

                    list.Add(new BalanceMouvementDto
                    {
                        CodeCompte = sql.Col(0) ?? "",
                        CodeCollectif = sql.Col(1) ?? "",
                        Debit = SqlUtils.ColDecimalSafe(sql, 2),
                        Credit = SqlUtils.ColDecimalSafe(sql, 3)
                    });
                }
            }

            return list;
        }

        /// <summary>
        /// Builds a LIMIT 1 existence query over current entries with the same joins and filters as
        /// the live branch of ConstruireSqlMouvements. A true answer means at least one matching
        /// line exists before grouping. Keep both in step when changing a filter.
        /// </summary>
        private static string ConstruireSqlPresenceLive(
            EditionComptesType typeComptes,
            string cptDebut,
            string cptFin,
            DateTime dateDebut,
            DateTime dateFin,
            string regroupement,
            string exprDateLe)
        {
            var sb = new StringBuilder();

            sb.AppendLine("SELECT 1");
            sb.AppendLine("FROM LIGNE_ECRITURE le");
            sb.AppendLine("JOIN ECRITURE e ON e.ECR_CODE = le.ECR_CODE");
            sb.AppendLine("LEFT JOIN COMPTE c ON c.CPT_CODE = le.CPT_CODE");
            sb.AppendLine("WHERE 1=1");

            AppendFiltreBornesAvecTiersGeneral(sb, typeComptes, "le.CPT_CODE", cptDebut, cptFin, prependAnd: true);

            sb.AppendLine("  AND " + exprDateLe + " >= DATE('" + SqlUtils.DateSql(dateDebut) + "')");
            sb.AppendLine("  AND " + exprDateLe + " <= DATE('" + SqlUtils.DateSql(dateFin) + "')");

            if (!string.IsNullOrWhiteSpace(regroupement))
            {
                sb.AppendLine("  AND IFNULL(c.CPT_REGROUP_EC,'') = '" + SqlUtils.EchappeSql(regroupement) + "'");
            }

            AjouterFiltreTypeCompte(sb, typeComptes, "le.CPT_CODE");

            sb.AppendLine("LIMIT 1;");

            return sb.ToString();
        }

        /// <summary>
        /// History counterpart of ConstruireSqlPresenceLive, mirroring the history branch of
        /// ConstruireSqlMouvements.
        /// </summary>
        private static string ConstruireSqlPresenceHisto(
            EditionComptesType typeComptes,
            string cptDebut,
            string cptFin,
            DateTime dateDebut,
            DateTime dateFin,
            string regroupement,
            string exprDateHle)
        {
            var sb = new StringBuilder();

            sb.AppendLine("SELECT 1");
            sb.AppendLine("FROM HISTO_LIGNE_ECRITURE hle");
            sb.AppendLine("JOIN HISTO_ECRITURE he ON he.HE_CODE = hle.HE_CODE");
            sb.AppendLine("LEFT JOIN COMPTE c ON c.CPT_CODE = hle.CPT_CODE");
            sb.AppendLine("WHERE 1=1");

            AppendFiltreBornesAvecTiersGeneral(sb, typeComptes, "hle.CPT_CODE", cptDebut, cptFin, prependAnd: true);

            sb.AppendLine("  AND " + exprDateHle + " >= DATE('" + SqlUtils.DateSql(dateDebut) + "')");
            sb.AppendLine("  AND " + exprDateHle + " <= DATE('" + SqlUtils.DateSql(dateFin) + "')");

            if (!string.IsNullOrWhiteSpace(regroupement))
            {
                sb.AppendLine("  AND IFNULL(c.CPT_REGROUP_EC,'') = '" + SqlUtils.EchappeSql(regroupement) + "'");
            }

            AjouterFiltreTypeCompte(sb, typeComptes, "hle.CPT_CODE");

            sb.AppendLine("LIMIT 1;");

            return sb.ToString();
        }

        /// <summary>
        /// Runs an existence query and reports whether a first row came back. If cancellation is
        /// requested after execution it answers false, so that source is treated as empty.
        /// </summary>
        private static bool AUneLigne(ContexteEditionICompte contexte, string sqlPresence, CancellationToken ct)
        {
            using (var sql = new ACDSQL(contexte.ConnexionDossier))
            {
                sql.Exec(sqlPresence);
                if (ct.IsCancellationRequested) return false;
                return sql.Suivant();
            }
        }

        /// <summary>
        /// Assembles the movement query. Each selected source is grouped per account and collective
        /// code and dropped when both sums are zero. The outer query then sums the union again, so
        /// an account present in both current and history entries yields a single row.
        /// </summary>
        private static string ConstruireSqlMouvements(
            EditionComptesType typeComptes,
            string cptDebut,
            string cptFin,
            DateTime dateDebut,
            DateTime dateFin,
            string regroupement,
            string exprDateLe,
            string exprDateHle,
            bool useLive,
            bool useHisto)
        {
            var sb = new StringBuilder();

            sb.AppendLine("SELECT");
            sb.AppendLine("  t.CodeCompte,");
            sb.AppendLine("  t.CodeCollectif,");
            sb.AppendLine("  SUM(t.Debit)  AS Debit,");
            sb.AppendLine("  SUM(t.Credit) AS Credit");
            sb.AppendLine("FROM (");

            // first becomes true once any branch has been written. It decides whether UNION ALL is
            // needed and whether the query has a source at all.
            bool first = false;

            if (useLive)
            {
                first = true;

                sb.AppendLine("  SELECT");
                sb.AppendLine("    le.CPT_CODE AS CodeCompte,");
                sb.AppendLine("    IFNULL(c.CPT_CPT_COL,'') AS CodeCollectif,");
                sb.AppendLine("    SUM(le.LE_DEB_PIV) AS Debit,");
                sb.AppendLine("    SUM(le.LE_CRE_PIV) AS Credit");
                sb.AppendLine("  FROM LIGNE_ECRITURE le");
                sb.AppendLine("  JOIN ECRITURE e ON e.ECR_CODE = le.ECR_CODE");
                sb.AppendLine("  LEFT JOIN COMPTE c ON c.CPT_CODE = le.CPT_CODE");
                sb.AppendLine("  WHERE 1=1");

                AppendFiltreBornesAvecTiersGeneral(sb, typeComptes, "le.CPT_CODE", cptDebut, cptFin, prependAnd: true);

                sb.AppendLine("    AND " + exprDateLe + " >= DATE('" + SqlUtils.DateSql(dateDebut) + "')");
                sb.AppendLine("    AND " + exprDateLe + " <= DATE('" + SqlUtils.DateSql(dateFin) + "')");

                if (!string.IsNullOrWhiteSpace(regroupement))
                {
                    sb.AppendLine("    AND IFNULL(c.CPT_REGROUP_EC,'') = '" + SqlUtils.EchappeSql(regroupement) + "'");
                }

                AjouterFiltreTypeCompte(sb, typeComptes, "le.CPT_CODE");

                // Grouping includes the collective code, so the outer GROUP BY on the same pair
                // merges the rows from the two sources.
                sb.AppendLine("  GROUP BY le.CPT_CODE, c.CPT_CPT_COL");
                sb.AppendLine("  HAVING (SUM(le.LE_DEB_PIV) <> 0) OR (SUM(le.LE_CRE_PIV) <> 0)");
            }

            if (useHisto)
            {
                // UNION ALL keeps duplicate rows. A plain UNION would merge a live row and a
                // history row with identical totals and drop one amount.
                if (first) sb.AppendLine("  UNION ALL");
                first = true;

                sb.AppendLine("  SELECT");
                sb.AppendLine("    hle.CPT_CODE AS CodeCompte,");
                sb.AppendLine("    IFNULL(c.CPT_CPT_COL,'') AS CodeCollectif,");
                sb.AppendLine("    SUM(hle.HLE_DEB_PIV) AS Debit,");
                sb.AppendLine("    SUM(hle.HLE_CRE_PIV) AS Credit");
                sb.AppendLine("  FROM HISTO_LIGNE_ECRITURE hle");
                sb.AppendLine("  JOIN HISTO_ECRITURE he ON he.HE_CODE = hle.HE_CODE");
                sb.AppendLine("  LEFT JOIN COMPTE c ON c.CPT_CODE = hle.CPT_CODE");
                sb.AppendLine("  WHERE 1=1");

                AppendFiltreBornesAvecTiersGeneral(sb, typeComptes, "hle.CPT_CODE", cptDebut, cptFin, prependAnd: true);

                sb.AppendLine("    AND " + exprDateHle + " >= DATE('" + SqlUtils.DateSql(dateDebut) + "')");
                sb.AppendLine("    AND " + exprDateHle + " <= DATE('" + SqlUtils.DateSql(dateFin) + "')");

                if (!string.IsNullOrWhiteSpace(regroupement))
                {
                    sb.AppendLine("    AND IFNULL(c.CPT_REGROUP_EC,'') = '" + SqlUtils.EchappeSql(regroupement) + "'");
                }

                AjouterFiltreTypeCompte(sb, typeComptes, "hle.CPT_CODE");

                sb.AppendLine("  GROUP BY hle.CPT_CODE, c.CPT_CPT_COL");
                sb.AppendLine("  HAVING (SUM(hle.HLE_DEB_PIV) <> 0) OR (SUM(hle.HLE_CRE_PIV) <> 0)");
            }

            // With no source, the text built so far is discarded. It is replaced by a query with
            // the same four column names, and its WHERE 1=0 returns nothing.
            if (!first)
            {
                sb.Clear();
                sb.AppendLine("SELECT '' AS CodeCompte, '' AS CodeCollectif, 0 AS Debit, 0 AS Credit WHERE 1=0;");
                return sb.ToString();
            }

            sb.AppendLine(") t");
            sb.AppendLine("GROUP BY t.CodeCompte, t.CodeCollectif");
            sb.AppendLine("ORDER BY t.CodeCompte ASC;");

            return sb.ToString();
        }

        /// <summary>
        /// Executes the movement query and maps columns 0 to 3 by position. The SELECT order in
        /// ConstruireSqlMouvements and the archive query must therefore stay CodeCompte,
        /// CodeCollectif, Debit, Credit. Null codes become ''.
        /// </summary>
        private Task<List<BalanceMouvementDto>> ExecuterRequeteMouvementsAsync(
            ContexteEditionICompte contexte,
            string sqlText,
            CancellationToken ct)
        {
            var list = new List<BalanceMouvementDto>();

            using (var sql = new ACDSQL(contexte.ConnexionDossier))
            {
                sql.Exec(sqlText);
                while (sql.Suivant())
                {
                    // Cancellation ends the loop quietly with the rows read so far; no
                    // OperationCanceledException is thrown.
                    if (ct.IsCancellationRequested) break;

                    list.Add(new BalanceMouvementDto
                    {
                        CodeCompte = sql.Col(0) ?? "",
                        CodeCollectif = sql.Col(1) ?? "",
                        Debit = SqlUtils.ColDecimalSafe(sql, 2),
                        Credit = SqlUtils.ColDecimalSafe(sql, 3)
                    });
                }
            }

            return Task.FromResult(list);
        }

        /// <summary>
        /// Maps account rows by position. Columns 2 and 3 are read only when inclureMetaCsv is
        /// true, matching the four-column SELECT built in that case.
        /// </summary>
        private Task<List<CompteDto>> ExecuterRequeteComptesAsync(
            ContexteEditionICompte contexte,
            string sqlText,
            CancellationToken ct,
            bool inclureMetaCsv)
        {
            var list = new List<CompteDto>();

            using (var sql = new ACDSQL(contexte.ConnexionDossier))
            {
                sql.Exec(sqlText);
                while (sql.Suivant())
                {
                    if (ct.IsCancellationRequested) break;

                    var dto = new CompteDto
                    {
                        CodeCompte = sql.Col(0) ?? "",
                        LibelleCompte = sql.Col(1) ?? ""
                    };

                    if (inclureMetaCsv)
                    {
                        dto.RegroupementEcritures = sql.Col(2) ?? "";
                        dto.TypeTva = sql.Col(3) ?? "";
                    }

                    list.Add(dto);
                }
            }

            return Task.FromResult(list);
        }

        /// <summary>
        /// Narrows the query to codes starting with C for Client and with F for Fournisseur. Any
        /// other type adds no condition.
        /// </summary>
        private static void AjouterFiltreTypeCompte(StringBuilder sb, EditionComptesType typeComptes, string codeCompteSql)
        {
            if (typeComptes == EditionComptesType.Client)
            {
                sb.AppendLine("  AND " + codeCompteSql + " LIKE 'C%'");
                return;
            }

            if (typeComptes == EditionComptesType.Fournisseur)
            {
                sb.AppendLine("  AND " + codeCompteSql + " LIKE 'F%'");
                return;
            }
        }

        /// <summary>
        /// Adds the account range condition on codeCompteSql, comparing the escaped bounds as
        /// strings. For Tous, codes starting with C or F pass even outside the range. With bounds
        /// 401 and 409, 401100 passes by range and C0012 passes by prefix.
        /// </summary>
        private static void AppendFiltreBornesAvecTiersGeneral(
            StringBuilder sb,
            EditionComptesType typeComptes,
            string codeCompteSql,
            string cptDebut,
            string cptFin,
            bool prependAnd)
        {
            string borneDebut = SqlUtils.EchappeSql(cptDebut);
            string borneFin = SqlUtils.EchappeSql(cptFin);

            // prependAnd only changes the indentation before AND; every caller here passes true.
            string andPrefix = prependAnd ? "  AND " : "    AND ";

            if (typeComptes == EditionComptesType.Tous)
            {
                sb.AppendLine(andPrefix + "(");
                sb.AppendLine("        (" + codeCompteSql + " >= '" + borneDebut + "' AND " + codeCompteSql + " <= '" + borneFin + "')");
                sb.AppendLine("     OR (" + codeCompteSql + " LIKE 'C%' OR " + codeCompteSql + " LIKE 'F%')");
                sb.AppendLine("      )");
                return;
            }

            sb.AppendLine(andPrefix + codeCompteSql + " >= '" + borneDebut + "' AND " + codeCompteSql + " <= '" + borneFin + "'");
        }
    }
}
