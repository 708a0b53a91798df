/*
 * Builds a due-date schedule of unlettered entry lines from two SQL queries: one row per ECHEANCE
 * attached to a line, plus lines that have no ECHEANCE and a non-zero net amount. Each query's
 * rows are read into EcheancierMouvementDto objects, and their break keys are filled from
 * EcheancierParams. The two lists are joined, given read-order numbers, and sorted in memory by
 * ComparerMouvement. GestionRegroupement and TriTiers shape the SQL filters, the break keys and
 * the sort keys, so all three places must stay consistent.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.Echeancier
{
    internal sealed class DepotEcheancierSql
    {
        /// <summary>
        /// Runs the dated query, then the undated one, on separate connections, and returns an
        /// already completed task. The work runs synchronously on the caller's thread.
        /// </summary>
        public Task<List<EcheancierMouvementDto>> LireMouvementsAsync(
            ContexteEditionICompte contexte,
            EcheancierParams p,
            CancellationToken ct)
        {
            if (contexte == null || contexte.ConnexionDossier == null)
                throw new ArgumentException("Contexte/ConnexionDossier manquants.");

            if (p == null)
                throw new ArgumentNullException(nameof(p));

            // The 2048 only presizes the list and does not cap how many rows are kept.
            var resultat = new List<EcheancierMouvementDto>(2048);

            // Dated rows are appended first, so on a full tie in ComparerMouvement they stay ahead
            // of undated rows.
            resultat.AddRange(ExecuterRequete(
                contexte,
                ConstruireSqlEcheances(p),
                p,
                ct));

            resultat.AddRange(ExecuterRequete(
                contexte,
                ConstruireSqlSansEcheance(p),
                p,
                ct));

            // Renumbers across both lists, replacing the per-query numbers from ExecuterRequete.
            // With 3 dated and 2 undated rows, the undated ones become 4 and 5.
            for (var i = 0; i < resultat.Count; i++)
                resultat[i].NumeroOrdre = i + 1;

            // List.Sort is not stable, so NumeroOrdre is the final key in ComparerMouvement and
            // keeps read order for otherwise equal rows.
            resultat.Sort((a, b) => ComparerMouvement(a, b, p));

            return Task.FromResult(resultat);
        }

        private static List<EcheancierMouvementDto> ExecuterRequete(
            ContexteEditionICompte contexte,
            string sqlText,
            EcheancierParams p,
            CancellationToken ct)
        {
            var liste = new List<EcheancierMouvementDto>();

            // Each call opens its own ACDSQL on the dossier connection and disposes it when the
            // rows have been read.
            using (var cnx = new ACDSQL(contexte.ConnexionDossier))
            {
                cnx.Exec(sqlText);

                while (cnx.Suivant())
                {
                    // On cancellation the loop stops without throwing, and the rows read so far
                    // are still returned.
                    if (ct.IsCancellationRequested)
                        break;

                    // Column indexes follow the SELECT alias order shared by both SQL builders:
                    // CodeLigne 0 through Montant 8. Null text columns become empty strings.
                    var m = new EcheancierMouvementDto
                    {
                        CodeLigne = cnx.Col(0) ?? string.Empty,

                        Regroupement = cnx.Col(1) ?? string.Empty,
                        DateEcheance = SqlUtils.ColDate(cnx, 2),
                        DateEcriture = SqlUtils.ColDate(cnx, 3),
                        CodeCompte = cnx.Col(4) ?? string.Empty,
                        LibelleCompte = cnx.Col(5) ?? string.Empty,
                        LibelleLigne = cnx.Col(6) ?? string.Empty,
                        Piece = cnx.Col(7) ?? string.Empty,
                        Montant = SqlUtils.ColDecimalSafe(cnx, 8)
                    };

                    RenseignerRuptures(m, p);

                    // Position within this query only; the caller overwrites it with a number
                    // across both queries.
                    m.NumeroOrdre = liste.Count + 1;

                    liste.Add(m);
                }
            }

            return liste;
        }

        private static void RenseignerRuptures(
            EcheancierMouvementDto m,
            EcheancierParams p)
        {
            // When grouping is off the stored Regroupement is cleared. Otherwise it is trimmed, so
            // ComparerMouvement compares trimmed values.
            var regroupement = p.GestionRegroupement
                ? (m.Regroupement ?? string.Empty).Trim()
                : string.Empty;

            // Break keys are yyyy-MM-dd strings, so ordinal comparison of the keys matches date
            // order.
            var dateEcheance = FormaterDateTri(m.DateEcheance);
            var dateEcriture = FormaterDateTri(m.DateEcriture);

            m.Regroupement = regroupement;

            // Only the break keys change with TriTiers: by account first, or by due date first.
            // ComparerMouvement also reads TriTiers so that rows follow the same key order.
            if (p.TriTiers)
            {
                m.Rupture1 = m.CodeCompte ?? string.Empty;
                m.Rupture2 = dateEcheance;
                m.Rupture3 = dateEcriture;
            }
            else
            {
                m.Rupture1 = dateEcheance;
                m.Rupture2 = m.CodeCompte ?? string.Empty;
                m.Rupture3 = dateEcriture;
            }
        }

        private static int ComparerMouvement(
            EcheancierMouvementDto a,
            EcheancierMouvementDto b,
            EcheancierParams p)
        {
            // Null entries sort after every non-null entry.
            if (ReferenceEquals(a, b))
                return 0;

            if (a == null)
                return 1;

            if (b == null)
                return -1;

            int r;

            // With grouping on, the order is grouping, account, due date, entry date, then read
            // order. Without it, the order is account, due date, read order, and the entry date is
            // not compared. When TriTiers is off, the due date is compared before the account.
            if (p.GestionRegroupement)
            {
                // Case is ignored, so groupings that differ only in letter case compare equal here
                // and fall through to the next key.
                r = string.Compare(
                    a.Regroupement,
                    b.Regroupement,
                    StringComparison.OrdinalIgnoreCase);

                if (r != 0)
                    return r;

                if (!p.TriTiers)
                {
                    // When TriTiers is off, the due date takes priority over the account. The
                    // later due-date compare then always returns zero.
                    r = DateTime.Compare(a.DateEcheance, b.DateEcheance);
                    if (r != 0)
                        return r;
                }

                r = string.Compare(
                    a.CodeCompte,
                    b.CodeCompte,
                    StringComparison.OrdinalIgnoreCase);

                if (r != 0)
                    return r;

                r = DateTime.Compare(a.DateEcheance, b.DateEcheance);
                if (r != 0)
                    return r;

                // The entry date is only a tie-break in grouping mode. Without grouping it goes
                // straight to NumeroOrdre.
                r = DateTime.Compare(a.DateEcriture, b.DateEcriture);
                if (r != 0)
                    return r;

                return a.NumeroOrdre.CompareTo(b.NumeroOrdre);
            }

            if (!p.TriTiers)
            {
                r = DateTime.Compare(a.DateEcheance, b.DateEcheance);
                if (r != 0)
                    return r;
            }

            r = string.Compare(
                a.CodeCompte,
                b.CodeCompte,
                StringComparison.OrdinalIgnoreCase);

            if (r != 0)
                return r;

            r = DateTime.Compare(a.DateEcheance, b.DateEcheance);
            if (r != 0)
                return r;

            return a.NumeroOrdre.CompareTo(b.NumeroOrdre);
        }

        private static string ConstruireSqlEcheances(EcheancierParams p)
        {
            // Bounds are inserted as text inside DATE('...'), so SqlUtils.DateSql must produce a
            // format the server's DATE() accepts.
            var debut = SqlUtils.DateSql(p.DateDebut);
            var fin = SqlUtils.DateSql(p.DateFin);

            var s = new System.Text.StringBuilder();

            s.AppendLine("SELECT");
            s.AppendLine("  CAST(ech.ECH_CODE AS CHAR) AS CodeLigne,");
            s.AppendLine("  IFNULL(c.CPT_REGROUP_EC,'') AS Regroupement,");
            s.AppendLine("  ech.ECH_DATE AS DateEcheance,");
            // Rebuilds the entry date from year, zero-padded month and day. Year 2023, month 3,
            // day 7 gives '2023-03-07'.
            s.AppendLine("  DATE(CONCAT(e.ECR_ANNEE,'-',LPAD(e.ECR_MOIS,2,'0'),'-',LPAD(le.LE_JOUR,2,'0'))) AS DateEcriture,");
            s.AppendLine("  le.CPT_CODE AS CodeCompte,");
            s.AppendLine("  IFNULL(c.CPT_LIB,'') AS LibelleCompte,");
            s.AppendLine("  IFNULL(le.LE_LIB,'') AS LibelleLigne,");
            s.AppendLine("  IFNULL(le.LE_PIECE,'') AS Piece,");
            s.AppendLine("  IFNULL(ech.ECH_MONTANT,0) AS Montant");
            s.AppendLine("FROM ECRITURE e");
            s.AppendLine("INNER JOIN LIGNE_ECRITURE le ON e.ECR_CODE = le.ECR_CODE");
            s.AppendLine("INNER JOIN COMPTE c ON c.CPT_CODE = le.CPT_CODE");
            // The inner join yields one row per ECHEANCE. A line split into three due dates gives
            // three rows, and lines without any ECHEANCE are left to ConstruireSqlSansEcheance.
            s.AppendLine("INNER JOIN ECHEANCE ech ON ech.LE_CODE = le.LE_CODE");
            // Only lines whose LE_LET is null or empty are kept.
            s.AppendLine("WHERE IFNULL(le.LE_LET,'') = ''");
            // Account bounds are inclusive string comparisons, so '411' to '411Z' also takes in
            // '4119'. Values pass through SqlUtils.EchappeSql before quoting.
            s.AppendLine("  AND le.CPT_CODE >= '" + SqlUtils.EchappeSql(p.CompteDebut) + "'");
            s.AppendLine("  AND le.CPT_CODE <= '" + SqlUtils.EchappeSql(p.CompteFin) + "'");
            s.AppendLine("  AND ech.ECH_DATE >= DATE('" + debut + "')");
            s.AppendLine("  AND ech.ECH_DATE <= DATE('" + fin + "')");

            // The grouping range uses the untrimmed column, while sorting uses the trimmed value.
            if (p.GestionRegroupement)
            {
                s.AppendLine("  AND IFNULL(c.CPT_REGROUP_EC,'') >= '" + SqlUtils.EchappeSql(p.RegroupementDebut) + "'");
                s.AppendLine("  AND IFNULL(c.CPT_REGROUP_EC,'') <= '" + SqlUtils.EchappeSql(p.RegroupementFin) + "'");
            }

            // This order sets the read order that becomes NumeroOrdre, the last tie-break in
            // ComparerMouvement.
            s.AppendLine("ORDER BY");
            s.AppendLine("  ech.ECH_DATE,");
            s.AppendLine("  le.CPT_CODE,");
            s.AppendLine("  DATE(CONCAT(e.ECR_ANNEE,'-',LPAD(e.ECR_MOIS,2,'0'),'-',LPAD(le.LE_JOUR,2,'0'))),");
            s.AppendLine("  le.LE_CODE,");
            s.AppendLine("  ech.ECH_CODE");

            return s.ToString();
        }

        private static string ConstruireSqlSansEcheance(EcheancierParams p)
        {
            var debut = SqlUtils.DateSql(p.DateDebut);
            var fin = SqlUtils.DateSql(p.DateFin);

            /*
             * Pour les lignes non lettrées et sans ECHEANCE :
             *
             * Client :
             *   encaissement non rapproché = débit - crédit
             *
             * Fournisseur :
             *   règlement non rapproché = crédit - débit
             */
            var sommeNonRapprochee = p.TypeComptes == EditionComptesType.Client
                ? "(IFNULL(le.LE_DEB_PIV,0) - IFNULL(le.LE_CRE_PIV,0))"
                : "(IFNULL(le.LE_CRE_PIV,0) - IFNULL(le.LE_DEB_PIV,0))";

            // Any TypeComptes other than Client uses the credit-minus-debit form.
            var s = new System.Text.StringBuilder();

            s.AppendLine("SELECT");
            s.AppendLine("  CAST(le.LE_CODE AS CHAR) AS CodeLigne,");
            s.AppendLine("  IFNULL(c.CPT_REGROUP_EC,'') AS Regroupement,");
            // With no ECHEANCE, the entry date stands in as the due date, so the date range and
            // due-date sorting both apply to it.
            s.AppendLine("  DATE(CONCAT(e.ECR_ANNEE,'-',LPAD(e.ECR_MOIS,2,'0'),'-',LPAD(le.LE_JOUR,2,'0'))) AS DateEcheance,");
            s.AppendLine("  DATE(CONCAT(e.ECR_ANNEE,'-',LPAD(e.ECR_MOIS,2,'0'),'-',LPAD(le.LE_JOUR,2,'0'))) AS DateEcriture,");
            s.AppendLine("  le.CPT_CODE AS CodeCompte,");
            s.AppendLine("  IFNULL(c.CPT_LIB,'') AS LibelleCompte,");
            s.AppendLine("  IFNULL(le.LE_LIB,'') AS LibelleLigne,");
            s.AppendLine("  IFNULL(le.LE_PIECE,'') AS Piece,");
            s.AppendLine("  " + sommeNonRapprochee + " AS Montant");
            // The JOURNAL join keeps only entries whose JNL_CODE matches a journal row.
            s.AppendLine("FROM JOURNAL j");
            s.AppendLine("INNER JOIN ECRITURE e ON e.JNL_CODE = j.JNL_CODE");
            s.AppendLine("INNER JOIN LIGNE_ECRITURE le ON le.ECR_CODE = e.ECR_CODE");
            s.AppendLine("INNER JOIN COMPTE c ON c.CPT_CODE = le.CPT_CODE");
            s.AppendLine("WHERE IFNULL(le.LE_LET,'') = ''");
            s.AppendLine("  AND le.CPT_CODE >= '" + SqlUtils.EchappeSql(p.CompteDebut) + "'");
            s.AppendLine("  AND le.CPT_CODE <= '" + SqlUtils.EchappeSql(p.CompteFin) + "'");
            s.AppendLine("  AND DATE(CONCAT(e.ECR_ANNEE,'-',LPAD(e.ECR_MOIS,2,'0'),'-',LPAD(le.LE_JOUR,2,'0'))) >= DATE('" + debut + "')");
            s.AppendLine("  AND DATE(CONCAT(e.ECR_ANNEE,'-',LPAD(e.ECR_MOIS,2,'0'),'-',LPAD(le.LE_JOUR,2,'0'))) <= DATE('" + fin + "')");
            // Excludes every line that the first query already returns, so the two result sets do
            // not overlap on a line.
            s.AppendLine("  AND NOT EXISTS (SELECT 1 FROM ECHEANCE ech WHERE ech.LE_CODE = le.LE_CODE)");
            // Lines whose net is zero are dropped. Debit 100 and credit 100 gives 0 and no row.
            s.AppendLine("  AND " + sommeNonRapprochee + " <> 0");

            if (p.GestionRegroupement)
            {
                s.AppendLine("  AND IFNULL(c.CPT_REGROUP_EC,'') >= '" + SqlUtils.EchappeSql(p.RegroupementDebut) + "'");
                s.AppendLine("  AND IFNULL(c.CPT_REGROUP_EC,'') <= '" + SqlUtils.EchappeSql(p.RegroupementFin) + "'");
            }

            // There is no ORDER BY, so the read order of undated rows, and their NumeroOrdre
            // tie-break, follows whatever order the server returns.
            return s.ToString();
        }

        private static string FormaterDateTri(DateTime date)
        {
            // DateTime.MinValue gives an empty key, which sorts ahead of every formatted date
            // under ordinal comparison.
            return date == DateTime.MinValue
                ? string.Empty
                : date.ToString("yyyy-MM-dd");
        }
    }
}
