/*
 * Turns balance rows into semicolon-separated CSV bytes in two shapes. BuildCsvBytes follows the
 * printed balance: account rows, blank lines for gaps, and for each class or global total a value
 * line followed by a net-balance line, encoded as UTF-8. BuildExportCsvBytes writes a flat account
 * export whose header carries the period. It keeps only account rows whose debit or credit is
 * non-zero after rounding, adds RegroupementEcritures and TypeTva columns looked up by account
 * code, and encodes in code page 1252. Amounts are formatted by EditionMontantsFormatteur.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using System;
using System.Collections.Generic;
using System.Text;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Balance
{
    internal static class BalanceCsvWriter
    {
        private static readonly UTF8Encoding Utf8Bom = new UTF8Encoding(true);
        private static readonly Encoding Win1252 = Encoding.GetEncoding(1252);
        /// <summary>
        /// Width in characters to which each export amount is left-padded with spaces. For example,
        /// 1500 formats as a 7-character 0.00 text, so 6 spaces are added in front.
        /// </summary>
        private const int LargeurMontantExport = 13;
        /// <summary>
        /// Builds the print-style CSV. A null model, a null row list or an empty row list still
        /// yields the header line alone, so the caller always gets a file it can open.
        /// </summary>
        public static byte[] BuildCsvBytes(BalanceModeleImpression modele)
        {
            if (modele == null || modele.Lignes == null || modele.Lignes.Count == 0)
                return Utf8Bom.GetBytes("Compte;Libellé;Débiteur;Créditeur;Solde N-1\r\n");

            var sb = new StringBuilder();
            sb.AppendLine("Compte;Libellé;Débiteur;Créditeur;Solde N-1");

            foreach (var l in modele.Lignes)
            {
                // A null row is skipped rather than failing the whole output.
                if (l == null) continue;

                // A gap row becomes an empty line, matching the blank separator row of the HTML
                // view.
                if (l.RowType == BRIDATOEnumEditionBalanceRowType.Gap)
                {
                    sb.AppendLine();
                    continue;
                }

                bool isSummary = (
                    l.RowType == BRIDATOEnumEditionBalanceRowType.TotalClasse ||
                    l.RowType == BRIDATOEnumEditionBalanceRowType.TotalGlobal
                );

                // On account rows, debit and credit are left empty when they round to zero
                // (Valeur2DecMasquerZero). The N-1 balance uses Mouvement style, where zero is
                // blank and a negative value is shown in parentheses.
                if (!isSummary)
                {
                    string compte = Csv(l.CodeCompte);
                    string libelle = Csv(l.LibelleCompte);
                    string deb = Csv(EditionMontantsFormatteur.Formater(
                        l.SoldeNDebiteur,
                        BRIDATOEnumEditionStyleMontant.Valeur2DecMasquerZero));

                    string cre = Csv(EditionMontantsFormatteur.Formater(
                        l.SoldeNCrediteur,
                        BRIDATOEnumEditionStyleMontant.Valeur2DecMasquerZero));

                    string n1 = Csv(EditionMontantsFormatteur.Formater(
                        l.SoldeN1,
                        BRIDATOEnumEditionStyleMontant.Mouvement));

                    sb.Append(compte).Append(';')
                      .Append(libelle).Append(';')
                      .Append(deb).Append(';')
                      .Append(cre).Append(';')
                      .Append(n1).AppendLine();

                    continue;
                }

                // Totals use the display overrides when they are set and fall back to the computed
                // balances otherwise. BalanceHtmlTableConstructeur makes the same choice.
                decimal debV = l.AffDebiteurOverride ?? l.SoldeNDebiteur;
                decimal creV = l.AffCrediteurOverride ?? l.SoldeNCrediteur;
                decimal n1V = l.AffSoldeN1Override ?? l.SoldeN1;

                string libSummary = Csv(l.LibelleCompte);
                string debSummary = Csv(EditionMontantsFormatteur.Formater(debV, BRIDATOEnumEditionStyleMontant.Valeur2Dec));
                string creSummary = Csv(EditionMontantsFormatteur.Formater(creV, BRIDATOEnumEditionStyleMontant.Valeur2Dec));
                string n1Summary = Csv(EditionMontantsFormatteur.Formater(n1V, BRIDATOEnumEditionStyleMontant.Total));

                // The first summary line leaves the account column empty and prints the label,
                // both sides and N-1 even when they are zero, with a negative N-1 in parentheses.
                sb.Append("").Append(';')
                  .Append(libSummary).Append(';')
                  .Append(debSummary).Append(';')
                  .Append(creSummary).Append(';')
                  .Append(n1Summary).AppendLine();

                // The second summary line shows the net of debit minus credit on one side only.
                // For debit 1000 and credit 1500, netDebCre is -500, so 500.00 goes in the credit
                // column and the debit column stays empty.
                decimal netDebCre = debV - creV;
                decimal netAbs = Math.Abs(netDebCre);

                // These three labels, compared case-insensitively, always get a net figure, even
                // when it is zero.
                bool forceSolde =
                    string.Equals(l.LibelleCompte, "Total Clients", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(l.LibelleCompte, "Total Fournisseurs", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(l.LibelleCompte, "Total Cumulé", StringComparison.OrdinalIgnoreCase);

                // A zero net on any other total leaves both net columns empty. For the forced
                // labels, 0.00 is formatted and then placed in the debit column by the final else
                // branch.
                string netStr = (!forceSolde && netAbs == 0m)
                    ? ""
                    : EditionMontantsFormatteur.Formater(netAbs, BRIDATOEnumEditionStyleMontant.Valeur2Dec);

                string debNet = "";
                string creNet = "";

                if (netDebCre > 0m)
                {
                    debNet = netStr;
                }
                else if (netDebCre < 0m)
                {
                    creNet = netStr;
                }
                else
                {
                    if (forceSolde)
                        debNet = netStr;
                }

                // The net line fills only the two net columns; the account, label and N-1 columns
                // stay empty.
                sb.Append("").Append(';')
                  .Append("").Append(';')
                  .Append(Csv(debNet)).Append(';')
                  .Append(Csv(creNet)).Append(';')
                  .Append("").AppendLine();
            }

            return Utf8Bom.GetBytes(sb.ToString());
        }

        /// <summary>
        /// Builds the flat export: the header with the period, then one line per kept account row,
        /// encoded in code page 1252. When there are no rows, only the header is returned.
        /// </summary>
        public static byte[] BuildExportCsvBytes(
    List<BalanceLigneDto> lignes,
    IDictionary<string, CompteDto> metaParCompte,
    DateTime dateDebut,
    DateTime dateFin)
        {
            string d1 = dateDebut.ToString("dd/MM/yyyy", EditionCulture.Fr);
            string d2 = dateFin.ToString("dd/MM/yyyy", EditionCulture.Fr);

            var sb = new StringBuilder();

            // En-tête export (inclut la période)
            sb
                .Append("Compte;Libellé;Débit-")
                .Append(d1)
                .Append("-")
                .Append(d2)
                .Append(";Crédit-")
                .Append(d1)
                .Append("-")
                .Append(d2)
                .Append(";Code regr;Deb/Enc")
                .AppendLine();

            if (lignes == null || lignes.Count == 0)
                return Win1252.GetBytes(sb.ToString());

            // Sorts the caller's list in place by account code, case-insensitively, so the caller
            // sees the new order after the call. Null entries sort first and are then skipped by
            // the loop.
            lignes.Sort((a, b) => string.Compare(a?.CodeCompte, b?.CodeCompte, StringComparison.OrdinalIgnoreCase));

            for (int i = 0; i < lignes.Count; i++)
            {
                var l = lignes[i];
                if (l == null) continue;
                // Only detail account rows are exported. Gap and total rows are dropped, as are
                // rows with an empty code or a code starting with '0'.
                if (l.RowType != BRIDATOEnumEditionBalanceRowType.Compte) continue;

                string code = (l.CodeCompte ?? "");
                if (code.Length == 0) continue;
                if (code[0] == '0') continue;

                // A row is dropped when both debit and credit round to zero at two decimals; for
                // example, 0.004 counts as zero.
                if (!EditionMontantsFormatteur.EstNonZeroAffichage(l.Debit) &&
                    !EditionMontantsFormatteur.EstNonZeroAffichage(l.Credit))
                    continue;

                string libelle = (l.LibelleCompte ?? "");

                // A null dictionary, a code that is not found or null metadata each leave the two
                // extra columns empty.
                string reg = "";
                string typeTva = "";
                if (metaParCompte != null &&
                    metaParCompte.TryGetValue(code, out CompteDto meta) &&
                    meta != null)
                {
                    reg = meta.RegroupementEcritures ?? "";
                    typeTva = meta.TypeTva ?? "";
                }

                // Export amounts use the plain 0.00 format with no grouping and are left-padded to
                // LargeurMontantExport.
                string debit = EditionMontantsFormatteur.FormaterExport(l.Debit, LargeurMontantExport);
                string credit = EditionMontantsFormatteur.FormaterExport(l.Credit, LargeurMontantExport);

                sb.Append(code).Append(';')
                  .Append(libelle).Append(';')
                  .Append(debit).Append(';')
                  .Append(credit).Append(';')
                  .Append(reg).Append(';')
                  .Append(typeTva)
                  .AppendLine();
            }

            return Win1252.GetBytes(sb.ToString());
        }

        /// <summary>
        /// Wraps a field in double quotes only when it contains a semicolon, a double quote, CR or
        /// LF, and doubles any inner quotes, so a"b becomes "a""b". Null becomes an empty field.
        /// </summary>
        private static string Csv(string s)
        {
            s = s ?? "";
            if (s.Contains(";") || s.Contains("\"") || s.Contains("\r") || s.Contains("\n"))
                return "\"" + s.Replace("\"", "\"\"") + "\"";
            return s;
        }
    }
}
