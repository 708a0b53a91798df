/*
 * Turns a ledger print model into the body rows of an eight-column HTML table. It writes one
 * header row per account, one detail row per entry with a running balance, a total row per
 * account, a total row each time the account class changes, and a closing block of three summary
 * rows. ConstruireLignesHtml walks the accounts in the given order and carries the current class
 * and its debit and credit sums from one account to the next, so class totals group correctly only
 * when accounts of one class are adjacent. The row helpers only append to the shared
 * StringBuilder, and text passes through EditionHtmlEncodeur.Html before it is written.
 */
using System;
using System.Text;

using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.GrandLivre
{
    internal sealed class GrandLivreHtmlTableConstructeur
    {
        /// <summary>
        /// Maximum number of characters kept from an account or entry label before it is cut and
        /// followed by "...".
        /// </summary>
        private const int LongueurMaxLibelleGrandLivre = 40;

        /// <summary>
        /// Returns only &lt;tr&gt; rows, not the surrounding table, and every row fills eight cells
        /// directly or by colspan. Accounts without lines are shown only when inclureComptesSansMvt
        /// is true, and typeGrandLivre only changes the wording of class totals.
        /// </summary>
        public string ConstruireLignesHtml(GrandLivreModeleImpression modele, bool inclureComptesSansMvt, EditionComptesType typeGrandLivre)
        {
            // A null model, a null account list or an empty one yields a single full-width message
            // row, and no summary block is written.
            if (modele == null || modele.Comptes == null || modele.Comptes.Count == 0)
                return "<tr><td colspan='8'><em>Aucune donnée sur la période.</em></td></tr>";

            // A large initial capacity lets big ledgers append without repeated buffer growth.
            StringBuilder rows = new StringBuilder(256000);

            // Null means no account has been printed yet, which is what stops a class total from
            // being written before the first account.
            string classeCourante = null;
            decimal classeDeb = 0m;
            decimal classeCre = 0m;

            for (int i = 0; i < modele.Comptes.Count; i++)
            {
                var c = modele.Comptes[i];
                bool aMouvements = c.Lignes != null && c.Lignes.Count > 0;
                bool doitAfficherCompte = aMouvements || inclureComptesSansMvt;

                if (!doitAfficherCompte) continue;

                // A change of class, compared ignoring case, closes the previous class: its totals
                // are written and the sums reset before the new account's header row. For example,
                // accounts 401, 411 and 512 with classes "4", "4" and "5" give a "4" total after
                // 411 and the "5" total after the loop.
                if (classeCourante != null && !string.Equals(classeCourante, c.Classe, StringComparison.OrdinalIgnoreCase))
                {
                    AjouterTotalClasse(rows, classeCourante, classeDeb, classeCre, typeGrandLivre);
                    classeDeb = 0m;
                    classeCre = 0m;
                }

                // A null class is stored as empty text.
                if (classeCourante == null || !string.Equals(classeCourante, c.Classe, StringComparison.OrdinalIgnoreCase))
                    classeCourante = c.Classe ?? "";

                rows.AppendLine("<tr class='row-gap'><td colspan='8'></td></tr>");
                rows.AppendLine("<tr class='row-account'>");
                rows.AppendLine("<td></td>");
                rows.AppendLine("<td>" + EditionHtmlEncodeur.Html(c.CodeCompte) + "</td>");
                rows.AppendLine("<td colspan='6'>" + EditionHtmlEncodeur.Html(TronquerLibelleGrandLivre(c.LibelleCompte)) + "</td>");
                rows.AppendLine("</tr>");

                // An account shown without lines still gets a zero total row, and the loop then
                // moves on without touching the class sums.
                if (!aMouvements)
                {
                    AjouterTotalCompte(rows, 0m, 0m);
                    continue;
                }

                // Per-account sums, so the balance column shows debit minus credit accumulated so
                // far: a debit of 100 then a credit of 30 shows 100, then 70. The class sums grow
                // in the same loop.
                decimal cumDeb = 0m;
                decimal cumCre = 0m;

                for (int j = 0; j < c.Lignes.Count; j++)
                {
                    var l = c.Lignes[j];
                    cumDeb += l.Debit;
                    cumCre += l.Credit;
                    classeDeb += l.Debit;
                    classeCre += l.Credit;
                    decimal soldeCompte = cumDeb - cumCre;

                    rows.AppendLine("<tr class='row-detail'>");

                    // The date cell is left empty for carried-forward lines and for lines that
                    // have no journal and whose label begins with "Centralisation ".
                    bool estLibeleReport = l.EstReport ||
                        (string.IsNullOrWhiteSpace(l.Journal) &&
                         !string.IsNullOrWhiteSpace(l.Libelle) &&
                         l.Libelle.TrimStart().StartsWith("Centralisation ", StringComparison.OrdinalIgnoreCase));
                    rows.AppendLine("<td class='col-date'>" + (estLibeleReport ? "" : FormatDate(l.Date)) + "</td>");
                    rows.AppendLine("<td class='col-piece'>" + EditionHtmlEncodeur.Html(l.Piece) + "</td>");
                    rows.AppendLine("<td class='col-jnl'>" + EditionHtmlEncodeur.Html(l.Journal) + "</td>");
                    rows.AppendLine("<td class='col-lib'>" + EditionHtmlEncodeur.Html(TronquerLibelleGrandLivre(l.Libelle)) + "</td>");

                    // Debit and credit use the movement style, while the running balance and all
                    // total rows use the total style.
                    rows.AppendLine("<td class='col-deb num'>" + EditionMontantsFormatteur.Formater(l.Debit, BRIDATOEnumEditionStyleMontant.Mouvement) + "</td>");
                    rows.AppendLine("<td class='col-let centerTxt'>" + EditionHtmlEncodeur.Html(FormaterLettrage(l)) + "</td>");
                    rows.AppendLine("<td class='col-cre num'>" + EditionMontantsFormatteur.Formater(l.Credit, BRIDATOEnumEditionStyleMontant.Mouvement) + "</td>");

                    rows.AppendLine("<td class='col-sld num'>" + EditionMontantsFormatteur.Formater(soldeCompte, BRIDATOEnumEditionStyleMontant.Total) + "</td>");

                    rows.AppendLine("</tr>");
                }

                AjouterTotalCompte(rows, cumDeb, cumCre);
            }

            // Closes the last class, which the loop never does itself because a class total is
            // written only when the next class begins. Skipped when no account was shown.
            if (classeCourante != null)
                AjouterTotalClasse(rows, classeCourante, classeDeb, classeCre, typeGrandLivre);

            // The summary is appended even when every account was skipped.
            AjouterSynthese(rows, modele.Synthese);
            return rows.ToString();
        }

        /// <summary>
        /// Writes an account total row: the label in the fourth cell, then debit, an empty
        /// lettering cell, credit and the balance deb minus cre, following the detail column
        /// layout.
        /// </summary>
        private static void AjouterTotalCompte(StringBuilder rows, decimal deb, decimal cre)
        {
            decimal solde = deb - cre;

            rows.AppendLine("<tr class='row-total'>");
            rows.AppendLine("<td colspan='3' class='tot-pad'></td>");
            rows.AppendLine("<td class='tot-label'>Total</td>");
            rows.AppendLine("<td class='num'>" + EditionMontantsFormatteur.Formater(deb, BRIDATOEnumEditionStyleMontant.Total) + "</td>");
            rows.AppendLine("<td class='centerTxt'></td>");
            rows.AppendLine("<td class='num'>" + EditionMontantsFormatteur.Formater(cre, BRIDATOEnumEditionStyleMontant.Total) + "</td>");
            rows.AppendLine("<td class='num'>" + EditionMontantsFormatteur.Formater(solde, BRIDATOEnumEditionStyleMontant.Total) + "</td>");
            rows.AppendLine("</tr>");
        }

        /// <summary>
        /// Uses the same layout as the account total, preceded by a spacer row. Client and supplier
        /// ledgers use a fixed label, and any other type names the class, e.g. "Total Classe : 6".
        /// </summary>
        private static void AjouterTotalClasse(StringBuilder rows, string classe, decimal deb, decimal cre, EditionComptesType typeGrandLivre)
        {
            decimal solde = deb - cre;

            string libelle;
            if (typeGrandLivre == EditionComptesType.Client) libelle = "Total Clients";
            else if (typeGrandLivre == EditionComptesType.Fournisseur) libelle = "Total Fournisseurs";
            else libelle = "Total Classe : " + classe;

            rows.AppendLine("<tr class='row-class-gap'><td colspan='8'></td></tr>");
            rows.AppendLine("<tr class='row-class'>");
            rows.AppendLine("<td colspan='3' class='tot-pad'></td>");
            rows.AppendLine("<td class='tot-label'>" + EditionHtmlEncodeur.Html(libelle) + "</td>");
            rows.AppendLine("<td class='num'>" + EditionMontantsFormatteur.Formater(deb, BRIDATOEnumEditionStyleMontant.Total) + "</td>");
            rows.AppendLine("<td class='centerTxt'></td>");
            rows.AppendLine("<td class='num'>" + EditionMontantsFormatteur.Formater(cre, BRIDATOEnumEditionStyleMontant.Total) + "</td>");
            rows.AppendLine("<td class='num'>" + EditionMontantsFormatteur.Formater(solde, BRIDATOEnumEditionStyleMontant.Total) + "</td>");
            rows.AppendLine("</tr>");
        }

        /// <summary>
        /// Writes nothing for a null summary. Otherwise it writes a spacer and three rows for
        /// carried-forward, movement and overall totals, each with its balance as debit minus
        /// credit.
        /// </summary>
        private static void AjouterSynthese(StringBuilder rows, GrandLivreSyntheseImpression s)
        {
            if (s == null) return;

            decimal soldeReports = s.TotalReportsDebit - s.TotalReportsCredit;
            decimal soldeMouvements = s.TotalMouvementsDebit - s.TotalMouvementsCredit;
            decimal soldeGeneral = s.TotalGeneralDebit - s.TotalGeneralCredit;

            rows.AppendLine("<tr class='row-gap'><td colspan='8'></td></tr>");
            AjouterLigneSynthese(rows, "Total des reports", s.TotalReportsDebit, s.TotalReportsCredit, soldeReports, "synth-first");
            AjouterLigneSynthese(rows, "Total des mouvements", s.TotalMouvementsDebit, s.TotalMouvementsCredit, soldeMouvements, "synth-mid");
            AjouterLigneSynthese(rows, "Total du Grand-Livre", s.TotalGeneralDebit, s.TotalGeneralCredit, soldeGeneral, "synth-last");
        }

        /// <summary>
        /// One summary row with the total row's cell layout; extraClass is added to the row's class
        /// list to mark its place in the block.
        /// </summary>
        private static void AjouterLigneSynthese(StringBuilder rows, string lib, decimal deb, decimal cre, decimal solde, string extraClass)
        {
            rows.AppendLine("<tr class='row-total synth " + extraClass + "'>");
            rows.AppendLine("<td colspan='3' class='tot-pad'></td>");
            rows.AppendLine("<td class='tot-label'>" + EditionHtmlEncodeur.Html(lib) + "</td>");
            rows.AppendLine("<td class='num'>" + EditionMontantsFormatteur.Formater(deb, BRIDATOEnumEditionStyleMontant.Total) + "</td>");
            rows.AppendLine("<td class='centerTxt'></td>");
            rows.AppendLine("<td class='num'>" + EditionMontantsFormatteur.Formater(cre, BRIDATOEnumEditionStyleMontant.Total) + "</td>");
            rows.AppendLine("<td class='num'>" + EditionMontantsFormatteur.Formater(solde, BRIDATOEnumEditionStyleMontant.Total) + "</td>");
            rows.AppendLine("</tr>");
        }

        /// <summary>
        /// Null or empty input gives empty text. Otherwise the trimmed label is kept if it fits; if
        /// not, its first 40 characters are kept, trailing spaces removed and "..." added, so a
        /// result can be 43 characters long.
        /// </summary>
        private static string TronquerLibelleGrandLivre(string libelle)
        {
            if (string.IsNullOrEmpty(libelle)) return string.Empty;

            string txt = libelle.Trim();
            if (txt.Length <= LongueurMaxLibelleGrandLivre) return txt;

            return txt.Substring(0, LongueurMaxLibelleGrandLivre).TrimEnd() + "...";
        }

        /// <summary>
        /// Gives the trimmed lettering code, prefixed with an asterisk when the line is lettered in
        /// the following year: "AB" becomes "* AB", and an empty code becomes "*" alone. A null
        /// line gives empty text.
        /// </summary>
        private static string FormaterLettrage(GrandLivreLigneImpression ligne)
        {
            if (ligne == null) return string.Empty;

            string lettrage = (ligne.Lettrage ?? string.Empty).Trim();
            if (!ligne.LettrageNPlus1) return lettrage;

            if (string.IsNullOrWhiteSpace(lettrage)) return "*";
            return "* " + lettrage;
        }

        /// <summary>
        /// An unset (default) DateTime prints as an empty cell; any other date prints as
        /// day/month/year in the culture from EditionCulture.Fr.
        /// </summary>
        private static string FormatDate(DateTime d)
        {
            if (d == default(DateTime)) return "";
            return d.ToString("dd/MM/yyyy", EditionCulture.Fr);
        }
    }
}
