/*
 * Reads general-ledger data for printing from the dossier database behind
 * contexte.ConnexionDossier and turns result rows into DTOs. Each public method opens its own
 * ACDSQL, builds one SQL text with a StringBuilder, runs it, then walks rows with Suivant and Col.
 * It stops early and returns a partial list when the token is cancelled. Every result is wrapped
 * with Task.FromResult, so all the work runs synchronously before the caller gets the task.
 * Current entries come from ecriture and ligne_ecriture, and archived entries from histo_ecriture
 * and histo_ligne_ecriture when both tables exist; a start-of-year date can split a range between
 * them. Blank account categories are treated as 'G' for filtering, ordering and output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.GrandLivre
{
	/// <summary>
	/// Holds no fields, so nothing is shared between calls; each method opens and disposes its own
	/// connection inside a using block.
	/// </summary>
	internal sealed class DepotGrandLivreSql
	{
		/// <summary>
		/// Lists the distinct accounts that have at least one entry line dated within
		/// dateDebut..dateFin and coded within cptDeb..cptFin. It takes label and normalised
		/// category from compte, and uses the first character of the code as the account class.
		/// </summary>
		public Task<List<CompteCandidat>> LireComptesCandidatsAsync(
			ContexteEditionICompte contexte,
			EditionComptesType typeGrandLivre,
			string cptDeb,
			string cptFin,
			DateTime dateDebut,
			DateTime dateFin,
			CancellationToken ct)
		{
			using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
			{
				SqlUtils.ColonneExiste(sql, "ligne_ecriture", "LE_CPT_TRF");
				SqlUtils.ColonneExiste(sql, "histo_ligne_ecriture", "HLE_CPT_TRF");

				const string exprCompteLive = "le.CPT_CODE";
				const string exprCompteHisto = "hle.CPT_CODE";
				const string exprDateLive = "DATE(CONCAT(e.ECR_ANNEE,'-',e.ECR_MOIS,'-',le.LE_JOUR))";
				const string exprDateHisto = "DATE(CONCAT(he.HE_ANNEE,'-',he.HE_MOIS,'-',hle.HLE_JOUR))";

				// The archive branch is added only when both archive tables are present; if either
				// is missing, only current entries are scanned.
				bool includeHisto =
					SqlUtils.TableExiste(sql, "histo_ecriture") &&
					SqlUtils.TableExiste(sql, "histo_ligne_ecriture");

				// The same normalised category text is reused in the SELECT, the type filter and
				// the ORDER BY, so all three agree on what a blank category means.
				string exprCateg = ExprCategNorm("c");

				StringBuilder sb = new StringBuilder();
				sb.AppendLine("SELECT");
				sb.AppendLine("  t.CPT_CODE_NORM,");
				sb.AppendLine("  c.CPT_LIB,");
				sb.AppendLine("  " + exprCateg + " AS CPT_CATEG,");
				sb.AppendLine("  LEFT(t.CPT_CODE_NORM, 1) AS CPT_CLASSE");
				sb.AppendLine("FROM (");
				// DISTINCT inside each branch plus UNION (not UNION ALL) between them means an
				// account with lines in both current and archived entries yields a single row.
				sb.AppendLine("  SELECT DISTINCT " + exprCompteLive + " AS CPT_CODE_NORM");
				sb.AppendLine("  FROM ligne_ecriture le");
				sb.AppendLine("  JOIN ecriture e ON e.ECR_CODE = le.ECR_CODE");
				// The entry date is rebuilt from year, month and day columns with CONCAT and DATE,
				// and both bounds are inclusive.
				sb.AppendLine("  WHERE " + exprDateLive + " >= DATE('" + SqlUtils.DateSql(dateDebut) + "')");
				sb.AppendLine("    AND " + exprDateLive + " <= DATE('" + SqlUtils.DateSql(dateFin) + "')");
				// Account bounds are compared as strings. With cptDeb "4" and cptFin "5", code
				// "401" passes ("401" >= "4" and "401" <= "5"), but "5000" fails because "5000" >
				// "5".
				sb.AppendLine("    AND " + exprCompteLive + " >= '" + SqlUtils.EchappeSql(cptDeb) + "'");
				sb.AppendLine("    AND " + exprCompteLive + " <= '" + SqlUtils.EchappeSql(cptFin) + "'");

				if (includeHisto)
				{
					sb.AppendLine("  UNION");
					sb.AppendLine("  SELECT DISTINCT " + exprCompteHisto + " AS CPT_CODE_NORM");
					sb.AppendLine("  FROM histo_ligne_ecriture hle");
					sb.AppendLine("  JOIN histo_ecriture he ON he.HE_CODE = hle.HE_CODE");
					sb.AppendLine("  WHERE " + exprDateHisto + " >= DATE('" + SqlUtils.DateSql(dateDebut) + "')");
					sb.AppendLine("    AND " + exprDateHisto + " <= DATE('" + SqlUtils.DateSql(dateFin) + "')");
					sb.AppendLine("    AND " + exprCompteHisto + " >= '" + SqlUtils.EchappeSql(cptDeb) + "'");
					sb.AppendLine("    AND " + exprCompteHisto + " <= '" + SqlUtils.EchappeSql(cptFin) + "'");
				}

				sb.AppendLine(") t");
				sb.AppendLine("JOIN compte c ON c.CPT_CODE = t.CPT_CODE_NORM");
				// Accounts whose code starts with '0' are dropped after the union, whichever
				// branch they came from.
				sb.AppendLine("WHERE t.CPT_CODE_NORM NOT LIKE '0%'");

				// The type filter starts with AND, so it must come after the WHERE clause above;
				// ledger types other than Client, Fournisseur and General add nothing.
				AjouterFiltreType(sb, typeGrandLivre, exprCateg);

				// Rows are sorted by normalised category, then code, so 'C' accounts come before
				// 'F', and 'F' before 'G'.
				sb.AppendLine("ORDER BY " + exprCateg + ", t.CPT_CODE_NORM;");

				sql.Exec(sb.ToString());

				List<CompteCandidat> liste = new List<CompteCandidat>();

				while (sql.Suivant())
				{
					// Cancellation ends the loop without throwing; the rows read so far are
					// returned.
					if (ct.IsCancellationRequested)
						break;

					// Columns follow the SELECT order: normalised code, label, category, class. A
					// NULL column becomes "".
					liste.Add(new CompteCandidat(
						sql.Col(0) ?? "",
						sql.Col(1) ?? "",
						sql.Col(2) ?? "",
						sql.Col(3) ?? ""));
				}

				return Task.FromResult(liste);
			}
		}

		/// <summary>
		/// Reads accounts straight from compte within a code range and type, whether or not they
		/// have any entries. Unlike the other readers, it applies no date filter and no exclusion
		/// of codes starting with '0'.
		/// </summary>
		public Task<List<CompteDto>> LireComptesAsync(
			ContexteEditionICompte contexte,
			EditionComptesType typeGrandLivre,
			string cptDeb,
			string cptFin,
			CancellationToken ct)
		{
			if (contexte == null) throw new ArgumentNullException("contexte");
			if (contexte.ConnexionDossier == null) throw new ArgumentException("ConnexionDossier manquante.");

			// Blank bounds are replaced so the range comparison still has two endpoints: "0" as
			// the lower one and a run of 'z' characters as the upper one.
			if (string.IsNullOrWhiteSpace(cptDeb)) cptDeb = "0";
			if (string.IsNullOrWhiteSpace(cptFin)) cptFin = "zzzzzzzzzzzzz";

			List<CompteDto> resultat = new List<CompteDto>();

			using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
			{
				// Same text that ExprCategNorm("c") produces: TRIM and NULLIF turn blank or
				// whitespace-only categories into NULL, and COALESCE maps NULL to 'G'.
				string exprCateg = "COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G')";

				StringBuilder sb = new StringBuilder();
				sb.AppendLine("SELECT c.CPT_CODE, c.CPT_LIB, " + exprCateg + " AS CPT_CATEG");
				sb.AppendLine("FROM compte c");
				sb.AppendLine("WHERE");
				sb.AppendLine("  c.CPT_CODE >= '" + SqlUtils.EchappeSql(cptDeb) + "'");
				sb.AppendLine("  AND c.CPT_CODE <= '" + SqlUtils.EchappeSql(cptFin) + "'");

				AjouterFiltreType(sb, typeGrandLivre, exprCateg);

				sb.AppendLine("ORDER BY " + exprCateg + ", c.CPT_CODE;");

				sql.Exec(sb.ToString());

				while (sql.Suivant())
				{
					if (ct.IsCancellationRequested) break;

					// Only code and label are copied into the DTO; the category column serves only
					// the type filter and the ordering.
					resultat.Add(new CompteDto
					{
						CodeCompte = sql.Col(0) ?? "",
						LibelleCompte = sql.Col(1) ?? ""
					});
				}
			}

			return Task.FromResult(resultat);
		}

		/// <summary>
		/// Returns the detailed entry lines of the ledger, merging current and archived entries.
		/// The result is sorted by category, account, date, journal, entry and line. When
		/// debutExerciceRef is set, dates before it are read from the archive and dates on or after
		/// it from current entries.
		/// </summary>
		public Task<List<LigneEcritureDto>> LireLignesAsync(
			ContexteEditionICompte contexte,
			EditionComptesType typeGrandLivre,
			string cptDeb,
			string cptFin,
			DateTime dateDebut,
			DateTime dateFin,
			DateTime debutExerciceRef,
			BRIDATOEnumEditionModeLettrage filtreLettrage,
			CancellationToken ct)
		{
			// Local counterpart of AjouterFiltreType with the alias c and the normalisation
			// written out. It emits indented AND clauses meant to follow a WHERE inside one union
			// branch, and adds nothing for other types.
			void AjouterFiltreTypeAvecCategNorm(StringBuilder sbLocal, EditionComptesType typeCompte)
			{
				// Normalisation: categ vide -> 'G'
				// Comptes généraux: categ normalisée = 'G'
				if (typeCompte == EditionComptesType.General)
				{
					sbLocal.AppendLine("    AND COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') <> 'C'");
					sbLocal.AppendLine("    AND COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') <> 'F'");
					return;
				}

				// Clients: categ normalisée = 'C'
				if (typeCompte == EditionComptesType.Client)
				{
					sbLocal.AppendLine("    AND COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') = 'C'");
					return;
				}

				// Fournisseurs: categ normalisée = 'F'
				if (typeCompte == EditionComptesType.Fournisseur)
				{
					sbLocal.AppendLine("    AND COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') = 'F'");
					return;
				}
			}

			using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
			{
				// When LE_LIB is absent, the line label is read from le.TMP_LE_LIB instead; the
				// archive branch does the same with HLE_LIB.
				bool hasLibLive = SqlUtils.ColonneExiste(sql, "ligne_ecriture", "LE_LIB");
				bool hasLibHisto = SqlUtils.ColonneExiste(sql, "histo_ligne_ecriture", "HLE_LIB");

				// The debit and credit expressions come from SqlUtils for the given alias, table
				// and listed candidate columns, and are pasted as-is into the SELECT as DEBIT and
				// CREDIT.
				string exprDebitLive = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture",
					"LE_DEB_PIV", "LE_DEB_ORG", "LE_DEB_EUR");
				string exprCreditLive = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture",
					"LE_CRE_PIV", "LE_CRE_ORG", "LE_CRE_EUR");

				string exprDebitHisto = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture",
					"HLE_DEB_PIV", "HLE_DEB_ORG", "HLE_DEB_EUR");
				string exprCreditHisto = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture",
					"HLE_CRE_PIV", "HLE_CRE_ORG", "HLE_CRE_EUR");

				const string exprCompteLive = "le.CPT_CODE";
				const string exprCompteHisto = "hle.CPT_CODE";
				const string exprDateLive = "DATE(CONCAT(e.ECR_ANNEE,'-',e.ECR_MOIS,'-',le.LE_JOUR))";
				const string exprDateHisto = "DATE(CONCAT(he.HE_ANNEE,'-',he.HE_MOIS,'-',hle.HLE_JOUR))";

				// The archive is used only if both archive tables exist; this flag caps
				// includeHistoSplit below.
				bool includeHisto = SqlUtils.TableExiste(sql, "histo_ecriture") && SqlUtils.TableExiste(sql, "histo_ligne_ecriture");
				bool includeLive = true;
				bool includeHistoSplit = includeHisto;
				DateTime liveDateDebut = dateDebut;
				DateTime liveDateFin = dateFin;
				DateTime histoDateDebut = dateDebut;
				DateTime histoDateFin = dateFin;
				// DateTime.MinValue means no split: both branches read the full dateDebut..dateFin
				// range. Otherwise, with year start 2024-01-01 and range 2023-07-01..2024-03-31,
				// the archive reads 2023-07-01..2023-12-31 and the current entries read
				// 2024-01-01..2024-03-31.
				if (debutExerciceRef != DateTime.MinValue)
				{
					// The archive takes part only if the range starts before the year start; the
					// current branch only if the range ends on or after it.
					includeHistoSplit = includeHisto && dateDebut.Date < debutExerciceRef.Date;
					includeLive = dateFin.Date >= debutExerciceRef.Date;
					if (includeHistoSplit)
					{
						// The archive range is capped at the day before the year start. A range
						// 2023-07-01..2023-09-30 keeps 2023-09-30, since it is already earlier
						// than 2023-12-31.
						DateTime dernierJourHisto = debutExerciceRef.Date.AddDays(-1);
						histoDateFin = dateFin.Date <= dernierJourHisto ? dateFin.Date : dernierJourHisto;
					}
					if (includeLive)
						liveDateDebut = dateDebut.Date >= debutExerciceRef.Date ? dateDebut.Date : debutExerciceRef.Date;
				}
				// With no branch to run, for example when the range ends before the year start and
				// the archive tables are missing, an empty list is returned before any query is
				// sent.
				if (!includeLive && !includeHistoSplit)
					return Task.FromResult(new List<LigneEcritureDto>());
				bool includeHistoLignes = includeHistoSplit;

				string filtreLettrageLive = "";
				string filtreLettrageHisto = "";
				// Only NonLettreSeulement adds a filter, keeping lines whose lettering column
				// equals the empty string; every other mode reads lettered and unlettered lines
				// alike.
				if (filtreLettrage == BRIDATOEnumEditionModeLettrage.NonLettreSeulement)
				{
					filtreLettrageLive = " AND (le.LE_LET = '')";
					filtreLettrageHisto = " AND (hle.HLE_LET = '')";
				}

				StringBuilder sb = new StringBuilder();
				// The union is wrapped in an outer SELECT so the final ORDER BY can sort on the
				// column aliases shared by both branches.
				sb.AppendLine("SELECT * FROM (");
				// Records whether the current branch was written, so UNION ALL is emitted only
				// when there is a preceding branch to join.
				bool first = false;
				if (includeLive)
				{
				sb.AppendLine("  SELECT");
				sb.AppendLine("    " + exprCompteLive + " AS CPT_CODE_NORM,");
				sb.AppendLine("    c.CPT_LIB AS CPT_LIB,");
				sb.AppendLine("    COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') AS CPT_CATEG,");
				sb.AppendLine("    LEFT(" + exprCompteLive + ", 1) AS CPT_CLASSE,");
				sb.AppendLine("    e.ECR_ANNEE AS ANNEE,");
				sb.AppendLine("    e.ECR_MOIS AS MOIS,");
				sb.AppendLine("    le.LE_JOUR AS JOUR,");
				sb.AppendLine("    e.JNL_CODE AS JNL_CODE,");
				sb.AppendLine("    le.LE_PIECE AS PIECE,");
				// Both branches must list the same columns in the same order, because the reading
				// loop uses column positions 0 to 17.
				sb.AppendLine("    " + (hasLibLive ? "le.LE_LIB" : "le.TMP_LE_LIB") + " AS LIB_LIGNE,");
				sb.AppendLine("    " + exprDebitLive + " AS DEBIT,");
				sb.AppendLine("    " + exprCreditLive + " AS CREDIT,");
				sb.AppendLine("    le.LE_LET AS LETTRAGE,");
				sb.AppendLine("    le.LE_LET_PARTIEL AS LETTRAGE_PARTIEL,");
				sb.AppendLine("    le.LE_LETP1 AS LETP1,");
				sb.AppendLine("    le.LE_ORDRE AS ORDRE,");
				sb.AppendLine("    le.LE_CODE AS CODE_LIGNE,");
				sb.AppendLine("    e.ECR_CODE AS CODE_ECRITURE ");
				sb.AppendLine("  FROM ligne_ecriture le");
				sb.AppendLine("  JOIN ecriture e ON e.ECR_CODE = le.ECR_CODE");
				sb.AppendLine("  JOIN compte c ON c.CPT_CODE = " + exprCompteLive);
				sb.AppendLine("  WHERE " + exprDateLive + " >= DATE('" + SqlUtils.DateSql(liveDateDebut) + "')");
				sb.AppendLine("    AND " + exprDateLive + " <= DATE('" + SqlUtils.DateSql(liveDateFin) + "')");
				sb.AppendLine("    AND " + exprCompteLive + " >= '" + SqlUtils.EchappeSql(cptDeb) + "'");
				sb.AppendLine("    AND " + exprCompteLive + " <= '" + SqlUtils.EchappeSql(cptFin) + "'");
				sb.AppendLine("    AND " + exprCompteLive + " NOT LIKE '0%'");
				sb.AppendLine(filtreLettrageLive);

				// Filters by normalised category on the compte row joined to this branch.
				AjouterFiltreTypeAvecCategNorm(sb, typeGrandLivre);

				first = true;
				}
				if (includeHistoLignes)
				{
					// UNION ALL keeps every row from both branches; nothing is merged between
					// current and archived lines.
					if (first) sb.AppendLine("  UNION ALL");
					sb.AppendLine("  SELECT");
					sb.AppendLine("    " + exprCompteHisto + " AS CPT_CODE_NORM,");
					sb.AppendLine("    c.CPT_LIB AS CPT_LIB,");
					sb.AppendLine("    COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') AS CPT_CATEG,");
					sb.AppendLine("    LEFT(" + exprCompteHisto + ", 1) AS CPT_CLASSE,");
					sb.AppendLine("    he.HE_ANNEE AS ANNEE,");
					sb.AppendLine("    he.HE_MOIS AS MOIS,");
					sb.AppendLine("    hle.HLE_JOUR AS JOUR,");
					sb.AppendLine("    he.JNL_CODE AS JNL_CODE,");
					sb.AppendLine("    hle.HLE_PIECE AS PIECE,");
					sb.AppendLine("    " + (hasLibHisto ? "hle.HLE_LIB" : "hle.TMP_HLE_LIB") + " AS LIB_LIGNE,");
					sb.AppendLine("    " + exprDebitHisto + " AS DEBIT,");
					sb.AppendLine("    " + exprCreditHisto + " AS CREDIT,");
					sb.AppendLine("    hle.HLE_LET AS LETTRAGE,");
					sb.AppendLine("    hle.HLE_LET_PARTIEL AS LETTRAGE_PARTIEL,");
					sb.AppendLine("    hle.HLE_LETP1 AS LETP1,");
					sb.AppendLine("    hle.HLE_ORDRE AS ORDRE,");
					sb.AppendLine("    hle.HLE_CODE AS CODE_LIGNE,");
					sb.AppendLine("    he.HE_CODE AS CODE_ECRITURE ");
					sb.AppendLine("  FROM histo_ligne_ecriture hle");
					sb.AppendLine("  JOIN histo_ecriture he ON he.HE_CODE = hle.HE_CODE");
					sb.AppendLine("  JOIN compte c ON c.CPT_CODE = " + exprCompteHisto);
					sb.AppendLine("  WHERE " + exprDateHisto + " >= DATE('" + SqlUtils.DateSql(histoDateDebut) + "')");
					sb.AppendLine("    AND " + exprDateHisto + " <= DATE('" + SqlUtils.DateSql(histoDateFin) + "')");
					sb.AppendLine("    AND " + exprCompteHisto + " >= '" + SqlUtils.EchappeSql(cptDeb) + "'");
					sb.AppendLine("    AND " + exprCompteHisto + " <= '" + SqlUtils.EchappeSql(cptFin) + "'");
					sb.AppendLine("    AND " + exprCompteHisto + " NOT LIKE '0%'");
					sb.AppendLine(filtreLettrageHisto);

					AjouterFiltreTypeAvecCategNorm(sb, typeGrandLivre);
				}
				sb.AppendLine(") t");
				// Ties on date are broken by journal, then entry code, then line code, which gives
				// a stable order within a day.
				sb.AppendLine(
					"ORDER BY t.CPT_CATEG, t.CPT_CODE_NORM, t.ANNEE, t.MOIS, t.JOUR, t.JNL_CODE, t.CODE_ECRITURE, t.CODE_LIGNE;");

				sql.Exec(sb.ToString());

				List<LigneEcritureDto> resultat = new List<LigneEcritureDto>();

				while (sql.Suivant())
				{
					if (ct.IsCancellationRequested) break;

					// Column indexes match the SELECT list: 0-3 account data, 4-6 year, month and
					// day, 7-11 journal, piece, label, debit and credit, 12-14 lettering, 15-17
					// order, line code and entry code.
					string cptCode = sql.Col(0) ?? "";
					string cptLib = sql.Col(1) ?? "";
					string cptCat = sql.Col(2) ?? "";
					string cptClasse = sql.Col(3) ?? "";

					int annee = sql.ColInt(4);
					int mois = sql.ColInt(5);
					int jour = sql.ColInt(6);

					// An impossible date such as day 0 or 30 February makes the DateTime
					// constructor throw; the line is still kept, with DateTime.MinValue.
					DateTime dt;
					try { dt = new DateTime(annee, mois, jour); }
					catch { dt = DateTime.MinValue; }

					string codeJournal = sql.Col(7) ?? "";
					string piece = sql.Col(8) ?? "";
					string libLigne = sql.Col(9) ?? "";

					decimal debit = SqlUtils.ColDecimalSafe(sql, 10);
					decimal credit = SqlUtils.ColDecimalSafe(sql, 11);

					string lettre = sql.Col(12) ?? "";
					bool lettrePartiel = SqlUtils.BitToBool(sql.ColInt(13));
					bool lettreNPlus1 = SqlUtils.BitToBool(sql.ColInt(14));

					int ordre = sql.ColInt(15);
					int codeLigne = sql.ColInt(16);
					int codeEcriture = sql.ColInt(17);

					// A partially lettered line gets a "p" suffix, so "AB" becomes "ABp"; an empty
					// lettering code stays empty even when the partial flag is set.
					if (lettrePartiel && lettre != "")
						lettre += "p";

					resultat.Add(new LigneEcritureDto
					{
						CodeCompte = cptCode,
						LibelleCompte = cptLib,
						CategorieCompte = cptCat,
						ClasseCompte = cptClasse,

						DateValeur = dt,
						CodeJournal = codeJournal,
						Piece = piece,
						LibelleLigne = libLigne,
						Debit = debit,
						Credit = credit,
						Lettrage = lettre,
						LettragePartiel = lettrePartiel,
						LettrageNPlus1 = lettreNPlus1,
						Ordre = ordre,
						CodeLigne = codeLigne,
						CodeEcriture = codeEcriture
					});
				}

				return Task.FromResult(resultat);
			}
		}

		/// <summary>
		/// Computes carried-forward totals: one row per account and source, with summed debit and
		/// credit over dateDebutReport..dateFinReport. Each row is dated the first day of the start
		/// month and labelled "Report".
		/// </summary>
		public Task<List<LigneEcritureDto>> LireReportsAsync(
			ContexteEditionICompte contexte,
			HashSet<string> comptesCibles,
			DateTime dateDebutReport,
			DateTime dateFinReport,
			DateTime debutExerciceN,
			CancellationToken ct)
		{
			if (contexte == null) throw new ArgumentNullException("contexte");
			if (contexte.ConnexionDossier == null) throw new ArgumentException("ConnexionDossier manquante.");
			// A null or empty account set returns an empty list before any connection is opened.
			if (comptesCibles == null || comptesCibles.Count == 0) return Task.FromResult(new List<LigneEcritureDto>());

			List<LigneEcritureDto> resultat = new List<LigneEcritureDto>();

			using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
			{
				bool includeHisto = SqlUtils.TableExiste(sql, "histo_ecriture") && SqlUtils.TableExiste(sql, "histo_ligne_ecriture");

				const string exprCompteLive = "le.CPT_CODE";
				const string exprCompteHisto = "hle.CPT_CODE";
				const string exprDateLive = "DATE(CONCAT(e.ECR_ANNEE,'-',e.ECR_MOIS,'-',le.LE_JOUR))";

				string exprDebitLive = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture",
					"LE_DEB_PIV", "LE_DEB_ORG", "LE_DEB_EUR");
				string exprCreditLive = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture",
					"LE_CRE_PIV", "LE_CRE_ORG", "LE_CRE_EUR");

				string exprDebitHisto = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture",
					"HLE_DEB_PIV", "HLE_DEB_ORG", "HLE_DEB_EUR");
				string exprCreditHisto = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture",
					"HLE_CRE_PIV", "HLE_CRE_ORG", "HLE_CRE_EUR");

				// Unlike LireLignesAsync, both branches use the full
				// dateDebutReport..dateFinReport range rather than a split at debutExerciceN. The
				// gate uses ">=", so a range ending exactly on debutExerciceN still reads the
				// live query.
				bool reportInHisto = includeHisto && dateDebutReport.Date < debutExerciceN.Date;
				bool reportInLive = dateFinReport.Date >= debutExerciceN.Date;

				// All report rows share this date: a start of 2024-03-17 gives 2024-03-01.
				DateTime dateReport = new DateTime(dateDebutReport.Year, dateDebutReport.Month, 1);

				// Builds the IN list from the set. Each code goes through SqlUtils.EchappeSql and
				// is quoted, so {"401","411"} becomes '401','411'.
				string comptes = "'" + string.Join("','", comptesCibles.Select(s => SqlUtils.EchappeSql(s))) + "'";

				if (reportInLive)
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine("SELECT");
					sb.AppendLine("  " + exprCompteLive + " AS CPT_CODE_NORM,");
					sb.AppendLine("  c.CPT_LIB AS CPT_LIB,");
					sb.AppendLine("  COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') AS CPT_CATEG,");
					sb.AppendLine("  LEFT(" + exprCompteLive + ", 1) AS CPT_CLASSE,");
					sb.AppendLine("  SUM(" + exprDebitLive + ") AS SOMDEB,");
					sb.AppendLine("  SUM(" + exprCreditLive + ") AS SOMCRE");
					sb.AppendLine("FROM ecriture e");
					sb.AppendLine("JOIN ligne_ecriture le ON e.ECR_CODE = le.ECR_CODE");
					sb.AppendLine("JOIN compte c ON c.CPT_CODE = " + exprCompteLive);
					sb.AppendLine("WHERE " + exprCompteLive + " IN (" + comptes + ")");
					sb.AppendLine("  AND " + exprDateLive + " >= DATE('" + SqlUtils.DateSql(dateDebutReport) + "')");
					sb.AppendLine("  AND " + exprDateLive + " <= DATE('" + SqlUtils.DateSql(dateFinReport) + "')");
					// Every non-aggregated column of the SELECT appears in GROUP BY, so each
					// account yields exactly one summed row per query.
					sb.AppendLine("GROUP BY " + exprCompteLive + ", c.CPT_LIB, COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G'), LEFT(" + exprCompteLive + ", 1)");
					sb.AppendLine("ORDER BY COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G'), " + exprCompteLive + ";");

					sql.Exec(sb.ToString());

					while (sql.Suivant())
					{
						if (ct.IsCancellationRequested) break;

						// Journal, piece and lettering are empty, and entry, line and order codes
						// are zero, because these rows are totals rather than real entry lines.
						resultat.Add(new LigneEcritureDto
						{
							CodeCompte = sql.Col(0) ?? "",
							LibelleCompte = sql.Col(1) ?? "",
							CategorieCompte = sql.Col(2) ?? "",
							ClasseCompte = sql.Col(3) ?? "",

							DateValeur = dateReport,
							CodeJournal = "",
							Piece = "",
							LibelleLigne = "Report",

							Debit = SqlUtils.ColDecimalSafe(sql, 4),
							Credit = SqlUtils.ColDecimalSafe(sql, 5),

							Lettrage = "",
							CodeEcriture = 0,
							CodeLigne = 0,
							Ordre = 0,

						});
					}
				}

				// Archive rows are appended after current rows. When both queries run, an account
				// with movements in both sources appears twice, once per source, and the two rows
				// are not added together here.
				if (reportInHisto)
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine("SELECT");
					sb.AppendLine("  " + exprCompteHisto + " AS CPT_CODE_NORM,");
					sb.AppendLine("  c.CPT_LIB AS CPT_LIB,");
					sb.AppendLine("  COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G') AS CPT_CATEG,");
					sb.AppendLine("  LEFT(" + exprCompteHisto + ", 1) AS CPT_CLASSE,");
					sb.AppendLine("  SUM(" + exprDebitHisto + ") AS SOMDEB,");
					sb.AppendLine("  SUM(" + exprCreditHisto + ") AS SOMCRE");
					sb.AppendLine("FROM histo_ecriture he");
					sb.AppendLine("JOIN histo_ligne_ecriture hle ON he.HE_CODE = hle.HE_CODE");
					sb.AppendLine("JOIN compte c ON c.CPT_CODE = " + exprCompteHisto);
					sb.AppendLine("WHERE " + exprCompteHisto + " IN (" + comptes + ")");
					// The archive query compares dates with DATESERIAL on numeric parts instead of
					// DATE(CONCAT(...)); a start of 2023-07-01 is written as DATESERIAL(2023,7,1).
					sb.AppendLine("  AND (DATESERIAL(he.HE_ANNEE, he.HE_MOIS, hle.HLE_JOUR) >= DATESERIAL(" + dateDebutReport.Year.ToString() + "," + dateDebutReport.Month.ToString() + "," + dateDebutReport.Day.ToString() + "))");
					sb.AppendLine("  AND (DATESERIAL(he.HE_ANNEE, he.HE_MOIS, hle.HLE_JOUR) <= DATESERIAL(" + dateFinReport.Year.ToString() + "," + dateFinReport.Month.ToString() + "," + dateFinReport.Day.ToString() + "))");
					sb.AppendLine("GROUP BY " + exprCompteHisto + ", c.CPT_LIB, COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G'), LEFT(" + exprCompteHisto + ", 1)");
					sb.AppendLine("ORDER BY COALESCE(NULLIF(TRIM(c.CPT_CATEG), ''), 'G'), " + exprCompteHisto + ";");

					sql.Exec(sb.ToString());

					while (sql.Suivant())
					{
						if (ct.IsCancellationRequested) break;

						resultat.Add(new LigneEcritureDto
						{
							CodeCompte = sql.Col(0) ?? "",
							LibelleCompte = sql.Col(1) ?? "",
							CategorieCompte = sql.Col(2) ?? "",
							ClasseCompte = sql.Col(3) ?? "",

							DateValeur = dateReport,
							CodeJournal = "",
							Piece = "",
							LibelleLigne = "Report",

							Debit = SqlUtils.ColDecimalSafe(sql, 4),
							Credit = SqlUtils.ColDecimalSafe(sql, 5),

							Lettrage = "",
							CodeEcriture = 0,
							CodeLigne = 0,
							Ordre = 0,

						});
					}
				}
			}

			return Task.FromResult(resultat);
		}

		/// <summary>
		/// Looks up one account by exact code and returns code, label, raw category and class. The
		/// category is not normalised here, so a blank category stays blank instead of becoming
		/// 'G'.
		/// </summary>
		public Task<CompteDetail> LireDetailCompteAsync(
			ContexteEditionICompte contexte,
			string codeCompte,
			CancellationToken ct)
		{
			// If cancellation is already requested, no connection is opened; the result carries
			// only the code, with "" for a null code.
			if (ct.IsCancellationRequested)
				return Task.FromResult(new CompteDetail(codeCompte ?? "", "", "", ""));

			using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
			{
				sql.Exec("SELECT CPT_CODE, CPT_LIB, CPT_CATEG FROM compte WHERE CPT_CODE = '" +
						 SqlUtils.EchappeSql(codeCompte) + "';");

				if (ct.IsCancellationRequested)
					return Task.FromResult(new CompteDetail(codeCompte ?? "", "", "", ""));

				// An unknown code gives a detail holding the code as passed and three empty
				// fields.
				if (!sql.Suivant())
					return Task.FromResult(new CompteDetail(codeCompte, "", "", ""));

				string cpt = sql.Col(0) ?? "";
				string lib = sql.Col(1) ?? "";
				string categ = sql.Col(2) ?? "";
				// The class is the first character of the stored code, or "" when the code is
				// empty.
				string classe = (cpt.Length > 0) ? cpt.Substring(0, 1) : "";

				return Task.FromResult(new CompteDetail(cpt, lib, categ, classe));
			}
		}

		/// <summary>
		/// Builds monthly total lines for the supplier range (code "40") and the customer range
		/// (code "41"), reading current and, where allowed, archived entries. Supplier lines come
		/// first when both are requested.
		/// </summary>
		public Task<List<LigneEcritureDto>> LireCentralisations4041MensuellesAsync(
			ContexteEditionICompte contexte,
			DateTime dateDebut,
			DateTime dateFin,
			DateTime debutExerciceRef,
			bool inclure40,
			bool inclure41,
			CancellationToken ct)
		{
			List<LigneEcritureDto> resultat = new List<LigneEcritureDto>();

			using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
			{
				bool includeHisto =
					SqlUtils.TableExiste(sql, "histo_ecriture") &&
					SqlUtils.TableExiste(sql, "histo_ligne_ecriture");

				// These flags only decide which queries run; the dates passed on are the full
				// dateDebut..dateFin range, not narrowed at the year start.
				bool includeHistoSplit;
				bool includeLive;
				if (debutExerciceRef != DateTime.MinValue)
				{
					includeHistoSplit = includeHisto && dateDebut.Date < debutExerciceRef.Date;
					// ">=" is used here, as LireLignesAsync does for the same split. A range
					// ending on the year start itself is therefore included in the live query.
					includeLive = dateFin.Date >= debutExerciceRef.Date;
				}
				else
				{
					includeHistoSplit = includeHisto;
					includeLive = true;
				}

				// Amount expressions are built once and shared by both collective reads on the
				// same connection.
				string exprDebitLive = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture", "LE_DEB_PIV", "LE_DEB_ORG", "LE_DEB_EUR");
				string exprCreditLive = SqlUtils.ExpressionMontantOuZero(sql, "le", "ligne_ecriture", "LE_CRE_PIV", "LE_CRE_ORG", "LE_CRE_EUR");

				string exprDebitHisto = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture", "HLE_DEB_PIV", "HLE_DEB_ORG", "HLE_DEB_EUR");
				string exprCreditHisto = SqlUtils.ExpressionMontantOuZero(sql, "hle", "histo_ligne_ecriture", "HLE_CRE_PIV", "HLE_CRE_ORG", "HLE_CRE_EUR");

				if (inclure40)
				{
					// Accounts from "F" up to "F" followed by a run of 'z' characters, compared as
					// strings, are summed under code "40" with the supplier label.
					resultat.AddRange(
						LireCollectifMensuel(
							sql,
							includeLive,
							includeHistoSplit,
							exprDebitLive,
							exprCreditLive,
							exprDebitHisto,
							exprCreditHisto,
							dateDebut,
							dateFin,
							"F",
							"Fzzzzzzzzzzzz",
							"40",
							"Collectif Fournisseur",
							ct
						)
					);
				}

				if (inclure41)
				{
					// Same read for accounts from "C" up to "C" followed by 'z' characters,
					// reported under code "41".
					resultat.AddRange(
						LireCollectifMensuel(
							sql,
							includeLive,
							includeHistoSplit,
							exprDebitLive,
							exprCreditLive,
							exprDebitHisto,
							exprCreditHisto,
							dateDebut,
							dateFin,
							"C",
							"Czzzzzzzzzzzz",
							"41",
							"Collectif Client",
							ct
						)
					);
				}
			}

			return Task.FromResult(resultat);
		}

		/// <summary>
		/// Sums debit and credit per year and month for one string range of accounts, giving one
		/// line per month and source. Current months come first, then archive months, each in
		/// year-month order. Both queries run on the caller's open ACDSQL, one after the other.
		/// </summary>
		private static List<LigneEcritureDto> LireCollectifMensuel(
			ACDSQL sql,
			bool includeLive,
			bool includeHisto,
			string exprDebitLe,
			string exprCreditLe,
			string exprDebitHle,
			string exprCreditHle,
			DateTime dateDebut,
			DateTime dateFin,
			string cptRangeDeb,
			string cptRangeFin,
			string codeCollectif,
			string libelleCollectif,
			CancellationToken ct)
		{
			List<LigneEcritureDto> resultat = new List<LigneEcritureDto>();

			if (includeLive)
			{
				StringBuilder sbLive = new StringBuilder();
				sbLive.AppendLine("SELECT e.ECR_ANNEE AS ANNEE, e.ECR_MOIS AS MOIS,");
				sbLive.AppendLine("       SUM(" + exprDebitLe + ") AS SOMDEB,");
				sbLive.AppendLine("       SUM(" + exprCreditLe + ") AS SOMCRE");
				sbLive.AppendLine("FROM ecriture e");
				sbLive.AppendLine("INNER JOIN ligne_ecriture le ON e.ECR_CODE = le.ECR_CODE");
				// Range bounds are compared as strings, like the account ranges elsewhere in this
				// class.
				sbLive.AppendLine("WHERE ((le.CPT_CODE >= '" + SqlUtils.EchappeSql(cptRangeDeb) + "') AND (le.CPT_CODE <= '" + SqlUtils.EchappeSql(cptRangeFin) + "'))");
				sbLive.AppendLine("  AND (DATE(CONCAT(e.ECR_ANNEE,'-',e.ECR_MOIS,'-',le.LE_JOUR)) >= DATE('" + SqlUtils.DateSql(dateDebut) + "'))");
				sbLive.AppendLine("  AND (DATE(CONCAT(e.ECR_ANNEE,'-',e.ECR_MOIS,'-',le.LE_JOUR)) <= DATE('" + SqlUtils.DateSql(dateFin) + "'))");
				sbLive.AppendLine("GROUP BY e.ECR_ANNEE, e.ECR_MOIS");
				sbLive.AppendLine("ORDER BY e.ECR_ANNEE, e.ECR_MOIS;");

				sql.Exec(sbLive.ToString());
				while (sql.Suivant())
				{
					if (ct.IsCancellationRequested) break;
					int annee = sql.ColInt(0);
					int mois = sql.ColInt(1);
					decimal debit = SqlUtils.ColDecimalSafe(sql, 2);
					decimal credit = SqlUtils.ColDecimalSafe(sql, 3);

					// Each monthly line is dated the first of its month; a month outside 1-12
					// gives DateTime.MinValue.
					DateTime dt;
					try { dt = new DateTime(annee, mois, 1); }
					catch { dt = DateTime.MinValue; }

					// For month 3 of 2024 the label is "Centralisation Mars 2024"; an invalid
					// month reads "Centralisation Mois 2024".
					string libelleMois = "Centralisation " + MoisFr(mois) + " " + annee.ToString();

					// Collective lines get fixed category "G" and class "4", whatever the
					// categories of the accounts summed into them.
					resultat.Add(new LigneEcritureDto
					{
						CodeCompte = codeCollectif,
						LibelleCompte = libelleCollectif,
						CategorieCompte = "G",
						ClasseCompte = "4",

						DateValeur = dt,
						CodeJournal = "",
						Piece = "",
						LibelleLigne = libelleMois,

						Debit = debit,
						Credit = credit,

						Lettrage = "",
						CodeEcriture = 0,
						CodeLigne = 0,
						Ordre = 0
					});
				}
			}

			if (includeHisto)
			{
				StringBuilder sbHisto = new StringBuilder();
				sbHisto.AppendLine("SELECT he.HE_ANNEE AS ANNEE, he.HE_MOIS AS MOIS,");
				sbHisto.AppendLine("       SUM(" + exprDebitHle + ") AS SOMDEB,");
				sbHisto.AppendLine("       SUM(" + exprCreditHle + ") AS SOMCRE");
				sbHisto.AppendLine("FROM histo_ecriture he");
				sbHisto.AppendLine("INNER JOIN histo_ligne_ecriture hle ON he.HE_CODE = hle.HE_CODE");
				sbHisto.AppendLine("WHERE ((hle.CPT_CODE >= '" + SqlUtils.EchappeSql(cptRangeDeb) + "') AND (hle.CPT_CODE <= '" + SqlUtils.EchappeSql(cptRangeFin) + "'))");
				// The archive query uses DATESERIAL on numeric date parts, as LireReportsAsync
				// does for its archive branch.
				sbHisto.AppendLine("  AND (DATESERIAL(he.HE_ANNEE, he.HE_MOIS, hle.HLE_JOUR) >= DATESERIAL(" + dateDebut.Year.ToString() + "," + dateDebut.Month.ToString() + "," + dateDebut.Day.ToString() + "))");
				sbHisto.AppendLine("  AND (DATESERIAL(he.HE_ANNEE, he.HE_MOIS, hle.HLE_JOUR) <= DATESERIAL(" + dateFin.Year.ToString() + "," + dateFin.Month.ToString() + "," + dateFin.Day.ToString() + "))");
				sbHisto.AppendLine("GROUP BY he.HE_ANNEE, he.HE_MOIS");
				sbHisto.AppendLine("ORDER BY he.HE_ANNEE, he.HE_MOIS;");

				sql.Exec(sbHisto.ToString());
				while (sql.Suivant())
				{
					if (ct.IsCancellationRequested) break;
					int annee = sql.ColInt(0);
					int mois = sql.ColInt(1);
					decimal debit = SqlUtils.ColDecimalSafe(sql, 2);
					decimal credit = SqlUtils.ColDecimalSafe(sql, 3);

					DateTime dt;
					try { dt = new DateTime(annee, mois, 1); }
					catch { dt = DateTime.MinValue; }

					string libelleMois = "Centralisation " + MoisFr(mois) + " " + annee.ToString();

					resultat.Add(new LigneEcritureDto
					{
						CodeCompte = codeCollectif,
						LibelleCompte = libelleCollectif,
						CategorieCompte = "G",
						ClasseCompte = "4",

						DateValeur = dt,
						CodeJournal = "",
						Piece = "",
						LibelleLigne = libelleMois,

						Debit = debit,
						Credit = credit,

						Lettrage = "",
						CodeEcriture = 0,
						CodeLigne = 0,
						Ordre = 0
					});
				}
			}

			return resultat;
		}

		/// <summary>
		/// Maps 1-12 to French month names for the centralisation labels; any other value returns
		/// "Mois".
		/// </summary>
		private static string MoisFr(int mois)
		{
			switch (mois)
			{
				case 1: return "Janvier";
				case 2: return "Février";
				case 3: return "Mars";
				case 4: return "Avril";
				case 5: return "Mai";
				case 6: return "Juin";
				case 7: return "Juillet";
				case 8: return "Août";
				case 9: return "Septembre";
				case 10: return "Octobre";
				case 11: return "Novembre";
				case 12: return "Décembre";
				default: return "Mois";
			}
		}
		/// <summary>
		/// Builds the category normalisation for a given table alias. For alias "c", ' C ' gives
		/// 'C', while '  ' and NULL give 'G'.
		/// </summary>
		private static string ExprCategNorm(string aliasCompte)
		{
			return "COALESCE(NULLIF(TRIM(" + aliasCompte + ".CPT_CATEG), ''), 'G')";
		}

		/// <summary>
		/// Appends one AND clause after an existing WHERE. Client keeps category 'C', Fournisseur
		/// keeps 'F', and General keeps everything else, including blanks normalised to 'G'. Any
		/// other type adds nothing, so all categories pass.
		/// </summary>
		private static void AjouterFiltreType(StringBuilder sb, EditionComptesType typeGrandLivre, string exprCateg)
		{
			if (typeGrandLivre == EditionComptesType.Client)
			{
				sb.AppendLine("  AND (" + exprCateg + " = 'C')");
				return;
			}

			if (typeGrandLivre == EditionComptesType.Fournisseur)
			{
				sb.AppendLine("  AND (" + exprCateg + " = 'F')");
				return;
			}

			if (typeGrandLivre == EditionComptesType.General)
			{
				sb.AppendLine("  AND (" + exprCateg + " <> 'C' AND " + exprCateg + " <> 'F')");
				return;
			}
		}
	}
}
