/*
 * Reads the ledger lines of one account (or a LIKE pattern of accounts) from a dossier database
 * and maps each row into a LigneEcritureDto for the account-extract edition, plus a small lookup
 * of an account's label. Both line readers build one SQL text at run time, first probing which
 * tables and columns exist so that missing columns become constant values and every SELECT keeps
 * the same 18 columns in the same order, which LireLigneDepuisSql reads by position. Date ranges
 * are split against debutExerciceN: current-year data comes from ecriture/ligne_ecriture, earlier
 * data from histo_ecriture/histo_ligne_ecriture. The publication settings are read first through
 * their own short-lived connection, then the main connection runs the query. All methods run
 * synchronously and return already-completed tasks.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.ExtraitCompte
{
    /// <summary>
    /// Lecture SQL des lignes pour ExtraitCompte.
    /// Produit des lignes contrôlées :
    ///  - CPT_CODE_NORM = compte exact (pas normalisé)
    ///  - CPT_CLASSE    = LEFT(CPT_CODE,1)
    ///  - CPT_CATEG     = catégorie du compte (A/P/V/C/B/T/X/E/N/R/I/M/G)
    ///  - Montants en DEVISE TENUE COMPTE (PIV) : LE_DEB_PIV / LE_CRE_PIV
    /// </summary>
    internal sealed class DepotExtraitCompteSql
    {
        /// <summary>
        /// Premier libellé de COMPTE trouvé dans la table compte (COMPTE, pas libellé d'écriture).
        /// </summary>
        public Task<string> LirePremierLibelleCompteAsync(
            ContexteEditionICompte contexte,
            string codeCompteLike,
            CancellationToken ct)
        {
            // A null context or connection is rejected before the pattern is checked, so a blank
            // pattern with a null context still throws.
            if (contexte == null || contexte.ConnexionDossier == null) throw new ArgumentException("Contexte/ConnexionDossier manquants.");
            // A blank or whitespace pattern returns an empty label without opening a connection.
            if (string.IsNullOrWhiteSpace(codeCompteLike)) return Task.FromResult(string.Empty);

            using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
            {
                // The trimmed pattern is used with LIKE, so wildcards in it match several
                // accounts; ORDER BY CPT_CODE with LIMIT 1 returns the label of the lowest
                // matching code, e.g. pattern "401%" over 401000 and 401100 yields the label of
                // 401000.
                string req =
                    "SELECT c.CPT_LIB " +
                    "FROM compte c " +
                    "WHERE c.CPT_CODE LIKE '" + SqlUtils.EchappeSql(codeCompteLike.Trim()) + "' " +
                    "ORDER BY c.CPT_CODE " +
                    "LIMIT 1;";

                sql.Exec(req);

                // Cancellation is only checked after the query has run; a cancelled call yields an
                // empty label, the same as no match.
                if (ct.IsCancellationRequested) return Task.FromResult(string.Empty);

                if (!sql.Suivant()) return Task.FromResult(string.Empty);

                // A NULL label in the table is turned into an empty string, so callers never
                // receive null.
                string lib = sql.Col(0) ?? string.Empty;
                return Task.FromResult(lib);
            }
        }
        /// <summary>
        /// Reads lines from a single source: current tables when the range ends on or after
        /// debutExerciceN, history tables otherwise. It applies the lettering filter without the
        /// partial-lettering column and skips the ECR_REF exclusion that LireLignesEditionAsync
        /// adds.
        /// </summary>
        public Task<List<LigneEcritureDto>> LireLignesCsvParDateAsync(
    ContexteEditionICompte contexte,
    ExtraitCompteParams p,
    DateTime debutExerciceN,
    BRIDATOEnumEditionModeLettrage modeLettrage,
    CancellationToken ct)
        {
            if (contexte == null || contexte.ConnexionDossier == null) throw new ArgumentException("Contexte/ConnexionDossier manquants.");
            if (p == null) throw new ArgumentNullException(nameof(p));

            // intervalle pur historique
            bool sourceHistorique = p.DateFin.Date < debutExerciceN.Date;

            // Exclusion des simulations (uniquement si DATE_VALEUR_ICOMPTE renseigné)
            int modePublicationIcompte = 0;
            DateTime dateValeurIcompte = DateTime.MinValue;

            // Publication settings matter only for the current tables, so they are not read for a
            // history-only range.
            if (!sourceHistorique)
            {
                // Called before the main connection is opened, so the helper's own connection is
                // already disposed when the query runs.
                var infos = LireInfosPublicationICompteSafe(contexte, ct);
                modePublicationIcompte = infos.mode;
                dateValeurIcompte = infos.dateValeur;
            }

            var dst = new List<LigneEcritureDto>();

            using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
            {
                // History is used only when both history tables exist; one alone counts as absent.
                bool hasHist =
                    SqlUtils.TableExiste(sql, "histo_ecriture") &&
                    SqlUtils.TableExiste(sql, "histo_ligne_ecriture");

                // Each optional column flag decides whether the SELECT names the real column or a
                // constant, keeping the column count fixed at 18 for LireLigneDepuisSql.
                bool hasLibLeLe = SqlUtils.ColonneExiste(sql, "ligne_ecriture", "LE_LIB");
                bool hasLibLeHle = hasHist && SqlUtils.ColonneExiste(sql, "histo_ligne_ecriture", "HLE_LIB");

                bool hasLePar = SqlUtils.ColonneExiste(sql, "ligne_ecriture", "LE_LET_PARTIEL");
                bool hasLePar_h = hasHist && SqlUtils.ColonneExiste(sql, "histo_ligne_ecriture", "HLE_LET_PARTIEL");

                bool hasLeNplus1 = SqlUtils.ColonneExiste(sql, "ligne_ecriture", "LE_LETP1");
                bool hasLeNplus1_h = hasHist && SqlUtils.ColonneExiste(sql, "histo_ligne_ecriture", "HLE_LETP1");

                // The date is rebuilt from year, month and day parts because the line stores only
                // the day; a part combination that is not a valid date gives no row match in
                // either bound.
                string exprDateCour = "DATE(CONCAT(e.ECR_ANNEE,'-',e.ECR_MOIS,'-',le.LE_JOUR))";
                string exprDateHist = "DATE(CONCAT(he.HE_ANNEE,'-',he.HE_MOIS,'-',hle.HLE_JOUR))";

                // The debit and credit expressions come from SqlUtils given the preferred PIV
                // column and the ORG and EUR alternatives; whichever it returns is aliased
                // LE_DEB_PIV/LE_CRE_PIV so downstream code always reads columns 10 and 11.
                string exprDebCour = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture", "LE_DEB_PIV", "LE_DEB_ORG", "LE_DEB_EUR");
                string exprCreCour = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture", "LE_CRE_PIV", "LE_CRE_ORG", "LE_CRE_EUR");

                string exprDebHist = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture", "HLE_DEB_PIV", "HLE_DEB_ORG", "HLE_DEB_EUR");
                string exprCreHist = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture", "HLE_CRE_PIV", "HLE_CRE_ORG", "HLE_CRE_EUR");

                // Report lines are kept only when p.Report is true; otherwise journals with nature
                // 0 are filtered out.
                string whereReport = ConstruireWhereReport(p.Report, "j.JNL_NATURE");

                // In the current branch sourceHistorique is false, so this always yields the
                // le.LE_LET filter; the history branch builds its own below.
                string whereLettrageCour = sourceHistorique
                    ? ConstruireWhereLettrageCsv(modeLettrage, "hle.HLE_LET")
                    : ConstruireWhereLettrageCsv(modeLettrage, "le.LE_LET");

                // The value-date filter is added only when the mode is positive, the ecriture
                // column exists and a date was found; with mode 0 or MinValue every current line
                // is kept.
                string whereSimu = string.Empty;
                if (!sourceHistorique)
                {
                    bool hasDateValeur = SqlUtils.ColonneExiste(sql, "ecriture", "ECR_DATE_VALEUR_ICOMPTE");
                    if (modePublicationIcompte > 0 && hasDateValeur && dateValeurIcompte != DateTime.MinValue)
                    {
                        // Only entries whose value date equals the parameter's value date are
                        // kept, compared at day precision.
                        whereSimu = "    AND DATE(e.ECR_DATE_VALEUR_ICOMPTE) = DATE('" + SqlUtils.DateSql(dateValeurIcompte.Date) + "')";
                    }
                }

                StringBuilder sb = new StringBuilder();

                // The current and history SELECTs must list the same aliases in the same order,
                // since rows are decoded by index.
                if (!sourceHistorique)
                {
                    // ========================= COURANT SEUL (tenue en devise) =========================
                    sb.AppendLine("SELECT");
                    sb.AppendLine("  le.CPT_CODE AS CPT_CODE_NORM,");
                    sb.AppendLine("  c.CPT_LIB AS CPT_LIB,");
                    // A NULL, empty or blank category is reported as 'G'.
                    sb.AppendLine("  COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') AS CPT_CATEG,");
                    sb.AppendLine("  LEFT(le.CPT_CODE, 1) AS CPT_CLASSE,");
                    sb.AppendLine("  e.ECR_ANNEE AS ANNEE,");
                    sb.AppendLine("  e.ECR_MOIS AS MOIS,");
                    sb.AppendLine("  le.LE_JOUR AS JOUR,");
                    sb.AppendLine("  j.JNL_CODE AS JNL_CODE,");
                    sb.AppendLine("  le.LE_PIECE AS LE_PIECE,");
                    // Without LE_LIB the line label is an empty string literal, so column 9 still
                    // exists.
                    sb.AppendLine("  " + (hasLibLeLe ? "le.LE_LIB" : "''") + " AS LE_LIB,");
                    sb.AppendLine("  " + exprDebCour + " AS LE_DEB_PIV,");
                    sb.AppendLine("  " + exprCreCour + " AS LE_CRE_PIV,");
                    sb.AppendLine("  le.LE_LET AS LE_LET,");
                    // Missing partial or N+1 lettering columns become '0', which
                    // LireLigneDepuisSql reads as false.
                    sb.AppendLine("  " + (hasLePar ? "le.LE_LET_PARTIEL" : "'0'") + " AS LE_LET_PARTIEL,");
                    sb.AppendLine("  " + (hasLeNplus1 ? "le.LE_LETP1" : "'0'") + " AS LE_LETP1,");
                    sb.AppendLine("  le.LE_ORDRE AS LE_ORDRE,");
                    sb.AppendLine("  le.LE_CODE AS CODE_LIGNE,");
                    sb.AppendLine("  e.ECR_CODE AS CODE_ECRITURE");
                    sb.AppendLine("FROM compte c");
                    sb.AppendLine("JOIN ligne_ecriture le ON c.CPT_CODE = le.CPT_CODE");
                    sb.AppendLine("JOIN ecriture e ON e.ECR_CODE = le.ECR_CODE");
                    sb.AppendLine("JOIN journal j ON j.JNL_CODE = e.JNL_CODE");
                    // p.CodeCompte is escaped but not trimmed here, and used as a LIKE pattern, so
                    // one call can return lines of several accounts.
                    sb.AppendLine("WHERE c.CPT_CODE LIKE '" + SqlUtils.EchappeSql(p.CodeCompte) + "'");
                    sb.AppendLine("  AND " + exprDateCour + " >= DATE('" + SqlUtils.DateSql(p.DateDebut.Date) + "')");
                    sb.AppendLine("  AND " + exprDateCour + " <= DATE('" + SqlUtils.DateSql(p.DateFin.Date) + "')");

                    // Each optional filter is appended only when non-blank; each already starts
                    // with AND so it chains onto the WHERE.
                    if (!string.IsNullOrWhiteSpace(whereSimu)) sb.AppendLine(whereSimu);
                    if (!string.IsNullOrWhiteSpace(whereReport)) sb.AppendLine(whereReport);
                    if (!string.IsNullOrWhiteSpace(whereLettrageCour)) sb.AppendLine(whereLettrageCour);

                    // Sorting by year, month, day then line code gives a chronological order, with
                    // line code breaking ties inside a day.
                    sb.AppendLine("ORDER BY e.ECR_ANNEE ASC, e.ECR_MOIS ASC, le.LE_JOUR ASC, le.LE_CODE ASC;");
                }
                else
                {
                    // ========================= HISTO SEUL (tenue en devise) =========================
                    if (!hasHist) return Task.FromResult(dst);

                    // Recomputed here so the history query always filters on hle.HLE_LET, whatever
                    // whereLettrageCour held.
                    string whereLettrageHist = ConstruireWhereLettrageCsv(modeLettrage, "hle.HLE_LET");

                    sb.AppendLine("SELECT");
                    sb.AppendLine("  hle.CPT_CODE AS CPT_CODE_NORM,");
                    sb.AppendLine("  c.CPT_LIB AS CPT_LIB,");
                    sb.AppendLine("  COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') AS CPT_CATEG,");
                    sb.AppendLine("  LEFT(hle.CPT_CODE, 1) AS CPT_CLASSE,");
                    sb.AppendLine("  he.HE_ANNEE AS ANNEE,");
                    sb.AppendLine("  he.HE_MOIS AS MOIS,");
                    sb.AppendLine("  hle.HLE_JOUR AS JOUR,");
                    sb.AppendLine("  j.JNL_CODE AS JNL_CODE,");
                    sb.AppendLine("  hle.HLE_PIECE AS LE_PIECE,");
                    sb.AppendLine("  " + (hasLibLeHle ? "hle.HLE_LIB" : "''") + " AS LE_LIB,");
                    sb.AppendLine("  " + exprDebHist + " AS LE_DEB_PIV,");
                    sb.AppendLine("  " + exprCreHist + " AS LE_CRE_PIV,");
                    sb.AppendLine("  hle.HLE_LET AS LE_LET,");
                    sb.AppendLine("  " + (hasLePar_h ? "hle.HLE_LET_PARTIEL" : "'0'") + " AS LE_LET_PARTIEL,");
                    sb.AppendLine("  " + (hasLeNplus1_h ? "hle.HLE_LETP1" : "'0'") + " AS LE_LETP1,");
                    // History lines have no order column, so Ordre is always 0 for them.
                    sb.AppendLine("  0 AS LE_ORDRE,");
                    sb.AppendLine("  hle.HLE_CODE AS CODE_LIGNE,");
                    sb.AppendLine("  he.HE_CODE AS CODE_ECRITURE");
                    sb.AppendLine("FROM compte c");
                    sb.AppendLine("JOIN histo_ligne_ecriture hle ON c.CPT_CODE = hle.CPT_CODE");
                    sb.AppendLine("JOIN histo_ecriture he ON he.HE_CODE = hle.HE_CODE");
                    sb.AppendLine("JOIN journal j ON j.JNL_CODE = he.JNL_CODE");
                    sb.AppendLine("WHERE c.CPT_CODE LIKE '" + SqlUtils.EchappeSql(p.CodeCompte) + "'");
                    sb.AppendLine("  AND " + exprDateHist + " >= DATE('" + SqlUtils.DateSql(p.DateDebut.Date) + "')");
                    sb.AppendLine("  AND " + exprDateHist + " <= DATE('" + SqlUtils.DateSql(p.DateFin.Date) + "')");

                    // The value-date filter is never applied to history lines; only report and
                    // lettering filters are.
                    if (!string.IsNullOrWhiteSpace(whereReport)) sb.AppendLine(whereReport);
                    if (!string.IsNullOrWhiteSpace(whereLettrageHist)) sb.AppendLine(whereLettrageHist);

                    sb.AppendLine("ORDER BY he.HE_ANNEE ASC, he.HE_MOIS ASC, hle.HLE_JOUR ASC, hle.HLE_CODE ASC;");
                }

                // The whole query runs before any row is read; cancellation is only checked
                // between rows afterwards.
                sql.Exec(sb.ToString());

                while (sql.Suivant())
                {
                    // On cancellation the loop stops and the lines read so far are returned, not
                    // an empty list and not an exception.
                    if (ct.IsCancellationRequested) break;

                    var l = LireLigneDepuisSql(sql);
                    dst.Add(l);
                }

                return Task.FromResult(dst);
            }
        }

        /// <summary>
        /// Reads lines for a date range that may straddle the year start, querying current and
        /// history tables as needed and merging them with UNION ALL into one sorted result.
        /// </summary>
        public Task<List<LigneEcritureDto>> LireLignesEditionAsync(
            ContexteEditionICompte contexte,
            ExtraitCompteParams p,
            DateTime debutExerciceN,
            BRIDATOEnumEditionModeLettrage modeLettrage,
            CancellationToken ct)
        {
            if (contexte == null || contexte.ConnexionDossier == null) throw new ArgumentException("Contexte/ConnexionDossier manquants.");
            if (p == null) throw new ArgumentNullException(nameof(p));

            var res = new List<LigneEcritureDto>();

            int modePublicationIcompte = 0;
            DateTime dateValeurIcompte = DateTime.MinValue;

            // The current part is needed whenever the range ends on or after the year start; it
            // may still be dropped below if the clamped range is empty.
            bool retournerCourant = p.DateFin.Date >= debutExerciceN.Date;
            if (retournerCourant)
            {
                var infos = LireInfosPublicationICompteSafe(contexte, ct);
                modePublicationIcompte = infos.mode;
                dateValeurIcompte = infos.dateValeur;
            }

            using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
            {
                // Same probing as the CSV reader; history columns are only probed when both
                // history tables exist, so absent tables yield false flags without errors.
                bool hasHist =
                    SqlUtils.TableExiste(sql, "histo_ecriture") &&
                    SqlUtils.TableExiste(sql, "histo_ligne_ecriture");

                // Colonnes BC3 (simulation)
                bool hasEcrRef = SqlUtils.ColonneExiste(sql, "ecriture", "ECR_REF");

                // Colonnes Libellé (si elles existent, sinon on renvoie '' en SQL)
                bool hasLibLeLe = SqlUtils.ColonneExiste(sql, "ligne_ecriture", "LE_LIB");
                bool hasLibLeHle = hasHist && SqlUtils.ColonneExiste(sql, "histo_ligne_ecriture", "HLE_LIB");

                // Colonnes NPlus1 (si elles existent, sinon '0' en SQL)
                bool hasLePar = SqlUtils.ColonneExiste(sql, "ligne_ecriture", "LE_LET_PARTIEL");
                bool hasLePar_h = hasHist && SqlUtils.ColonneExiste(sql, "histo_ligne_ecriture", "HLE_LET_PARTIEL");
                bool hasLeNplus1 = SqlUtils.ColonneExiste(sql, "ligne_ecriture", "LE_LETP1");
                bool hasLeNplus1_h = hasHist && SqlUtils.ColonneExiste(sql, "histo_ligne_ecriture", "HLE_LETP1");

                // Dates normalisées
                string exprDateCour = "DATE(CONCAT(e.ECR_ANNEE,'-',e.ECR_MOIS,'-',le.LE_JOUR))";
                string exprDateHist = "DATE(CONCAT(he.HE_ANNEE,'-',he.HE_MOIS,'-',hle.HLE_JOUR))";

                // Expressions montants — tenue en DEVISE (PIV) + fallback Org/Eur
                string exprDebCour = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture", "LE_DEB_PIV", "LE_DEB_ORG", "LE_DEB_EUR");
                string exprCreCour = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture", "LE_CRE_PIV", "LE_CRE_ORG", "LE_CRE_EUR");

                string exprDebHist = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture", "HLE_DEB_PIV", "HLE_DEB_ORG", "HLE_DEB_EUR");
                string exprCreHist = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture", "HLE_CRE_PIV", "HLE_CRE_ORG", "HLE_CRE_EUR");

                // History is queried only when its tables exist and the range starts before the
                // year start.
                bool retournerHisto =
                    hasHist &&
                    p.DateDebut.Date < debutExerciceN.Date;

                // Splits the range at debutExerciceN; e.g. year start 2024-01-01 and range
                // 2023-10-01..2024-03-31 give current 2024-01-01..2024-03-31 and history
                // 2023-10-01..2023-12-31.
                DateTime debCour = p.DateDebut.Date >= debutExerciceN.Date ? p.DateDebut.Date : debutExerciceN.Date;
                DateTime finCour = p.DateFin.Date;

                DateTime debHist = p.DateDebut.Date;
                // When the range ends before the year start, history ends at DateFin; otherwise it
                // ends the day before the year start, so no day is read from both sources.
                DateTime finHist = (p.DateFin.Date < debutExerciceN.Date) ? p.DateFin.Date : debutExerciceN.Date.AddDays(-1);

                // An inverted range is caught here; e.g. 2024-05-01..2024-04-01 with year start
                // 2024-01-01 clamps debCour to 2024-05-01, after finCour, so the current part is
                // dropped.
                if (finCour < debCour) retournerCourant = false;
                if (finHist < debHist) retournerHisto = false;

                // With neither part left, an empty list is returned without building a query.
                if (!retournerCourant && !retournerHisto) return Task.FromResult(res);

                // Report
                string whereReportCour = ConstruireWhereReport(p.Report, "j.JNL_NATURE");
                // Both parts use the same journal alias j, so the two report filters are identical
                // text.
                string whereReportHist = ConstruireWhereReport(p.Report, "j.JNL_NATURE");

                // Lettrage
                string whereLettrageCour = ConstruireWhereLettrage(modeLettrage, "le.LE_LET", hasLePar ? "le.LE_LET_PARTIEL" : null);
                string whereLettrageHist = ConstruireWhereLettrage(modeLettrage, "hle.HLE_LET", hasLePar_h ? "hle.HLE_LET_PARTIEL" : null);

                // BC3 : exclure simulations
                string whereBc3Cour = hasEcrRef ? "    AND ((e.ECR_REF IS NULL) OR ((e.ECR_REF <> 'SIMU_REP') AND (e.ECR_REF <> 'SIMU_EXT')))" : string.Empty;

                // Filtre mode publication iCompta
                string whereSimu = string.Empty;
                // The value-date filter depends on settings read only when the current part was
                // wanted, so it is skipped otherwise.
                if (retournerCourant)
                {
                    bool hasDateValeur = SqlUtils.ColonneExiste(sql, "ecriture", "ECR_DATE_VALEUR_ICOMPTE");
                    if (modePublicationIcompte > 0 && hasDateValeur && dateValeurIcompte != DateTime.MinValue)
                    {
                        whereSimu = "    AND DATE(e.ECR_DATE_VALEUR_ICOMPTE) = DATE('" + SqlUtils.DateSql(dateValeurIcompte.Date) + "')";
                    }
                }

                StringBuilder sb = new StringBuilder();
                // Despite its name, this flag records that at least one SELECT has been appended;
                // it places UNION ALL and guards the empty case.
                bool first = false;

                // debCour <= finCour is already implied by the check above; the part is appended
                // only when retournerCourant is still true.
                if (retournerCourant && debCour <= finCour)
                {
                    // ========================= PARTIE COURANTE (tenue en devise) =========================
                    sb.AppendLine("SELECT");
                    sb.AppendLine("  le.CPT_CODE AS CPT_CODE_NORM,");
                    sb.AppendLine("  c.CPT_LIB AS CPT_LIB,");
                    sb.AppendLine("  COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') AS CPT_CATEG,");
                    sb.AppendLine("  LEFT(le.CPT_CODE, 1) AS CPT_CLASSE,");
                    sb.AppendLine("  e.ECR_ANNEE AS ANNEE,");
                    sb.AppendLine("  e.ECR_MOIS AS MOIS,");
                    sb.AppendLine("  le.LE_JOUR AS JOUR,");
                    sb.AppendLine("  j.JNL_CODE AS JNL_CODE,");
                    sb.AppendLine("  le.LE_PIECE AS LE_PIECE,");
                    sb.AppendLine("  " + (hasLibLeLe ? "le.LE_LIB" : "''") + " AS LE_LIB,");
                    sb.AppendLine("  " + exprDebCour + " AS LE_DEB_PIV,");
                    sb.AppendLine("  " + exprCreCour + " AS LE_CRE_PIV,");
                    sb.AppendLine("  le.LE_LET AS LE_LET,");
                    sb.AppendLine("  " + (hasLePar ? "le.LE_LET_PARTIEL" : "'0'") + " AS LE_LET_PARTIEL,");
                    sb.AppendLine("  " + (hasLeNplus1 ? "le.LE_LETP1" : "'0'") + " AS LE_LETP1,");
                    sb.AppendLine("  le.LE_ORDRE AS LE_ORDRE,");
                    sb.AppendLine("  le.LE_CODE AS CODE_LIGNE,");
                    sb.AppendLine("  e.ECR_CODE AS CODE_ECRITURE");
                    sb.AppendLine("FROM compte c");
                    sb.AppendLine("JOIN ligne_ecriture le ON c.CPT_CODE = le.CPT_CODE");
                    sb.AppendLine("JOIN ecriture e ON e.ECR_CODE = le.ECR_CODE");
                    sb.AppendLine("JOIN journal j ON j.JNL_CODE = e.JNL_CODE");
                    sb.AppendLine("WHERE c.CPT_CODE LIKE '" + SqlUtils.EchappeSql(p.CodeCompte) + "'");
                    sb.AppendLine("  AND " + exprDateCour + " >= DATE('" + SqlUtils.DateSql(debCour) + "')");
                    sb.AppendLine("  AND " + exprDateCour + " <= DATE('" + SqlUtils.DateSql(finCour) + "')");

                    if (!string.IsNullOrWhiteSpace(whereLettrageCour)) sb.AppendLine(whereLettrageCour);
                    if (!string.IsNullOrWhiteSpace(whereReportCour)) sb.AppendLine(whereReportCour);
                    if (!string.IsNullOrWhiteSpace(whereSimu)) sb.AppendLine(whereSimu);
                    if (!string.IsNullOrWhiteSpace(whereBc3Cour)) sb.AppendLine(whereBc3Cour);

                    // Set so that a following history SELECT is preceded by UNION ALL.
                    first = true;
                }

                if (retournerHisto && debHist <= finHist)
                {
                    // UNION ALL keeps every row without removing duplicates, and pairs columns by
                    // position, which is why both SELECTs share the same column order.
                    if (first) sb.AppendLine("UNION ALL");

                    // ========================= PARTIE HISTORIQUE (tenue en devise) =========================
                    sb.AppendLine("SELECT");
                    sb.AppendLine("  hle.CPT_CODE AS CPT_CODE_NORM,");
                    sb.AppendLine("  c.CPT_LIB AS CPT_LIB,");
                    sb.AppendLine("  COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') AS CPT_CATEG,");
                    sb.AppendLine("  LEFT(hle.CPT_CODE, 1) AS CPT_CLASSE,");
                    sb.AppendLine("  he.HE_ANNEE AS ANNEE,");
                    sb.AppendLine("  he.HE_MOIS AS MOIS,");
                    sb.AppendLine("  hle.HLE_JOUR AS JOUR,");
                    sb.AppendLine("  j.JNL_CODE AS JNL_CODE,");
                    sb.AppendLine("  hle.HLE_PIECE AS LE_PIECE,");
                    sb.AppendLine("  " + (hasLibLeHle ? "hle.HLE_LIB" : "''") + " AS LE_LIB,");
                    sb.AppendLine("  " + exprDebHist + " AS LE_DEB_PIV,");
                    sb.AppendLine("  " + exprCreHist + " AS LE_CRE_PIV,");
                    sb.AppendLine("  hle.HLE_LET AS LE_LET,");
                    sb.AppendLine("  " + (hasLePar_h ? "hle.HLE_LET_PARTIEL" : "'0'") + " AS LE_LET_PARTIEL,");
                    sb.AppendLine("  " + (hasLeNplus1_h ? "hle.HLE_LETP1" : "'0'") + " AS LE_LETP1,");
                    sb.AppendLine("  0 AS LE_ORDRE,");
                    sb.AppendLine("  hle.HLE_CODE AS CODE_LIGNE,");
                    sb.AppendLine("  he.HE_CODE AS CODE_ECRITURE");
                    sb.AppendLine("FROM compte c");
                    sb.AppendLine("JOIN histo_ligne_ecriture hle ON c.CPT_CODE = hle.CPT_CODE");
                    sb.AppendLine("JOIN histo_ecriture he ON he.HE_CODE = hle.HE_CODE");
                    sb.AppendLine("JOIN journal j ON j.JNL_CODE = he.JNL_CODE");
                    sb.AppendLine("WHERE c.CPT_CODE LIKE '" + SqlUtils.EchappeSql(p.CodeCompte) + "'");
                    sb.AppendLine("  AND " + exprDateHist + " >= DATE('" + SqlUtils.DateSql(debHist) + "')");
                    sb.AppendLine("  AND " + exprDateHist + " <= DATE('" + SqlUtils.DateSql(finHist) + "')");

                    if (!string.IsNullOrWhiteSpace(whereLettrageHist)) sb.AppendLine(whereLettrageHist);
                    if (!string.IsNullOrWhiteSpace(whereReportHist)) sb.AppendLine(whereReportHist);

                    first = true;
                }

                // Defensive exit when neither part was appended; it avoids running an ORDER BY
                // with no SELECT.
                if (!first) return Task.FromResult(res);

                // The ORDER BY uses output aliases so it sorts the combined result; current and
                // history lines of the same day are ordered by CODE_LIGNE alone.
                sb.AppendLine("ORDER BY ANNEE ASC, MOIS ASC, JOUR ASC, CODE_LIGNE ASC;");

                sql.Exec(sb.ToString());

                while (sql.Suivant())
                {
                    // As in the CSV reader, cancellation returns the rows collected so far.
                    if (ct.IsCancellationRequested) break;

                    var l = LireLigneDepuisSql(sql);
                    res.Add(l);
                }

                return Task.FromResult(res);
            }
        }

        /// <summary>
        /// Maps the current row by column index, matching the SELECT order shared by both readers:
        /// 0 account code through 17 entry code.
        /// </summary>
        private static LigneEcritureDto LireLigneDepuisSql(ACDSQL sql)
        {
            int annee = sql.ColInt(4);
            int mois = sql.ColInt(5);
            int jour = sql.ColInt(6);

            DateTime dt;
            try
            {
                // Year, month and day come as separate integers; an impossible combination such as
                // 2023-02-30 throws here and the line gets DateTime.MinValue instead of failing
                // the whole read.
                dt = new DateTime(annee, mois, jour);
            }
            catch
            {
                dt = DateTime.MinValue;
            }

            string letCode = sql.Col(12) ?? string.Empty;
            // The partial and N+1 flags go through BitToBool, so the '0' literal used for missing
            // columns reads as false.
            bool par = SqlUtils.BitToBool(sql.ColInt(13));
            bool n1 = SqlUtils.BitToBool(sql.ColInt(14));

            // A partially lettered line gets a trailing "p" on its lettering code, e.g. "AB"
            // becomes "ABp"; an empty code stays empty even when the flag is set.
            if (par && !string.IsNullOrWhiteSpace(letCode))
                letCode = letCode + "p";

            var l = new LigneEcritureDto
            {
                CodeCompte = sql.Col(0) ?? string.Empty,
                LibelleCompte = sql.Col(1) ?? string.Empty,
                CategorieCompte = sql.Col(2) ?? string.Empty,
                ClasseCompte = sql.Col(3) ?? string.Empty,
                DateValeur = dt,
                CodeJournal = sql.Col(7) ?? string.Empty,
                Piece = sql.Col(8) ?? string.Empty,
                LibelleLigne = sql.Col(9) ?? string.Empty,
                Debit = SqlUtils.ColDecimalSafe(sql, 10),
                Credit = SqlUtils.ColDecimalSafe(sql, 11),
                Lettrage = letCode,
                LettragePartiel = par,
                LettrageNPlus1 = n1,
                Ordre = sql.ColInt(15),
                CodeLigne = sql.ColInt(16),
                CodeEcriture = sql.ColInt(17)
            };

            return l;
        }

        /// <summary>
        /// Returns a WHERE fragment starting with AND, or empty for no filter; it takes no
        /// partial-lettering column, so NonLettreOuPartiel yields the same text as
        /// NonLettreSeulement.
        /// </summary>
        private static string ConstruireWhereLettrageCsv(BRIDATOEnumEditionModeLettrage mode, string colLet)
        {
            switch (mode)
            {
                case BRIDATOEnumEditionModeLettrage.LettreEtNonLettre:
                    return string.Empty;

                case BRIDATOEnumEditionModeLettrage.LettreSeulement:
                    // Lettered means neither NULL nor an empty string; the unlettered case below
                    // is its exact complement.
                    return "    AND ((" + colLet + " IS NOT NULL) AND (" + colLet + " <> ''))";

                case BRIDATOEnumEditionModeLettrage.NonLettreSeulement:
                    return "    AND ((" + colLet + " IS NULL) OR (" + colLet + " = ''))";

                case BRIDATOEnumEditionModeLettrage.NonLettreOuPartiel:
                    return "    AND ((" + colLet + " IS NULL) OR (" + colLet + " = ''))";

                // Enum values not listed apply no lettering filter.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns an AND fragment on the given journal-nature column, or empty when report lines
        /// are wanted.
        /// </summary>
        private static string ConstruireWhereReport(bool report, string colNature)
        {
            if (report) return string.Empty;

            return "    AND (" + colNature + " <> 0)";
        }

        /// <summary>
        /// Like the CSV builder, but NonLettreOuPartiel also keeps lines whose partial column
        /// equals '1' when that column is supplied.
        /// </summary>
        private static string ConstruireWhereLettrage(BRIDATOEnumEditionModeLettrage mode, string colLet, string colLetPartiel)
        {
            switch (mode)
            {
                case BRIDATOEnumEditionModeLettrage.LettreEtNonLettre:
                    return string.Empty;

                case BRIDATOEnumEditionModeLettrage.LettreSeulement:
                    return "    AND ((" + colLet + " IS NOT NULL) AND (" + colLet + " <> ''))";

                case BRIDATOEnumEditionModeLettrage.NonLettreSeulement:
                    return "    AND ((" + colLet + " IS NULL) OR (" + colLet + " = ''))";

                case BRIDATOEnumEditionModeLettrage.NonLettreOuPartiel:
                    if (!string.IsNullOrWhiteSpace(colLetPartiel))
                        return "    AND (((" + colLet + " IS NULL) OR (" + colLet + " = '')) OR (" + colLetPartiel + " = '1'))";
                    return "    AND ((" + colLet + " IS NULL) OR (" + colLet + " = ''))";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Lit mode + date valeur depuis parametre, avec tolérance DB ancienne.
        /// </summary>
        private static (int mode, DateTime dateValeur) LireInfosPublicationICompteSafe(ContexteEditionICompte contexte, CancellationToken ct)
        {
            // Every failure path returns mode 0 and DateTime.MinValue, which the callers read as
            // "no value-date filter".
            if (contexte == null || contexte.ConnexionDossier == null) return (0, DateTime.MinValue);
            if (ct.IsCancellationRequested) return (0, DateTime.MinValue);

            // Opens its own connection to the dossier, separate from the caller's query
            // connection.
            using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
            {
                if (!SqlUtils.TableExiste(sql, "parametre")) return (0, DateTime.MinValue);

                bool hasMode =
                    SqlUtils.ColonneExiste(sql, "parametre", "PAR_MODE_PUBLICATION_ICOMPTE");

                bool hasDateValeur =
                    SqlUtils.ColonneExiste(sql, "parametre", "PAR_DATE_VALEUR_ICOMPTE");

                // Both columns are required; a database with only one of them is treated as having
                // no publication settings.
                if (!hasMode) return (0, DateTime.MinValue);
                if (!hasDateValeur) return (0, DateTime.MinValue);

                // Only the first row of parametre is read, with no ORDER BY to choose among
                // several.
                sql.Exec("SELECT PAR_MODE_PUBLICATION_ICOMPTE, PAR_DATE_VALEUR_ICOMPTE FROM parametre LIMIT 1;");

                if (ct.IsCancellationRequested) return (0, DateTime.MinValue);

                // An empty parametre table behaves like missing settings.
                if (!sql.Suivant()) return (0, DateTime.MinValue);

                int mode = sql.ColInt(0);
                // The date is read through SqlUtils.ColDate; callers compare it against
                // DateTime.MinValue to decide whether a date was present.
                DateTime dt = SqlUtils.ColDate(sql, 1);
                return (mode, dt);
            }
        }
    }
}
