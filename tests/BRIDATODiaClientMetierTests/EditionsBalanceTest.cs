/*
 * Runs the accounting editions end to end: a general-account balance, a balance whose period spans
 * the history and current tables, account extracts in PDF and CSV, and an aged balance with
 * progressive allocation. Each test creates its own temporary D_Compta database, inserts a few
 * accounts and entries, and connects to it. It then builds an EditionRequest with the edition's
 * parameters and a context holding the dossier code and that connection, and waits synchronously
 * on Editions.RenderAsync. It checks the CSV decoded as code page 1252, or the PDF converted to
 * text by pdftotext. Finally it drops the database whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.SQL;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Editions de la comptabilité publiée (Editions.RenderAsync) : balance des comptes généraux en
    /// CSV et en PDF (modèle embarqué TemplatesEditions/balance imprimé par wkhtmltopdf, relu par
    /// pdftotext) sur une base D_Compta créée à partir de 012 sql/D_Compta.sql.
    /// </summary>
    [TestClass]
    public class EditionsBalanceTest
    {
        [TestMethod]
        public void Balance_CsvEtPdfDesComptesGenerauxSurLaPeriode()
        {
            // Each test uses its own database name, so the tests do not share any rows.
            var baseCompta = new BaseDiaClientTemporaire("zz016_edition", "D_Compta.sql");
            // Inside the January to March period, 512000 gets a debit of 250.50 and a credit of
            // 100, 607000 gets a debit of 100, and 706000 gets a credit of 250.50 + 30 = 280.50.
            // The April entry of 40 falls outside the period, and CDUPONT is not a general
            // account.
            baseCompta.Execute("INSERT INTO compte (cpt_code, cpt_lib, cpt_regroup_ec, cpt_type_tva) VALUES ('512000', 'Banque', NULL, NULL), ('607000', 'Achats', NULL, 'D'), ('706000', 'Ventes', 'VT', 'E'), ('CDUPONT', 'Dupont', NULL, NULL);"
                + "INSERT INTO ecriture (ecr_code, ecr_annee, ecr_mois, ecr_ref, jnl_code) VALUES (1, 2024, 1, '', 'AC'), (2, 2024, 2, '', 'VT'), (3, 2024, 4, '', 'AC'), (4, 2024, 3, '', 'VT');"
                + "INSERT INTO ligne_ecriture (le_code, ecr_code, le_jour, cpt_code, le_deb_piv, le_cre_piv) VALUES"
                + " (1, 1, 15, '607000', 100, 0), (2, 1, 15, '512000', 0, 100),"
                + " (3, 2, 10, '512000', 250.5, 0), (4, 2, 10, '706000', 0, 250.5),"
                + " (5, 3, 2, '607000', 40, 0), (6, 3, 2, '512000', 0, 40),"   // avril : hors période
                + " (7, 4, 5, 'CDUPONT', 30, 0), (8, 4, 5, '706000', 0, 30)");
            try
            {
                var cnx = new BRIDATOBddMySQLCnx();
                Assert.IsTrue(cnx.Connect(BaseDiaClientTemporaire.User, BaseDiaClientTemporaire.Pass, BaseDiaClientTemporaire.Serveur, baseCompta.sBase, false));
                // Requests the general-account balance over the first quarter in both formats. The
                // context pairs the dossier code with the open connection.
                var requete = new EditionRequest<BalanceParams>(EditionDocument.Balance, new BalanceParams
                {
                    TypeComptes = EditionComptesType.General,
                    DateDebut = new DateTime(2024, 1, 1),
                    DateFin = new DateTime(2024, 3, 31)
                })
                { GenerateCsv = true, GeneratePdf = true, Contexte = new ContexteEditionICompte("DOS1", cnx) };

                // Blocks on the async call so the test method can stay synchronous.
                EditionResult res = Editions.RenderAsync(requete, CancellationToken.None).GetAwaiter().GetResult();
                // The result is already in memory, so the connection can be closed before the
                // assertions run.
                cnx.Deconnect();

                Assert.AreEqual("BalanceGeneraux.csv", res.CsvFileName);
                // Sommes du 1er janvier au 31 mars, le tiers CDUPONT hors des comptes généraux
                string attendu = string.Join(Environment.NewLine,
                    "Compte;Libellé;Débit-01/01/2024-31/03/2024;Crédit-01/01/2024-31/03/2024;Code regr;Deb/Enc",
                    "512000;Banque;       250,50;       100,00;;",
                    "607000;Achats;       100,00;         0,00;;D",
                    "706000;Ventes;         0,00;       280,50;VT;E") + Environment.NewLine;
                // Amounts are right-aligned in 13 characters with a comma decimal, and the last
                // line also ends with a newline. Code page 1252 must be used to read back the
                // accented header.
                Assert.AreEqual(attendu, Encoding.GetEncoding(1252).GetString(res.CsvBytes));

                // Le PDF : l'en-tête du modèle et les mêmes comptes et sommes
                string pdf = Path.GetTempFileName();
                File.WriteAllBytes(pdf, res.PdfBytes);
                // -layout keeps the columns on the same line, which lets the regexes below match
                // with \s+, and "-" sends the text to standard output.
                var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-layout " + pdf + " -") { UseShellExecute = false, RedirectStandardOutput = true });
                // Standard output is read to the end before WaitForExit, so a full pipe buffer
                // cannot block the child process.
                string texte = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
                File.Delete(pdf);
                StringAssert.Contains(texte, "Balance des comptes Généraux");
                StringAssert.Contains(texte, "Du 01/01/2024 au 31/03/2024");
                // The PDF shows the net balance: 250.50 debit − 100 credit = 150.50.
                StringAssert.Matches(texte, new Regex(@"512000\s+Banque\s+150,50"));
                StringAssert.Matches(texte, new Regex(@"607000\s+Achats\s+100,00"));
                StringAssert.Matches(texte, new Regex(@"706000\s+Ventes\s+280,50"));
            }
            finally { baseCompta.Supprime(); }
        }

        [TestMethod]
        public void Balance_PeriodeSurHistoriqueEtCourant_SommeLesDeuxSources()
        {
            var baseCompta = new BaseDiaClientTemporaire("zz016_edhist", "D_Compta.sql");
            // A December entry of 50 is placed in the histo_ tables and a January entry of 100 in
            // the current ones.
            baseCompta.Execute("INSERT INTO compte (cpt_code, cpt_lib) VALUES ('512000', 'Banque'), ('607000', 'Achats');"
                + "INSERT INTO ecriture (ecr_code, ecr_annee, ecr_mois, ecr_ref, jnl_code) VALUES (1, 2024, 1, '', 'AC');"
                + "INSERT INTO ligne_ecriture (le_code, ecr_code, le_jour, cpt_code, le_deb_piv, le_cre_piv) VALUES (1, 1, 15, '607000', 100, 0), (2, 1, 15, '512000', 0, 100);"
                + "INSERT INTO histo_ecriture (he_code, he_annee, he_mois, jnl_code) VALUES (1, 2023, 12, 'AC');"
                + "INSERT INTO histo_ligne_ecriture (hle_code, he_code, hle_jour, cpt_code, hle_deb_piv, hle_cre_piv) VALUES (1, 1, 10, '607000', 50, 0), (2, 1, 10, '512000', 0, 50)");
            try
            {
                var cnx = new BRIDATOBddMySQLCnx();
                Assert.IsTrue(cnx.Connect(BaseDiaClientTemporaire.User, BaseDiaClientTemporaire.Pass, BaseDiaClientTemporaire.Serveur, baseCompta.sBase, false));
                var requete = new EditionRequest<BalanceParams>(EditionDocument.Balance, new BalanceParams
                {
                    TypeComptes = EditionComptesType.General,
                    DateDebut = new DateTime(2023, 12, 1),
                    DateFin = new DateTime(2024, 1, 31)
                })
                { GenerateCsv = true, Contexte = new ContexteEditionICompte("DOS1", cnx) };

                EditionResult res = Editions.RenderAsync(requete, CancellationToken.None).GetAwaiter().GetResult();
                cnx.Deconnect();

                // Décembre (historique) et janvier (courant) sont tous deux sommés
                string csv = Encoding.GetEncoding(1252).GetString(res.CsvBytes);
                // 512000 credit = 100 + 50 = 150, with both months summed.
                StringAssert.Contains(csv, "512000;Banque;         0,00;       150,00;");
                // 607000 debit = 100 + 50 = 150.
                StringAssert.Contains(csv, "607000;Achats;       150,00;         0,00;");
            }
            finally { baseCompta.Supprime(); }
        }

        [TestMethod]
        public void ExtraitCompte_EcritureSansReference_EstEditee()
        {
            var baseCompta = new BaseDiaClientTemporaire("zz016_edextr", "D_Compta.sql");
            // ecr_ref is NULL here, whereas the other tests store ''. The journal row is inserted
            // as well.
            baseCompta.Execute("INSERT INTO journal (jnl_code, jnl_lib, jnl_nature) VALUES ('AC', 'Achats', 1);"
                + "INSERT INTO compte (cpt_code, cpt_lib) VALUES ('512000', 'Banque'), ('607000', 'Achats');"
                + "INSERT INTO ecriture (ecr_code, ecr_annee, ecr_mois, ecr_ref, jnl_code) VALUES (1, 2024, 1, NULL, 'AC');"
                + "INSERT INTO ligne_ecriture (le_code, ecr_code, le_jour, cpt_code, le_deb_piv, le_cre_piv) VALUES (1, 1, 15, '607000', 123.45, 0), (2, 1, 15, '512000', 0, 123.45)");
            try
            {
                var cnx = new BRIDATOBddMySQLCnx();
                Assert.IsTrue(cnx.Connect(BaseDiaClientTemporaire.User, BaseDiaClientTemporaire.Pass, BaseDiaClientTemporaire.Serveur, baseCompta.sBase, false));
                // Extract of 512000 over January with lettering, as PDF only.
                var requete = new EditionRequest<ExtraitCompteParams>(EditionDocument.ExtraitCompte, new ExtraitCompteParams
                {
                    CodeCompte = "512000",
                    Lettrage = true,
                    DateDebut = new DateTime(2024, 1, 1),
                    DateFin = new DateTime(2024, 1, 31)
                })
                { GeneratePdf = true, Contexte = new ContexteEditionICompte("DOS1", cnx) };

                EditionResult res = Editions.RenderAsync(requete, CancellationToken.None).GetAwaiter().GetResult();
                cnx.Deconnect();

                // L'écriture courante sans référence (ECR_REF NULL) n'est pas une simulation
                string pdf = Path.GetTempFileName();
                File.WriteAllBytes(pdf, res.PdfBytes);
                var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-layout " + pdf + " -") { UseShellExecute = false, RedirectStandardOutput = true });
                string texte = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
                File.Delete(pdf);
                // 123,45 is the amount of the single entry, printed in French decimal format.
                StringAssert.Contains(texte, "123,45");
            }
            finally { baseCompta.Supprime(); }
        }

        [TestMethod]
        public void ExtraitCompte_CsvModeEncours_GardeLesDatesDeLaDemande()
        {
            var baseCompta = new BaseDiaClientTemporaire("zz016_edencours", "D_Compta.sql");
            baseCompta.Execute("INSERT INTO journal (jnl_code, jnl_lib, jnl_nature) VALUES ('AC', 'Achats', 1);"
                + "INSERT INTO compte (cpt_code, cpt_lib) VALUES ('512000', 'Banque'), ('607000', 'Achats');"
                + "INSERT INTO ecriture (ecr_code, ecr_annee, ecr_mois, ecr_ref, jnl_code) VALUES (1, 2024, 1, '', 'AC');"
                + "INSERT INTO ligne_ecriture (le_code, ecr_code, le_jour, cpt_code, le_deb_piv, le_cre_piv) VALUES (1, 1, 15, '607000', 123.45, 0), (2, 1, 15, '512000', 0, 123.45)");
            try
            {
                var cnx = new BRIDATOBddMySQLCnx();
                Assert.IsTrue(cnx.Connect(BaseDiaClientTemporaire.User, BaseDiaClientTemporaire.Pass, BaseDiaClientTemporaire.Serveur, baseCompta.sBase, false));
                // Same extract, but as CSV in Encours mode over the same January period.
                var requete = new EditionRequest<ExtraitCompteParams>(EditionDocument.ExtraitCompte, new ExtraitCompteParams
                {
                    CodeCompte = "512000",
                    Lettrage = true,
                    ModeCsvMetier = BRIDATOEnumExtraitCompteModeCsvMetier.Encours,
                    DateDebut = new DateTime(2024, 1, 1),
                    DateFin = new DateTime(2024, 1, 31)
                })
                { GenerateCsv = true, Contexte = new ContexteEditionICompte("DOS1", cnx) };

                EditionResult res = Editions.RenderAsync(requete, CancellationToken.None).GetAwaiter().GetResult();
                cnx.Deconnect();

                // Le mode Encours édite la période demandée, comme une date libre
                StringAssert.Contains(Encoding.GetEncoding(1252).GetString(res.CsvBytes), "512000;Banque;AC;");
            }
            finally { baseCompta.Supprime(); }
        }

        [TestMethod]
        public void BalanceAgee_VentilationProgressive_CumuleDepuisLaTrancheLaPlusAncienne()
        {
            var baseCompta = new BaseDiaClientTemporaire("zz016_edbalag", "D_Compta.sql");
            // Client account with a January invoice of 100, a March invoice of 50 and a March
            // payment of 80. All three have an empty le_let, so none of them is lettered.
            baseCompta.Execute("INSERT INTO journal (jnl_code, jnl_lib, jnl_nature) VALUES ('VT', 'Ventes', 1);"
                + "INSERT INTO compte (cpt_code, cpt_lib) VALUES ('CDUPONT', 'Dupont');"
                + "INSERT INTO ecriture (ecr_code, ecr_annee, ecr_mois, ecr_ref, jnl_code) VALUES (1, 2024, 1, '', 'VT'), (2, 2024, 3, '', 'VT');"
                + "INSERT INTO ligne_ecriture (le_code, ecr_code, le_jour, cpt_code, le_deb_piv, le_cre_piv, le_let) VALUES"
                + " (1, 1, 15, 'CDUPONT', 100, 0, ''), (2, 2, 10, 'CDUPONT', 50, 0, ''), (3, 2, 20, 'CDUPONT', 0, 80, '')");
            try
            {
                var cnx = new BRIDATOBddMySQLCnx();
                Assert.IsTrue(cnx.Connect(BaseDiaClientTemporaire.User, BaseDiaClientTemporaire.Pass, BaseDiaClientTemporaire.Serveur, baseCompta.sBase, false));
                // Client accounts whose codes sort between "C" and "CZZZZZZZZZZZZ", in centralized
                // form, with payments allocated progressively over the first quarter.
                var requete = new EditionRequest<BalanceAgeeParams>(EditionDocument.BalanceAgee, new BalanceAgeeParams
                {
                    TypeComptes = EditionComptesType.Client,
                    CompteDebutClients = "C",
                    CompteFinClients = "CZZZZZZZZZZZZ",
                    TypeEdition = BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeEdition.Centralisee,
                    VentilationReglements = true,
                    TypeVentilation = BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeVentilation.Progressive,
                    DateDebut = new DateTime(2024, 1, 1),
                    DateFin = new DateTime(2024, 3, 31)
                })
                { GeneratePdf = true, Contexte = new ContexteEditionICompte("DOS1", cnx) };

                EditionResult res = Editions.RenderAsync(requete, CancellationToken.None).GetAwaiter().GetResult();
                cnx.Deconnect();

                // Règlement de 80 imputé sur la facture la plus ancienne (100 en tranche 3, reste 20),
                // tranches cumulées : 70, 20, 20 ; le total reste le solde du compte, 70.
                string pdf = Path.GetTempFileName();
                File.WriteAllBytes(pdf, res.PdfBytes);
                var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-layout " + pdf + " -") { UseShellExecute = false, RedirectStandardOutput = true });
                string texte = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
                File.Delete(pdf);
                // The total is 100 + 50 − 80 = 70. The oldest tranche keeps 100 − 80 = 20, and the
                // first tranche column adds the March 50 to reach 70.
                StringAssert.Matches(texte, new Regex(@"CDUPONT\s+Dupont\s+70,00\s+70,00\s+20,00\s+20,00"));
            }
            finally { baseCompta.Supprime(); }
        }
    }
}
