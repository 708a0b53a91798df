/*
 * Reads the movements for an aged balance report from the accounting database, then merges,
 * filters, deduplicates and sorts them in memory. LireMouvementsAsync drives the work. It may
 * first load the accounts that reach a minimum balance. It runs the due-date query when due dates
 * are managed and always runs the entry-line query. It then filters those rows by the loaded
 * accounts, removes duplicate keys and sorts. The SQL text is built by concatenating parameter
 * values, using shared builders for the date window and the account-range and lettering
 * conditions. Every query must select its columns in the exact order that ExecuterRequete reads
 * them.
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
using BRIDATO.Log;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.BalanceAgee
{
    /// <summary>
    /// Holds no instance state, and every helper is static, so one instance can serve any number of
    /// calls.
    /// </summary>
    internal sealed class DepotBalanceAgeeSql
    {
        private const string DebugPrefix = "BALAGEE";

        /// <summary>
        /// All the work runs synchronously on the calling thread, and the returned Task is already
        /// completed. Cancellation only stops row reading early, so a partial list is returned and
        /// no exception is thrown.
        /// </summary>
        public Task<List<BalanceAgeeMouvementDto>> LireMouvementsAsync(
            ContexteEditionICompte contexte,
            BalanceAgeeParams p,
            CancellationToken ct)
        {
            // A null context and a null connection both raise the same ArgumentException.
            if (contexte == null || contexte.ConnexionDossier == null)
                throw new ArgumentException("Contexte/ConnexionDossier manquants.");

            if (p == null)
                throw new ArgumentNullException(nameof(p));


            HashSet<string> comptesOk = null;
            // Account filtering only happens when the option is on and SoldeMini is strictly
            // positive. Otherwise comptesOk stays null and every account is kept.
            if (p.GestionSoldeMini && p.SoldeMini > 0m)
            {
                comptesOk = ChargerListeComptesSoldeMini(contexte, p, ct);
            }
            var tous = new List<BalanceAgeeMouvementDto>();
            // Due-date rows are added before entry rows. When due dates are managed, the entry
            // query leaves out lines that have due dates, so each line appears either as its due
            // dates or as itself.
            if (p.GestionEcheance)
            {
                string sqlechances = ConstruireSqlEcheances(p);
                var mouvement = ExecuterRequete(contexte, sqlechances, ct);
                tous.AddRange(mouvement);
            }

            // Requête "Écritures" (toujours basée sur LIGNE_ECRITURE)
            string sqlecritures = ConstruireSqlEcritures(p);
            var mouvementecriture = ExecuterRequete(contexte, sqlecritures, ct);
            tous.AddRange(mouvementecriture);

            // Filtre GestionSoldeMini côté C# (liste calculée SQL)
            if (comptesOk != null)
            {
                // Null rows are removed too. A null account code is tested as an empty string,
                // which the loaded set never contains because empty codes are skipped there, so
                // such rows are dropped.
                tous.RemoveAll(m => m == null || !comptesOk.Contains(m.CodeCompte ?? string.Empty));
            }
            // Deduplication runs before sorting, so the first occurrence in insertion order
            // survives: due-date rows win over entry rows that share the same key.
            tous = DedoublonnerCommeTmpBalAgee(tous);

            // Sorting happens in C# because two result sets are concatenated here, and each SQL
            // ORDER BY only orders the rows of its own query.
            tous.Sort((a, b) => ComparerMouvement(a, b, p.ChoixEdition));
            return Task.FromResult(tous);
        }


        // ------------------------------------------------------------
        // Déduplication sur la clé CleTmpBalAgee : seule la première
        // occurrence de chaque clé est conservée.
        // ------------------------------------------------------------
        private static List<BalanceAgeeMouvementDto> DedoublonnerCommeTmpBalAgee(List<BalanceAgeeMouvementDto> mouvements)
        {
            // A fresh list is returned even for null or empty input, so the caller can keep
            // working on the result.
            var resultat = new List<BalanceAgeeMouvementDto>();
            if (mouvements == null || mouvements.Count == 0)
                return resultat;

            // Keys are compared case-insensitively. HashSet.Add returns false for a key already
            // seen, so only the first movement with a given key is kept.
            var vu = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            for (int i = 0; i < mouvements.Count; i++)
            {
                var m = mouvements[i];
                if (m == null)
                    continue;

                var cle = m.CleTmpBalAgee;
                if (vu.Add(cle))
                    resultat.Add(m);
            }

            return resultat;
        }

        // ------------------------------------------------------------
        // Tri : [Categorie], [Regroupement] (édition par regroupement uniquement),
        // puis [CodeCompte], [DateLigne], [Origine], [CodeLigne]
        // ------------------------------------------------------------
        private static int ComparerMouvement(BalanceAgeeMouvementDto a, BalanceAgeeMouvementDto b, BRIDATOEnumEditionBalanceAgee.BalanceAgeeChoixEdition choix)
        {
            // Nulls sort after every non-null movement.
            if (ReferenceEquals(a, b)) return 0;
            if (a == null) return 1;
            if (b == null) return -1;
            int c;

            // Category and grouping come before the account code only in Regroupement mode. For
            // example, account C002 in group "A" and C001 in group "B" sort as C002 then C001 in
            // that mode, and as C001 then C002 otherwise.
            if (choix == BRIDATOEnumEditionBalanceAgee.BalanceAgeeChoixEdition.Regroupement)
            {
                // Catégorie puis regroupement
                c = string.Compare(a.Categorie, b.Categorie, StringComparison.OrdinalIgnoreCase);
                if (c != 0) return c;
                c = string.Compare(a.Regroupement, b.Regroupement, StringComparison.OrdinalIgnoreCase);
                if (c != 0) return c;
            }

            c = string.Compare(a.CodeCompte, b.CodeCompte, StringComparison.OrdinalIgnoreCase);
            if (c != 0) return c;

            c = DateTime.Compare(a.DateLigne, b.DateLigne);
            if (c != 0) return c;

            // ECH avant ECR si même date
            c = string.Compare(a.Origine, b.Origine, StringComparison.OrdinalIgnoreCase);
            if (c != 0) return c;

            // CodeLigne is the final tie-break. It holds ECH_CODE for due-date rows and LE_CODE
            // for entry rows.
            return a.CodeLigne.CompareTo(b.CodeLigne);
        }

        /// <summary>
        /// Sums debit minus credit per account over the entry-date window, restricted by the
        /// account-range and lettering filter. It keeps the accounts whose balance on their own
        /// side reaches SoldeMini.
        /// </summary>
        private static HashSet<string> ChargerListeComptesSoldeMini(
            ContexteEditionICompte contexte,
            BalanceAgeeParams p,
            CancellationToken ct)
        {
            // Month and day are concatenated without padding, so year 2024, month 3 and day 5 give
            // '2024-3-5'.
            string exprDateEcriture = "DATE(CONCAT(e.ECR_ANNEE,'-',e.ECR_MOIS,'-',le.LE_JOUR))";
            string dateDeb = SqlUtils.DateSql(p.DateDebut);
            string dateFin = SqlUtils.DateSql(p.DateFin);

            var sb = new StringBuilder();
            sb.AppendLine("SELECT le.CPT_CODE AS CPT_CODE, SUM(le.LE_DEB_PIV - le.LE_CRE_PIV) AS SOLDE");
            sb.AppendLine("FROM ECRITURE e");
            sb.AppendLine("INNER JOIN LIGNE_ECRITURE le ON e.ECR_CODE = le.ECR_CODE");
            sb.AppendLine("INNER JOIN COMPTE c ON c.CPT_CODE = le.CPT_CODE");
            sb.AppendLine("WHERE 1=1");
            // Both window bounds are inclusive.
            sb.AppendLine("  AND (" + exprDateEcriture + " >= DATE('" + dateDeb + "') AND " + exprDateEcriture + " <= DATE('" + dateFin + "'))");
            // When no account range is complete this appends an empty line, so every account in
            // the window is summed.
            sb.AppendLine(ConstruireFiltreBornesLettrageRegroupement(p: p, aliasLigne: "le", aliasCompte: "c", prependAnd: true));
            sb.AppendLine("GROUP BY le.CPT_CODE;");

            var comptesOk = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            using (var x = new ACDSQL(contexte.ConnexionDossier))
            {
                x.Exec(sb.ToString());

                while (x.Suivant())
                {
                    // Cancelling stops the read and returns the set built so far, and the caller
                    // then filters rows against that partial set.
                    if (ct.IsCancellationRequested) break;

                    string cpt = x.Col(0) ?? string.Empty;
                    if (cpt.Length == 0) continue;

                    decimal solde = SqlUtils.ColDecimalSafe(x, 1);

                    // C : solde >= mini ; F : -solde >= mini
                    char cat = char.ToUpperInvariant(cpt[0]);
                    // Example with SoldeMini 100: client C01 with a balance of 150 is kept.
                    // Supplier F01 with a balance of -150 gives 150 >= 100 and is kept. Codes that
                    // start with any other letter are never kept.
                    bool ok = false;
                    if (cat == 'C') ok = solde >= p.SoldeMini;
                    else if (cat == 'F') ok = -solde >= p.SoldeMini;

                    if (ok) comptesOk.Add(cpt);
                }
            }

            return comptesOk;
        }

        /// <summary>
        /// Maps each row by position into a movement, whichever query produced it. Both queries
        /// therefore select the same twelve columns in the same order.
        /// </summary>
        private static List<BalanceAgeeMouvementDto> ExecuterRequete(
            ContexteEditionICompte contexte,
            string sqlText,
            CancellationToken ct)
        {
            var liste = new List<BalanceAgeeMouvementDto>();

            using (var q = new ACDSQL(contexte.ConnexionDossier))
            {
                q.Exec(sqlText);

                while (q.Suivant())
                {
                    if (ct.IsCancellationRequested)
                        break;

                    string categorie = null;
                    string regroupement = null;
                    string compte = null;
                    string libelleCompte = null;
                    string journal = null;
                    string libelleLigne = null;
                    string piece = null;
                    string origine = null;

                    try
                    {
                        // ⚠️ Ordre EXACT des colonnes du SELECT
                        int i = 0;
                        // The indexes of the date, line code, debit and credit are reserved here
                        // and read later with typed readers. The string columns are read at once.
                        // Moving any SELECT column shifts every later index.
                        int dateIdx = i++;          // DateLigne
                        regroupement = q.Col(i++);  // Regroupement
                        categorie = q.Col(i++);     // Categorie
                        compte = q.Col(i++);        // CodeCompte
                        libelleCompte = q.Col(i++); // LibelleCompte
                        journal = q.Col(i++);       // CodeJournal
                        libelleLigne = q.Col(i++);  // LibelleLigne
                        piece = q.Col(i++);         // Piece
                        int codeLigneIdx = i++;     // CodeLigne
                        int debitIdx = i++;         // Debit
                        int creditIdx = i++;        // Credit
                        origine = q.Col(i++);       // Origine

                        var dto = new BalanceAgeeMouvementDto
                        {
                            DateLigne = SqlUtils.ColDate(q, dateIdx),
                            Regroupement = regroupement ?? string.Empty,
                            Categorie = categorie ?? string.Empty,
                            CodeCompte = compte ?? string.Empty,
                            LibelleCompte = libelleCompte ?? string.Empty,
                            CodeJournal = journal ?? string.Empty,
                            LibelleLigne = libelleLigne ?? string.Empty,
                            Piece = piece ?? string.Empty,
                            CodeLigne = q.ColInt(codeLigneIdx),
                            Debit = SqlUtils.ColDecimalSafe(q, debitIdx),
                            Credit = SqlUtils.ColDecimalSafe(q, creditIdx),
                            Origine = origine ?? string.Empty
                        };

                        // Fallback when the category column comes back empty: the uppercased first
                        // letter of the account code is used, so "c123" gives "C".
                        if (string.IsNullOrWhiteSpace(dto.Categorie) && !string.IsNullOrWhiteSpace(dto.CodeCompte))
                            dto.Categorie = dto.CodeCompte.Substring(0, 1).ToUpperInvariant();

                        liste.Add(dto);
                    }
                    catch (Exception ex)
                    {
                        // Any mapping error is logged with its full text and rethrown, which
                        // aborts the whole read.
                        BRIDATOLog.Log(ex.ToString());
                        throw;
                    }
                }
            }

            return liste;
        }

        /// <summary>
        /// Produces one row per due-date record of each entry line. The row is dated by the due
        /// date, carries ECH_CODE as its line code and has its amount signed by account side.
        /// </summary>
        private static string ConstruireSqlEcheances(BalanceAgeeParams p)
        {

            string exprDateEcriture = "DATE(CONCAT(e.ECR_ANNEE,'-',e.ECR_MOIS,'-',le.LE_JOUR))";
            string dateDeb = SqlUtils.DateSql(p.DateDebut);
            string dateFin = SqlUtils.DateSql(p.DateFin);

            // Signs follow the account side: supplier debits and client credits are negated. A
            // client line with a credit and a due amount of 200 gives Debit 0 and Credit -200.
            // Accounts that do not start with C or F get 0 on both sides.
            string debitExpr =
                "CASE " +
                " WHEN LEFT(le.CPT_CODE,1)='F' AND le.LE_DEB_PIV <> 0 THEN -ech.ECH_MONTANT " +
                " WHEN LEFT(le.CPT_CODE,1)='C' AND le.LE_DEB_PIV <> 0 THEN  ech.ECH_MONTANT " +
                " ELSE 0 END";

            string creditExpr =
                "CASE " +
                " WHEN LEFT(le.CPT_CODE,1)='F' AND le.LE_CRE_PIV <> 0 THEN  ech.ECH_MONTANT " +
                " WHEN LEFT(le.CPT_CODE,1)='C' AND le.LE_CRE_PIV <> 0 THEN -ech.ECH_MONTANT " +
                " ELSE 0 END";

            var sb = new StringBuilder();
            sb.AppendLine("SELECT");
            sb.AppendLine("  ech.ECH_DATE AS DateLigne,");
            sb.AppendLine("  IFNULL(c.CPT_REGROUP_EC,'') AS Regroupement,");
            sb.AppendLine("  LEFT(le.CPT_CODE,1) AS Categorie,");
            sb.AppendLine("  le.CPT_CODE AS CodeCompte,");
            sb.AppendLine("  IFNULL(c.CPT_LIB,'') AS LibelleCompte,");
            sb.AppendLine("  IFNULL(e.JNL_CODE,'') AS CodeJournal,");
            sb.AppendLine("  IFNULL(le.LE_LIB,'') AS LibelleLigne,");
            sb.AppendLine("  IFNULL(le.LE_PIECE,'') AS Piece,");
            sb.AppendLine("  ech.ECH_CODE AS CodeLigne,");
            sb.AppendLine("  " + debitExpr + " AS Debit,");
            sb.AppendLine("  " + creditExpr + " AS Credit,");
            sb.AppendLine("  'ECH' AS Origine");
            sb.AppendLine("FROM ECRITURE e");
            sb.AppendLine("INNER JOIN LIGNE_ECRITURE le ON e.ECR_CODE = le.ECR_CODE");
            sb.AppendLine("INNER JOIN COMPTE c ON c.CPT_CODE = le.CPT_CODE");
            sb.AppendLine("INNER JOIN ECHEANCE ech ON ech.LE_CODE = le.LE_CODE");
            sb.AppendLine("WHERE 1=1");
            // The window applies to the entry date, not the due date. The "ech" alias also caps
            // each due date at DateFin.
            sb.AppendLine("  AND " + ConstruireFiltreDatesDelphi(p: p, exprDateEcriture: exprDateEcriture, dateDeb: dateDeb, dateFin: dateFin, tableEcheanceAlias: "ech"));
            sb.AppendLine(ConstruireFiltreBornesLettrageRegroupement(p: p, aliasLigne: "le", aliasCompte: "c", prependAnd: true));
            // This ordering only affects the rows of this query, since the merged list is sorted
            // again in C#.
            sb.AppendLine("ORDER BY LEFT(le.CPT_CODE,1), IFNULL(c.CPT_REGROUP_EC,''), le.CPT_CODE, ech.ECH_DATE, 'ECH', ech.ECH_CODE;");

            return sb.ToString();
        }

        /// <summary>
        /// Produces one row per entry line, with raw debit and credit and nulls turned into 0. When
        /// due dates are managed, only lines without due dates are returned.
        /// </summary>
        private static string ConstruireSqlEcritures(BalanceAgeeParams p)
        {

            // Month and day are padded to two digits, so year 2024, month 3 and day 5 give
            // '2024-03-05'.
            string exprDateEcriture = "DATE(CONCAT(e.ECR_ANNEE,'-',LPAD(e.ECR_MOIS,2,'0'),'-',LPAD(le.LE_JOUR,2,'0')))";
            string dateDeb = SqlUtils.DateSql(p.DateDebut);
            string dateFin = SqlUtils.DateSql(p.DateFin);

            // Choix de date basé sur LE_ANC (fallback sur ECR_ANNEE/ECR_MOIS/LE_JOUR)
            string exprDateAnc =
                "COALESCE(" +
                "  STR_TO_DATE(SUBSTRING(CAST(le.LE_ANC AS CHAR),1,19),'%Y-%m-%d %H:%i:%s')," +
                "  STR_TO_DATE(SUBSTRING(CAST(le.LE_ANC AS CHAR),1,10),'%Y-%m-%d')," +
                "  STR_TO_DATE(SUBSTRING(CAST(le.LE_ANC AS CHAR),1,10),'%d/%m/%Y')" +
                ")";

            // The displayed date is LE_ANC when one of the three formats, tried in order by
            // COALESCE, parses it to a date later than 1900-01-01. Null, zero, empty or all-zero
            // values fall back to the entry date.
            string exprDateCalculee =
                "CASE " +
                "  WHEN le.LE_ANC IS NULL OR le.LE_ANC = 0 " +
                "    OR le.LE_ANC = '0' OR le.LE_ANC = '' " +
                "    OR le.LE_ANC = '0000-00-00' OR le.LE_ANC = '0000-00-00 00:00:00' " +
                "  THEN " + exprDateEcriture + " " +
                "  ELSE CASE " +
                "    WHEN " + exprDateAnc + " IS NULL THEN " + exprDateEcriture + " " +
                "    WHEN DATE(" + exprDateAnc + ") <= DATE('1900-01-01') THEN " + exprDateEcriture + " " +
                "    ELSE DATE(" + exprDateAnc + ") " +
                "  END " +
                "END";

            string debitExpr = "IFNULL(le.LE_DEB_PIV,0)";
            string creditExpr = "IFNULL(le.LE_CRE_PIV,0)";

            var sb = new StringBuilder();
            sb.AppendLine("SELECT");
            sb.AppendLine("  " + exprDateCalculee + " AS DateLigne,");
            sb.AppendLine("  IFNULL(c.CPT_REGROUP_EC,'') AS Regroupement,");
            sb.AppendLine("  LEFT(le.CPT_CODE,1) AS Categorie,");
            sb.AppendLine("  le.CPT_CODE AS CodeCompte,");
            sb.AppendLine("  IFNULL(c.CPT_LIB,'') AS LibelleCompte,");
            sb.AppendLine("  IFNULL(e.JNL_CODE,'') AS CodeJournal,");
            sb.AppendLine("  IFNULL(le.LE_LIB,'') AS LibelleLigne,");
            sb.AppendLine("  IFNULL(le.LE_PIECE,'') AS Piece,");
            sb.AppendLine("  le.LE_CODE AS CodeLigne,");
            sb.AppendLine("  " + debitExpr + " AS Debit,");
            sb.AppendLine("  " + creditExpr + " AS Credit,");
            sb.AppendLine("  'ECR' AS Origine");
            sb.AppendLine("FROM ECRITURE e");
            sb.AppendLine("INNER JOIN LIGNE_ECRITURE le ON e.ECR_CODE = le.ECR_CODE");
            sb.AppendLine("INNER JOIN COMPTE c ON c.CPT_CODE = le.CPT_CODE");
            sb.AppendLine("WHERE 1=1");
            // Filtering uses the entry date, not the LE_ANC date. No due-date alias is passed, so
            // no ECH_DATE cap is added.
            sb.AppendLine("  AND " + ConstruireFiltreDatesDelphi(
                p,
                exprDateEcriture,
                dateDeb,
                dateFin,
                null
            ));
            sb.AppendLine(ConstruireFiltreBornesLettrageRegroupement(p: p, aliasLigne: "le", aliasCompte: "c", prependAnd: true));

            // These lines are already reported through their due dates by the other query, so
            // excluding them here keeps their amounts from being counted twice.
            if (p.GestionEcheance)
            {
                sb.AppendLine("  AND NOT EXISTS (SELECT 1 FROM ECHEANCE ech WHERE ech.LE_CODE = le.LE_CODE)");
            }

            // The date expression is repeated in full because ordering uses the same computed date
            // as the DateLigne column.
            sb.AppendLine("ORDER BY LEFT(le.CPT_CODE,1), IFNULL(c.CPT_REGROUP_EC,''), le.CPT_CODE, " + exprDateCalculee + ", 'ECR', le.LE_CODE;");

            return sb.ToString();
        }
        /// <summary>
        /// Returns a boolean SQL condition. Without TousReglements it is just the inclusive window
        /// on the entry date. With it, each account side gets its own rule. A non-empty alias adds
        /// the due-date cap in both modes.
        /// </summary>
        private static string ConstruireFiltreDatesDelphi(
               BalanceAgeeParams p,
               string exprDateEcriture,
               string dateDeb,
               string dateFin,
               string tableEcheanceAlias)
        {
            if (!p.TousReglements)
            {
                string filtreNormal =
                    "((" + exprDateEcriture + " >= DATE('" + dateDeb + "')) AND (" + exprDateEcriture + " <= DATE('" + dateFin + "')))";

                // Due dates after DateFin are left out even when their entry date lies inside the
                // window.
                if (!string.IsNullOrWhiteSpace(tableEcheanceAlias))
                    filtreNormal += " AND (" + tableEcheanceAlias + ".ECH_DATE <= DATE('" + dateFin + "'))";

                return filtreNormal;
            }

            // ✅ Mode Delphi TousReglements=True
            // -> (CompteAux LIKE 'C%') AND (
            //     ((LE_DEB_PIV <> 0) AND date dans [DateDeb..FinMois]) OR
            //     ((LE_CRE_PIV <> 0) AND (Date >= DateDeb))
            // )
            string pourCLigne =
                "((LEFT(le.CPT_CODE,1) = 'C') AND (" +
                  "((le.LE_DEB_PIV <> 0) AND ((" + exprDateEcriture + " >= DATE('" + dateDeb + "')) AND (" + exprDateEcriture + " <= DATE('" + dateFin + "')))) OR " +
                  "((le.LE_CRE_PIV <> 0) AND (" + exprDateEcriture + " >= DATE('" + dateDeb + "')))" +
                  "))";

            // ✅ Mode Delphi TousReglements=True (Fournisseurs)
            // -> (CompteAux LIKE 'F%') AND (
            //     ((LE_CRE_PIV <> 0) AND date dans [DateDeb..FinMois]) OR
            //     ((LE_DEB_PIV <> 0) AND (Date >= DateDeb))
            // )
            string pourFLigne =
                "((LEFT(le.CPT_CODE,1) = 'F') AND (" +
                  "((le.LE_CRE_PIV <> 0) AND ((" + exprDateEcriture + " >= DATE('" + dateDeb + "')) AND (" + exprDateEcriture + " <= DATE('" + dateFin + "')))) OR " +
                  "((le.LE_DEB_PIV <> 0) AND (" + exprDateEcriture + " >= DATE('" + dateDeb + "')))" +
                  "))";

            // In this mode accounts starting with neither C nor F are excluded. A client credit
            // dated after DateFin still passes when it falls on or after DateDebut.
            string filtreTous = "(" + pourCLigne + " OR " + pourFLigne + ")";

            // Optionnel : limiter l'échéance à FinMois (standard Delphi)
            if (!string.IsNullOrWhiteSpace(tableEcheanceAlias))
                filtreTous += " AND (" + tableEcheanceAlias + ".ECH_DATE <= DATE('" + dateFin + "'))";

            return filtreTous;
        }

        /// <summary>
        /// Returns an empty string when neither account range is complete. Regroupement bounds are
        /// then ignored as well, because of the early return.
        /// </summary>
        private static string ConstruireFiltreBornesLettrageRegroupement(
            BalanceAgeeParams p,
            string aliasLigne,
            string aliasCompte,
            bool prependAnd)
        {
            // The flag only changes the indentation, and both branches start with AND.
            string indentAnd = prependAnd ? "  AND " : "    AND ";

            // A range counts only when both of its bounds are filled. A single bound alone leaves
            // that range out.
            bool avecClients =
                !string.IsNullOrWhiteSpace(p.CompteDebutClients) &&
                !string.IsNullOrWhiteSpace(p.CompteFinClients);

            bool avecFournisseurs =
                !string.IsNullOrWhiteSpace(p.CompteDebutFournisseurs) &&
                !string.IsNullOrWhiteSpace(p.CompteFinFournisseurs);

            if (!avecClients && !avecFournisseurs)
                return string.Empty;

            // With InclureLettrageNP1 and alias "le" this gives "(le.LE_LET = '' OR (le.LE_LETP1 =
            // 1))". Otherwise only unlettered lines pass.
            string lettrageOk = "(" + aliasLigne + ".LE_LET = ''" +
                                (p.InclureLettrageNP1
                                    ? " OR (" + aliasLigne + ".LE_LETP1 = 1)"
                                    : "") +
                                ")";

            var sb = new StringBuilder();
            sb.AppendLine(indentAnd + "(");

            bool first = true;

            if (avecClients)
            {
                // Bounds pass through EchappeSql before being quoted. They are compared as
                // strings, inclusive at both ends.
                string cptBegC = SqlUtils.EchappeSql(p.CompteDebutClients);
                string cptEndC = SqlUtils.EchappeSql(p.CompteFinClients);

                // The first flag makes only the second range condition start with OR, so the two
                // ranges are alternatives inside one parenthesised group.
                sb.AppendLine("        " + (first ? "" : "OR ") +
                              "(" + lettrageOk + " AND (" + aliasLigne + ".CPT_CODE >= " +
                              "'" + cptBegC + "') AND (" + aliasLigne + ".CPT_CODE <= " +
                              "'" + cptEndC + "'))");
                first = false;
            }

            if (avecFournisseurs)
            {
                string cptBegF = SqlUtils.EchappeSql(p.CompteDebutFournisseurs);
                string cptEndF = SqlUtils.EchappeSql(p.CompteFinFournisseurs);

                sb.AppendLine("        " + (first ? "" : "OR ") +
                              "(" + lettrageOk + " AND (" + aliasLigne + ".CPT_CODE >= " +
                              "'" + cptBegF + "') AND (" + aliasLigne + ".CPT_CODE <= " +
                              "'" + cptEndF + "'))");
            }

            sb.AppendLine("      )");

            // The grouping range is added only in Regroupement mode with both bounds filled. It is
            // tested on the account alias, not the line alias.
            if (p.ChoixEdition == BRIDATOEnumEditionBalanceAgee.BalanceAgeeChoixEdition.Regroupement &&
                !string.IsNullOrWhiteSpace(p.RegroupementDebut) &&
                !string.IsNullOrWhiteSpace(p.RegroupementFin))
            {
                string regBeg = SqlUtils.EchappeSql(p.RegroupementDebut);
                string regEnd = SqlUtils.EchappeSql(p.RegroupementFin);

                sb.AppendLine("  AND ((" + aliasCompte + ".CPT_REGROUP_EC >= " +
                              "'" + regBeg + "') AND (" + aliasCompte + ".CPT_REGROUP_EC <= " +
                              "'" + regEnd + "'))");
            }

            return sb.ToString();
        }
    }
}
