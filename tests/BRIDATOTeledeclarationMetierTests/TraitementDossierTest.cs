/*
 * Runs TraitementDossier end to end against throwaway MySQL databases and a local HTTP server
 * started from a Python script. Initialiser makes a random suffix so that the database names, the
 * dossier codes and the system account belong to this run only. It then loads both schemas, seeds
 * five client addresses and points BRIDATO_URL_NETENTREPRISES at the server. Each test uses
 * Dossier to connect to one address and attach accounts, and DsnADeposer to put a DSN in the GED.
 * It then runs TraitementDossier and checks the GED and the DSN state in the payroll database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.BridatoPaie.GED;
using BRIDATO.DiaClient.Metier.Entite;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.Teledeclaration.Metier.BRIDATOException;
using BRIDATO.Teledeclaration.Metier.NetEntreprise;
using BRIDATO.Teledeclaration.Metier.Traitements;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

namespace BRIDATOTeledeclarationMetierTests
{
    /// <summary>
    /// Télédéclaration DSN d'un dossier (TraitementDossier) sur une base DiaClient créée depuis 003
    /// Schema/DiaClient.sql, la base paie du dossier (stubs/PaieExpert/Schema/paie.sql) et le
    /// stand-in Net-Entreprises (stubs/NetEntreprises) lancé sur un port libre.
    /// </summary>
    [TestClass]
    public class TraitementDossierTest
    {
        /// <summary>
        /// Setup and cleanup credentials only; the code under test connects with sCompteSysteme
        /// instead.
        /// </summary>
        const string Serveur = "127.0.0.1", User = "bridato", Pass = "bridato";
        /// <summary>
        /// Set once in Initialiser and shared by every test. sBasePaie is built from sCode in lower
        /// case, e.g. suffix 1a2b3c4d gives code TD1a2b3c4d and database paie_td1a2b3c4d.
        /// </summary>
        static string sBase, sBasePaie, sCode, sCompteSysteme;
        static Process standIn;

        [ClassInitialize]
        public static void Initialiser(TestContext ctx)
        {
            // The first 8 hex digits of a GUID make every name unique to this run, so leftovers
            // from an interrupted run do not clash with it.
            string suffixe = Guid.NewGuid().ToString("N").Substring(0, 8);
            sBase = "diaclient_tele_" + suffixe;
            sCode = "TD" + suffixe;
            sBasePaie = "paie_" + sCode.ToLower();
            // Compte système du traitement : un administrateur (acdsys...), seul admis par les outils
            // MySQL de 006 qui ouvrent la base paie du dossier.
            sCompteSysteme = "acdsys" + suffixe;
            // Runs with no database selected because it creates both databases. The account gets
            // privileges on every database, so one login reaches DiaClient and the payroll base.
            Executer(null, $"CREATE USER '{sCompteSysteme}'@'127.0.0.1' IDENTIFIED BY '{sCompteSysteme}'; GRANT ALL PRIVILEGES ON *.* TO '{sCompteSysteme}'@'127.0.0.1';" +
                $"CREATE DATABASE {sBase}; CREATE DATABASE {sBasePaie}");
            // The schema scripts go through Executer's splitter, which also handles the DELIMITER
            // blocks that triggers use.
            Executer(sBase, File.ReadAllText(Chemin("Schema", "DiaClient.sql")));
            Executer(sBasePaie, File.ReadAllText(Chemin("Schema", "paie.sql")));
            // Addresses 1 to 5 give one dossier per scenario. All of them carry the SIRET that
            // CompteNE uses, and their codes differ by a trailing letter.
            Executer(sBase, "INSERT INTO GENRE (GENRE_CODE, GENRE_LIBELLE) VALUES ('CLI', 'Client'); INSERT INTO COLLAB (COL_CODE, COL_NOM) VALUES ('ADMIN', 'Administrateur');" +
                $"INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, GENRE_CODE, ADR_SIRET) VALUES (1, '{sCode}', 'Dupont', 'CLI', '12345678200010')," +
                $" (2, '{sCode}B', 'Durand', 'CLI', '12345678200010'), (3, '{sCode}C', 'Martin', 'CLI', '12345678200010'), (4, '{sCode}D', 'Petit', 'CLI', '12345678200010'), (5, '{sCode}E', 'Leroy', 'CLI', '12345678200010')");

            // Port 0 lets the OS pick a free port. The listener is stopped at once so that the
            // Python process can bind that port.
            var ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            int port = ((IPEndPoint)ecoute.LocalEndpoint).Port;
            ecoute.Stop();
            // Standard output is redirected so that the first line the script prints can be waited
            // on.
            standIn = Process.Start(new ProcessStartInfo("python3", $"\"{Chemin("NetEntreprises", "netentreprises.py")}\" --port {port}") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints a line, which the tests take to mean it is listening
            // before any test starts.
            standIn.StandardOutput.ReadLine();
            // Set for the whole test process, so every test talks to this port.
            Environment.SetEnvironmentVariable("BRIDATO_URL_NETENTREPRISES", "http://127.0.0.1:" + port);
        }

        [ClassCleanup]
        public static void Nettoyer()
        {
            // standIn is still null if Initialiser failed before starting the process.
            standIn?.Kill();
            Executer(null, $"DROP DATABASE IF EXISTS {sBase}; DROP DATABASE IF EXISTS {sBasePaie}; DROP USER IF EXISTS '{sCompteSysteme}'@'127.0.0.1'");
        }

        /// <summary>
        /// Paths under the test output directory, e.g. Chemin("Schema", "paie.sql") gives
        /// BaseDirectory/Schema/paie.sql.
        /// </summary>
        static string Chemin(params string[] morceaux) => Path.Combine(new[] { AppDomain.CurrentDomain.BaseDirectory }.Concat(morceaux).ToArray());

        /// <summary>
        /// Runs a multi-statement script one statement at a time on a new connection. It returns
        /// the ExecuteScalar result of the last non-blank statement, or null if there is none.
        /// </summary>
        static object Executer(string sNomBase, string script)
        {
            object resultat = null;
            // The database name is added to the connection string only when sNomBase is not null,
            // which lets setup and cleanup run at server level.
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}" + (sNomBase == null ? "" : ";database=" + sNomBase)))
            {
                // Whole-line -- comments are removed first. After that, each match is either a
                // DELIMITER block split on its own delimiter, or (group 3) text up to the next
                // ';'. Blank pieces are skipped.
                c.Open();
                // Instructions séparées par ";" ou par le délimiteur d'un bloc "DELIMITER $$" (triggers).
                foreach (Match bloc in Regex.Matches(Regex.Replace(script, @"^\s*--.*$", "", RegexOptions.Multiline), @"\s*DELIMITER (\S+)\s*(.*?)DELIMITER ;|([^;]+)", RegexOptions.Singleline))
                    foreach (string instruction in bloc.Groups[3].Success ? new[] { bloc.Value } : bloc.Groups[2].Value.Split(new[] { bloc.Groups[1].Value }, StringSplitOptions.None))
                        if (instruction.Trim() != "") resultat = new MySqlCommand(instruction, c).ExecuteScalar();
            }
            // Results of earlier statements are overwritten, so a script ending in a SELECT
            // returns that value, as the DSN_I_ETAT check relies on.
            return resultat;
        }

        /// <summary>Connexion système au dossier, avec son compte de télédéclaration.</summary>
        static BRIDATOBddDiaClientCnx Dossier(long adrId, Action<BRIDATOMetierTeledeclaration, BRIDATOEnrAdresse> compte)
        {
            // Logs in with the run's system account, not the setup user; if the login fails, the
            // assertion shows the connection's last error.
            var cnx = new BRIDATOBddDiaClientCnx(Serveur, sBase, sCompteSysteme, sCompteSysteme);
            Assert.IsTrue(cnx.ConnectSystem(), cnx.err_DernierMsgErreur);
            Assert.IsTrue(cnx.changeDossierCourant(adrId));
            // The callback gets a business object on this connection and the selected address, so
            // a test attaches its accounts before TraitementDossier runs.
            compte(new BRIDATOMetierTeledeclaration(cnx), cnx.adresseEnCours);
            return cnx;
        }

        /// <summary>
        /// The SIRET matches the seeded addresses. test defaults to true, and false selects the
        /// production server, which the third test expects to be refused.
        /// </summary>
        static BRIDATOEntiteCompteNetEntreprise CompteNE(string motDePasse, bool test = true) => new BRIDATOEntiteCompteNetEntreprise
        { Siret = "12345678200010", Nom = "DECLARANT", Prenom = "TEST", MotDePasse = motDePasse, Regime = BRIDATOEnumRegimeNetEntreprise.General, ServeurDeTest = test };

        /// <summary>Dépose en GED ("A Déposer") une DSN mensuelle de test du dossier.</summary>
        static BRIDATOMetierGedTeledeclarationDsn DsnADeposer(BRIDATOBddDiaClientCnx cnx, int idDsn)
        {
            // Written to the temp directory and deleted right after AjouterDsnADeposer, so the GED
            // must keep its own copy for later reads.
            string fichier = Path.Combine(Path.GetTempPath(), $"dsn_{sCode}_{idDsn}.txt");
            // Written in ISO-8859-1, one "rubric,'value'" line per entry.
            File.WriteAllLines(fichier, new[] {
                "S10.G00.00.001,'BRIDATO Paie'", "S10.G00.00.002,'BRIDATO'", "S10.G00.00.003,'1.0'", "S10.G00.00.005,'02'", "S10.G00.00.006,'P26V01'",
                "S10.G00.01.001,'123456782'", "S10.G00.01.002,'00010'", "S20.G00.05.001,'01'", "S20.G00.05.002,'01'", "S20.G00.05.005,'01112026'",
                "S21.G00.06.001,'123456782'", "S21.G00.06.002,'00010'", "S90.G00.90.001,'13'" }, System.Text.Encoding.GetEncoding("ISO-8859-1"));
            var ged = new BRIDATOMetierGedTeledeclarationDsn(cnx);
            // The DSN_ID criterion ties this document to the DONNEES_SUPERVISEUR_DSN row and to
            // the history lookups by DSN id.
            ged.AjouterDsnADeposer(new FileInfo(fichier), new Dictionary<string, string> { { "DSN_ID", idDsn.ToString() } }, cnx.iAdrIdEnCours);
            File.Delete(fichier);
            return ged;
        }

        /// <summary>
        /// Single throws if the document lacks the criterion or has it twice, so a missing
        /// criterion fails the test.
        /// </summary>
        static string Critere(BRIDATOEnrDoc_arbo_adr doc, string code) => doc.criteres.Single(c => c.sCodeCritere == code).sValeur;

        [TestMethod]
        public void Teledeclaration_DsnDeposeeEtCertificatDeConformiteRangeEnGed()
        {
            var cnx = Dossier(1, (metier, adresse) => metier.AjouterCompteNetEntreprise(adresse, CompteNE("Dsn-Test-01")));
            var ged = DsnADeposer(cnx, 7);
            // A row for DSN 7 in an initial state, which the conformity certificate must move to
            // CertifOK.
            Executer(sBasePaie, "INSERT INTO DONNEES_SUPERVISEUR_DSN (DSN_ID, DSN_PERIODE, DSN_I_ETAT) VALUES (7, '202611', 2)");
            // Shared by the three runs below and keyed by account. It keeps fetched responses from
            // one run to the next.
            var reponses = new Dictionary<CompteNE, ReponseListeNE>();

            new TraitementDossier(cnx, () => false, reponses).Executer();

            // After a successful deposit, nothing is left waiting for address 1.
            Assert.AreEqual(0, ged.GetDsnADeposer(1).Length);
            var historique = ged.RecupererDocumentsDsnHistoriqueParDsnId(new[] { 7 }, 1).Single();
            // The flux id recorded in the history document is the key for the report lookups that
            // follow.
            string idFlux = Critere(historique, "FLUX_ID");
            // DATE_DEPOT : l'heure d'enregistrement que le stand-in vient de donner, sur 24 heures.
            Assert.AreEqual(0, (int)(DateTime.Now - DateTime.ParseExact(Critere(historique, "DATE_DEPOT"), "yyyyMMddHHmmss", null)).TotalHours);
            var rapport = ged.RecupererRapportsDsn("FLUX_ID", idFlux, 1).Single();
            // Nature 11, status OK and DSN id 7 are compared as one string, so a failure shows all
            // three.
            Assert.AreEqual("11 OK 7", $"{Critere(rapport, "NATURE")} {Critere(rapport, "STATUT")} {Critere(rapport, "DSN_ID")}");
            // The stored report file must carry the same flux id as the deposit.
            StringAssert.Contains(File.ReadAllText(ged.RecupererFichierDocument(rapport).FullName), $"idflux=\"{idFlux}\"");
            // Certificat conforme : la DSN en attente passe à CertifOK.
            Assert.AreEqual((int)BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.CertifOK, Convert.ToInt32(Executer(sBasePaie, "SELECT DSN_I_ETAT FROM DONNEES_SUPERVISEUR_DSN WHERE DSN_ID=7")));

            // Un autre dossier du même compte : le retour, qui n'est pas le sien, reste en cache
            // pendant que ses fiches de paramétrage sont demandées.
            new TraitementDossier(Dossier(4, (metier, adresse) => metier.AjouterCompteNetEntreprise(adresse, CompteNE("Dsn-Test-01"))), () => false, reponses).Executer();
            // Address 4 has no DSN of its own, so the cache still holds one response with exactly
            // one return, for idFlux.
            Assert.AreEqual(idFlux, reponses.Single().Value.Retours.Items.Single().id);

            // Passage suivant du service : le retour, toujours listé, est déjà à jour en GED.
            new TraitementDossier(cnx, () => false, reponses).Executer();
            // Running address 1 again must not add a second report for the same flux, and it
            // empties the cache.
            Assert.AreEqual(1, ged.RecupererRapportsDsn("FLUX_ID", idFlux, 1).Length);
            Assert.AreEqual(0, reponses.Count);
        }

        [TestMethod]
        public void Depot_ConnexionRefusee_LaDsnResteADeposer()
        {
            // Wrong password, so the server refuses the login.
            var cnx = Dossier(2, (metier, adresse) => metier.AjouterCompteNetEntreprise(adresse, CompteNE("mauvais")));
            var ged = DsnADeposer(cnx, 8);

            new TraitementDossier(cnx, () => false, new Dictionary<CompteNE, ReponseListeNE>()).Executer();

            // The DSN is still waiting with its DSN_ID criterion, and no history document exists
            // for it after the failed login.
            Assert.AreEqual(8, int.Parse(Critere(ged.GetDsnADeposer(2, new BRIDATOGedFiltre { Criteres = true }).Single(), "DSN_ID")));
            Assert.AreEqual(0, ged.RecupererDocumentsDsnHistoriqueParDsnId(new[] { 8 }, 2).Length);
        }

        [TestMethod]
        public void Executer_ServeurDeProductionEtJeDeclareNonPrisEnCharge()
        {
            // ServeurDeTest is false, so the production server is refused with
            // ExceptionCompteInvalide.
            var cnx = Dossier(3, (metier, adresse) => metier.AjouterCompteNetEntreprise(adresse, CompteNE("Dsn-Test-01", false)));
            Assert.ThrowsException<ExceptionCompteInvalide>(() => new TraitementDossier(cnx, () => false, new Dictionary<CompteNE, ReponseListeNE>()).Executer());

            // Un compte JeDéclare l'emporte sur le compte Net-Entreprises.
            new BRIDATOMetierTeledeclaration(cnx).AjouterCompteJeDeclare(cnx.adresseEnCours, new BRIDATOEntiteCompteJeDeclare { Identifiant = "JD", MotDePasse = "x" });
            // With a JeDeclare account on the same address, the run reaches
            // NotImplementedException instead of the account error.
            Assert.ThrowsException<NotImplementedException>(() => new TraitementDossier(cnx, () => false, new Dictionary<CompteNE, ReponseListeNE>()).Executer());

            // Un dossier sans compte ni société : rien n'est configuré, rien n'échoue.
            new TraitementDossier(Dossier(5, (metier, adresse) => { }), () => false, new Dictionary<CompteNE, ReponseListeNE>()).Executer();
        }
    }
}
