/*
 * Runs the payroll service as a real mono-service process, one per test, over databases built once
 * for the class. These are a DiaClient base with one environment, company and dossier address; the
 * shared c_paieacd settings base; and the dossier's payroll base with one employee, contract,
 * bulletin and leave. Static names and ids set by CreerBases feed every helper, the param.config
 * that Instance writes, and the tests. Each test configures and starts an Instance, calls it over
 * net.tcp, and checks its journal, logs and database rows. SupprimerBases kills leftover sessions,
 * then drops everything.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;
using Bridato.PaieExpert.WindowsService.Config;
using Bridato.PaieExpert.WindowsService.MiseAJour;
using Bridato.PaieExpert.WindowsService.ServiceWCF;
using BRIDATO.BaseSysteme.Gestion.Parametres.Modele;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.BridatoPaie;
using BRIDATO.PaieExpert.Calcul.TraitementMensuel;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.PaieExpert.Metier;
using BRIDATO.Util;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

namespace BridatoPaieExpertWindowsServiceTests
{
    /// <summary>
    /// Le service de paie lancé comme ses utilisateurs le lancent (mono-service sur l'exe avec
    /// -FILE=param.config), sur une base DiaClient de test (Schema/DiaClient.sql de 003) et le
    /// MariaDB local ; ses opérations WCF sont appelées par net.tcp.
    /// </summary>
    [TestClass]
    public class ServicePaieTest
    {
        const string Serveur = "127.0.0.1", User = "bridato", Pass = "bridato";
        static readonly string Rep = AppDomain.CurrentDomain.BaseDirectory;
        static string baseDia, env, codeDossier, compteSysteme;
        static long idAdr, idContrat, idEvenement;

        /// <summary>
        /// Each call uses its own connection, sends every statement of sql as one command and binds
        /// named parameters passed as (name, value) pairs. A null sBase connects without a default
        /// database, for server-level statements. AutoEnlist=false keeps the connection out of any
        /// ambient transaction.
        /// </summary>
        static void Sql(string sBase, string sql, params (string, object)[] parametres)
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass};AutoEnlist=false" + (sBase == null ? "" : ";database=" + sBase)))
            {
                c.Open();
                var cmd = new MySqlCommand(sql, c);
                foreach (var p in parametres) cmd.Parameters.AddWithValue(p.Item1, p.Item2);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when no row comes back; callers go
        /// through Convert, which turns null into 0.
        /// </summary>
        static object Valeur(string sBase, string sql)
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass};AutoEnlist=false;database={sBase}"))
            {
                c.Open();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        /// <summary>
        /// Reads the first column of every row over a connection with no default database, so the
        /// query must qualify its tables, as the information_schema query in SupprimerBases does.
        /// </summary>
        static List<object> Liste(string sql)
        {
            var valeurs = new List<object>();
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass};AutoEnlist=false"))
            {
                c.Open();
                using (var r = new MySqlCommand(sql, c).ExecuteReader())
                    while (r.Read()) valeurs.Add(r.GetValue(0));
            }
            return valeurs;
        }

        /// <summary>
        /// The system account's password equals its name, as created in CreerBases.
        /// </summary>
        static BRIDATOBddDiaClientCnx CnxSysteme()
        {
            var cnx = new BRIDATOBddDiaClientCnx(Serveur, baseDia, compteSysteme, compteSysteme, env);
            Assert.IsTrue(cnx.ConnectSystem());
            return cnx;
        }

        /// <summary>Modèle du service de l'environnement, lu en base (paramètre mémo ACDPAIE/SERVICE_CALCUL).</summary>
        static BRIDATOModeleServiceBRIDATOPaieCalcul Modele()
        {
            // PAR_MEMO holds a JSON list with one model per environment. Single throws when this
            // environment has none or several, so a missing model fails the calling test at once.
            string json = (string)Valeur(baseDia, "SELECT PAR_MEMO FROM PARAMETRE WHERE PAR_SECTION='ACDPAIE' AND PAR_ENTREE='SERVICE_CALCUL'");
            return Newtonsoft.Json.JsonConvert.DeserializeObject<List<BRIDATOModeleServiceBRIDATOPaieCalcul>>(json).Single(m => m.Environnement == env);
        }

        [ClassInitialize]
        public static void CreerBases(TestContext ctx)
        {
            // The hex digits are lower case. For an id such as 3fa9c1 this gives
            // diaclient_paie_3fa9c1, environment PT3FA9C1, dossier T3FA9C1 and account
            // acdsys3fa9c1. A lower-case account name keeps its password, equal to the name,
            // intact under the lowercasing noted below.
            string id = Guid.NewGuid().ToString("N").Substring(0, 6);
            baseDia = "diaclient_paie_" + id;
            env = "PT" + id.ToUpper();
            codeDossier = "T" + id.ToUpper();
            // Le compte système du service : un administrateur (acdsys...), seul admis par les outils
            // MySQL de 006 ; l'ORM passe les mots de passe en minuscules.
            compteSysteme = "acdsys" + id;
            // Two statements in one command: the account is created with its name as password,
            // then granted every privilege on every database, including the payroll base created
            // later through the ORM.
            Sql(null, $"CREATE USER '{compteSysteme}'@'127.0.0.1' IDENTIFIED BY '{compteSysteme}'; GRANT ALL PRIVILEGES ON *.* TO '{compteSysteme}'@'127.0.0.1'");
            // Base créée et chargée de Schema/DiaClient.sql ; SupprimerBases la supprime avec les autres.
            new BaseDiaClientTemporaire(baseDia, nomExact: true);
            // The environment, the company that produces payroll in it and the dossier address are
            // chained through @e and SOC_CODE 'S1'. Both service hosts of the environment point at
            // the local server.
            Sql(baseDia, "INSERT INTO ENVIRONNEMENT (ENV_CODE, ENV_SRVCOMMUN_ACDPAIE, ENV_SRVDATA_ACDPAIE) VALUES (@e, '127.0.0.1', '127.0.0.1');" +
                "INSERT INTO SOCIETE (SOC_CODE, SOC_ENV_PRODPAIE) VALUES ('S1', @e); INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, SOC_CODE) VALUES (@c, 'Dossier paie', 'S1')",
                ("@e", env), ("@c", codeDossier));
            // The base is fresh, so the highest ADR_ID is the address just inserted. Its id
            // identifies the dossier in every WCF call.
            idAdr = Convert.ToInt64(Valeur(baseDia, "SELECT MAX(ADR_ID) FROM ADRESSE"));

            // Paramétrage commun : deux cotisations, 20 % du brut à la charge du salarié.
            Sql(null, "DROP DATABASE IF EXISTS c_paieacd; DROP DATABASE IF EXISTS c_superviseur_paie; CREATE DATABASE c_paieacd");
            // c_paieacd and c_superviseur_paie have fixed names shared by every run, hence the
            // drops first; only c_paieacd is recreated. Schema script and rubric rows go in one
            // command. With these rows, the simulated March bulletin later shows VIEIL at -250 on
            // a 2500 gross.
            Sql("c_paieacd", File.ReadAllText(Path.Combine(Rep, "Schema", "c_paieacd.sql")) +
                "\nINSERT INTO RUBRIQUE VALUES ('CSG', 'CSG', 10, 0), ('VIEIL', 'Vieillesse', 10, 15)");

            // The ORM connection is disposed before the raw inserts below.
            using (var cnx = CnxSysteme())
            {
                // Le modèle du service de l'environnement, comme DaldaRa (021) l'enregistre.
                new BRIDATOMetierParamServiceBRIDATOPaie(cnx).SauvegarderModeleServiceBRIDATOPaieCalcul(new BRIDATOModeleServiceBRIDATOPaieCalcul { Environnement = env }, "");
                // The dossier must become current before BRIDATOMetierPaieExpert is built. The
                // object is then discarded, and the inserts that follow expect the dossier's paie_
                // base to exist.
                Assert.IsTrue(cnx.changeDossierCourant(idAdr));
                new BRIDATOMetierPaieExpert(cnx);
            }
            // Un salarié, son contrat (établissement 5), son salaire de base, son bulletin d'avril
            // calculé et un arrêt du 1er au 10 mai.
            string basePaie = "paie_" + codeDossier.ToLower();
            // Ids 1 for employee, contract and event follow from the empty tables. The contract
            // sits in establishment 5, the list the WCF tests pass. The April bulletin (2500
            // gross, 500 contributions, 2000 net, state 1) is the only calculated period.
            Sql(basePaie, "INSERT INTO SALARIE (SAL_NOM, SAL_PRENOM) VALUES ('Martin', 'Anne'); INSERT INTO CONTRAT (SAL_ID, ETAB_ID) VALUES (1, 5);" +
                "INSERT INTO SALAIRE_DE_BASE (CTT_ID, SDB_DATE_EFFET, SDB_MONTANT, SDB_HEURES) VALUES (1, '20240101', 2000, 151.67);" +
                "INSERT INTO BULLETIN (CTT_ID, BUL_PERIODE, BUL_I_ETAT, BUL_BRUT, BUL_COTISATIONS, BUL_NET) VALUES (1, '202404', 1, 2500, 500, 2000);" +
                "INSERT INTO EVENEMENTS (CTT_ID, EVTS_DATE_DEB, EVTS_DATE_FIN, EVTS_COMMENT) VALUES (1, '20240501', '20240510', 'arrêt maladie')");
            // These must equal the auto-increment ids that the inserts above produced.
            idContrat = 1;
            idEvenement = 1;
        }

        [ClassCleanup]
        public static void SupprimerBases()
        {
            // Une connexion de l'ORM de ce processus peut rester au milieu d'une transaction de
            // lecture et bloquer la suppression : on ferme les connexions restées sur ces bases.
            foreach (var id in Liste($"SELECT ID FROM information_schema.PROCESSLIST WHERE ID <> CONNECTION_ID() AND DB IN ('{baseDia}', 'paie_{codeDossier.ToLower()}', 'c_paieacd', 'c_superviseur_paie')"))
                Sql(null, "KILL " + id);
            // Only after the kills can the drops go through. IF EXISTS tolerates a base never
            // created or already dropped by a test.
            Sql(null, $"DROP DATABASE IF EXISTS {baseDia}; DROP DATABASE IF EXISTS paie_{codeDossier.ToLower()}; DROP DATABASE IF EXISTS c_paieacd; DROP DATABASE IF EXISTS c_superviseur_paie");
            // The account goes last, after the databases it was granted on.
            Sql(null, $"DROP USER IF EXISTS '{compteSysteme}'@'127.0.0.1'");
        }

        /// <summary>
        /// Une instance du service : son répertoire (param.config, journal install.rpt, logs), son
        /// port net.tcp ; démarrée par mono-service, arrêtée par SIGTERM.
        /// </summary>
        sealed class Instance : IDisposable
        {
            /// <summary>
            /// A unique directory per instance keeps its config, lock, journal and logs apart from
            /// other instances.
            /// </summary>
            public readonly string Dossier = Path.Combine(Path.GetTempPath(), "paie_" + Guid.NewGuid().ToString("N"));
            public readonly int Port;
            /// <summary>
            /// mono-service writes the running service's process id into this file, which Demarrer
            /// parses.
            /// </summary>
            string Verrou => Path.Combine(Dossier, "service.lock");
            /// <summary>
            /// Empty until the service writes install.rpt, so callers can test Contains on it at
            /// any moment.
            /// </summary>
            public string Journal => File.Exists(Path.Combine(Dossier, "install.rpt")) ? File.ReadAllText(Path.Combine(Dossier, "install.rpt")) : "";
            int pid;

            public Instance(Action<BRIDATOPaieConfiguration> reglages)
            {
                Directory.CreateDirectory(Dossier);
                // Binding port 0 lets the system pick a free port. The listener is stopped at once
                // so the service can bind that number through ServeurService.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                Port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                // The password is stored as AZCrypte55 of the account name. The three Executer
                // flags are off, so the loops stay idle unless a test enables them.
                // SecondesAttenteBoucle = 1 makes loop passes frequent enough for the waits below.
                var config = new BRIDATOPaieConfiguration
                {
                    NomService = "PaieTest", SrvDia = Serveur, BaseDia = baseDia, Utilisateur = compteSysteme,
                    MotDePasse = BRIDATOCryptographie.AZCrypte55(compteSysteme), ServeurService = "localhost:" + Port, Environnement = env,
                    ExecuterCalculBulletin = false, ExecuterCalculDsn = false, ExecuterTeledeclaration = false, SecondesAttenteBoucle = 1
                };
                // The test's changes run after the defaults and override them, as
                // EnvironnementSansModele does with Environnement.
                reglages(config);
                using (var w = new StreamWriter(Path.Combine(Dossier, "param.config")))
                    new XmlSerializer(typeof(BRIDATOPaieConfiguration)).Serialize(w, config);
            }

            /// <summary>Lance le service ; rend vrai quand il a fini de démarrer, faux s'il s'est arrêté avant.</summary>
            public bool Demarrer()
            {
                // -l names the lock file, -d sets the working directory to the test binaries where
                // the service exe sits, and -FILE hands the service its config path.
                var psi = new ProcessStartInfo("mono-service", $"-l:{Verrou} -d:{Rep} BridatoPaieExpertWindowsService.exe -FILE={Path.Combine(Dossier, "param.config")}") { UseShellExecute = false };
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                // The launcher exits once the service runs in the background, so this wait does
                // not cover the service; the pid read from the lock file tracks it afterwards.
                using (var p = Process.Start(psi)) p.WaitForExit();
                // The lock can exist yet still be empty, hence the length check before parsing.
                Assert.IsTrue(Attendre(() => File.Exists(Verrou) && File.ReadAllText(Verrou).Trim().Length > 0, 30));
                pid = int.Parse(File.ReadAllText(Verrou).Trim());
                // The wait ends on the start message or on process death, so a failed start
                // returns early. The journal, not the wait's result, decides the return value.
                Attendre(() => Journal.Contains("le service est démarré") || !EnCours(), 60);
                return Journal.Contains("le service est démarré");
            }

            bool EnCours()
            {
                // GetProcessById throws ArgumentException once no process has this id, which
                // counts as stopped.
                try { return !Process.GetProcessById(pid).HasExited; } catch (ArgumentException) { return false; }
            }

            public void Arreter()
            {
                // pid 0 means no lock was ever read. A second call after a stop does nothing,
                // which lets Dispose follow an explicit Arreter.
                if (pid == 0 || !EnCours()) return;
                // SIGTERM lets the service shut down and write its stop message, which
                // DemarrerPuisArreter looks for in the journal.
                using (var kill = Process.Start("kill", "-TERM " + pid)) kill.WaitForExit();
                Assert.IsTrue(Attendre(() => !EnCours(), 60), "le service ne s'arrête pas");
            }

            /// <summary>
            /// Every call builds a new factory and channel on this instance's port with default
            /// NetTcpBinding settings, which must match those of the service.
            /// </summary>
            public IServicePaieCalcul Client()
                => new ChannelFactory<IServicePaieCalcul>(new NetTcpBinding(), new EndpointAddress($"net.tcp://localhost:{Port}/ServicePaieCalcul")).CreateChannel();

            /// <summary>
            /// All *.log files are read at call time, so each poll of a wait sees fresh content.
            /// </summary>
            public string Logs => string.Join("\n", Directory.GetFiles(Dossier, "*.log").Select(File.ReadAllText));

            /// <summary>
            /// The stop comes first because the directory holds the running service's lock and
            /// logs. Anything read from Journal or Logs must happen before disposal.
            /// </summary>
            public void Dispose()
            {
                Arreter();
                Directory.Delete(Dossier, true);
            }
        }

        /// <summary>
        /// Polls every 250 ms until condition holds or the delay passes. The condition runs at
        /// least once, and a 30-second wait makes about 120 checks.
        /// </summary>
        static bool Attendre(Func<bool> condition, int secondes)
        {
            var fin = DateTime.Now.AddSeconds(secondes);
            while (!condition())
            {
                if (DateTime.Now > fin) return false;
                Thread.Sleep(250);
            }
            return true;
        }

        /// <summary>Démarrage sur sa configuration, puis arrêt propre.</summary>
        [TestMethod]
        public void DemarrerPuisArreter()
        {
            using (var service = new Instance(c => { }))
            {
                // The journal is the failure message, so a failed start shows its cause.
                Assert.IsTrue(service.Demarrer(), service.Journal);
                StringAssert.Contains(service.Journal, "Fichier de configuration : " + Path.Combine(service.Dossier, "param.config"));
                StringAssert.Contains(service.Journal, "Connexion à la base de gestion : 127.0.0.1 / " + baseDia);
                Assert.AreEqual((int)VersionCommunication.Valide, service.Client().RecupererVersionCommunication());
                var modele = Modele();
                // While the service runs, its model in base reads "True" as a string and carries
                // the service assembly's version.
                Assert.AreEqual("True", modele.Demarre);
                Assert.AreEqual(typeof(Bridato.PaieExpert.WindowsService.ServiceBridatoPaie).Assembly.GetName().Version.ToString(), modele.Version);

                service.Arreter();
                StringAssert.Contains(service.Journal, "Service arrêté le");
                // After the stop, the same model reads "False".
                Assert.AreEqual("False", Modele().Demarre);
            }
        }

        /// <summary>Sans modèle de service pour son environnement, le service ne démarre pas.</summary>
        [TestMethod]
        public void EnvironnementSansModele()
        {
            using (var service = new Instance(c => c.Environnement = "AUTRE"))
            {
                // No model matches "AUTRE", so the process ends before the start message and
                // Demarrer returns false without waiting the full 60 seconds.
                Assert.IsFalse(service.Demarrer());
                StringAssert.Contains(service.Journal, "EXCEPTION : modeleService null");
            }
        }

        /// <summary>Opérations de paie appelées par WCF sur le dossier.</summary>
        [TestMethod]
        public void OperationsWcf()
        {
            using (var service = new Instance(c => { }))
            {
                Assert.IsTrue(service.Demarrer(), service.Journal);
                var client = service.Client();
                string uuid = Guid.NewGuid().ToString();
                // The dossier is the address id encrypted with uuid as key. The same uuid goes
                // with every call so the service can decrypt it; DossierIllisible breaks exactly
                // this pairing.
                string dossier = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(idAdr.ToString(), uuid);
                var mars = new DateTime(2024, 3, 1);

                // IJSS de l'arrêt de mai, sur le brut d'avril (2500) : 2500 / 91,25 = 27,40 par jour,
                // indemnité 13,70 sur 10 - 3 jours de carence.
                var ijss = client.RecupererIJSS(dossier, uuid, (int)idContrat).Single();
                // Worked: 2500 / 91.25 = 27.40, half of it is 13.70. 10 days less 3 leave 7, and 7
                // × 13.70 = 95.90, while NbJours reports all 10 days.
                Assert.AreEqual(10, ijss.NbJours);
                Assert.AreEqual(13.70, ijss.IndemniteJournaliere, 0.001);
                Assert.AreEqual(95.90, ijss.Montant, 0.001);
                // April holds the only calculated bulletin, so it is the only reference period.
                CollectionAssert.AreEqual(new[] { "202404" }, client.RecupererDonneesIJSSAnterieure(dossier, uuid, (int)idEvenement).Periodes);

                // Traitement mensuel : une prime de 500 en mars, que la simulation ajoute au brut.
                client.SauvegarderColonneTraitementMensuel(dossier, uuid, new[] { new ColonneTraitementMensuel { Code = "PRIME", Libelle = "Prime", Ordre = 1 } });
                // Establishment 5 is the contract's, so the column just saved is found through it.
                Assert.AreEqual("PRIME", client.RecupererColonneTraitementMensuel(dossier, uuid, new[] { 5 }, mars).Single().Code);
                var tm = client.RecupererTraitementMensuelContrat(dossier, uuid, (int)idContrat, mars);
                // The row the service returned is edited and sent back. The save answers with the
                // stored state, and the establishment view must read the same 500.
                tm.Lignes.Single().Valeurs["PRIME"] = 500;
                Assert.AreEqual(500, client.SauvegarderTraitementMensuelContrat(dossier, uuid, tm, (int)idContrat, mars).Lignes.Single().Valeurs["PRIME"]);
                Assert.AreEqual(500, client.RecupererTraitementMensuelEtablissement(dossier, uuid, new[] { 5 }, mars).Lignes.Single().Valeurs["PRIME"]);

                // With a null base salary, gross is 2000 + 500 prime = 2500 and net is 2500 less
                // 20 % = 2000. VIEIL takes 10 % of 2500 as a negative employee amount.
                var bulletin = client.SimulerBulletin(dossier, uuid, (int)idContrat, mars, null);
                Assert.AreEqual(2500, bulletin.Key.dBrut, 0.001);
                Assert.AreEqual(2000, bulletin.Key.dNet, 0.001);
                Assert.AreEqual(-250, bulletin.Value.Single(l => l.Code == "VIEIL").MontantSalarial, 0.001);
                // Paie à l'envers : 2400 nets voulus donnent 3000 bruts, dont la prime de 500.
                var envers = client.SimulerBulletin(dossier, uuid, (int)idContrat, mars, new BRIDATOEnrSalaire_de_base { dMontant = 2400 });
                // Worked: 2400 / 0.8 = 3000 gross.
                Assert.AreEqual(3000, envers.Key.dBrut, 0.001);
                Assert.AreEqual(2400, envers.Key.dNet, 0.001);

                // Heures du mois.
                client.SauvegarderColonneHeures(dossier, uuid, new[] { new ColonneHeure { Code = "HS25", Libelle = "Heures sup. 25 %" } });
                var heures = client.RecupererInfosHeuresContrat(dossier, uuid, (int)idContrat, mars);
                heures.Lignes.Single().Valeurs["HS25"] = 8;
                // Saved through the establishment list, then read back through the establishment
                // view and the column list.
                client.SauvegarderInfosHeuresEtablissement(dossier, uuid, heures, new[] { 5 }, mars);
                Assert.AreEqual(8, client.RecupererInfosHeuresEtablissement(dossier, uuid, new[] { 5 }, mars).Lignes.Single().Valeurs["HS25"]);
                Assert.AreEqual("HS25", client.RecupererColonneHeures(dossier, uuid, new[] { 5 }, mars).Single().Code);

                Assert.IsNotNull(client.RecupererInfoServeur());
                // The bulletin loop is off in this instance, so only acceptance of the call is
                // required.
                client.DemarrerCalculBulletin();
            }
        }

        /// <summary>Une chaîne de dossier chiffrée avec une autre clé n'ouvre aucun dossier.</summary>
        [TestMethod]
        public void DossierIllisible()
        {
            using (var service = new Instance(c => { }))
            {
                Assert.IsTrue(service.Demarrer(), service.Journal);
                // The key is one new Guid and the call passes another, so the address id cannot be
                // recovered and the service answers with a fault.
                string dossier = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(idAdr.ToString(), Guid.NewGuid().ToString());
                Assert.ThrowsException<FaultException>(() => service.Client().RecupererIJSS(dossier, Guid.NewGuid().ToString(), (int)idContrat));
            }
        }

        /// <summary>
        /// Les boucles calculent le bulletin mis à calculer par le traitement mensuel, puis la DSN
        /// du mois, la génèrent, et le contrôle système journalise la synthèse.
        /// </summary>
        [TestMethod]
        public void BouclesDeTraitement()
        {
            string repertoireDsn;
            // System controls run every second so the GC line appears in the logs within the wait.
            using (var service = new Instance(c =>
            {
                c.ExecuterCalculBulletin = true;
                c.ExecuterCalculDsn = true;
                c.ControlesSysteme = EnumLogSysteme.RamCpuEtGc;
                c.SecondesAttenteControlesSysteme = 1;
            }))
            {
                Assert.IsTrue(service.Demarrer(), service.Journal);
                var client = service.Client();
                string uuid = Guid.NewGuid().ToString();
                string dossier = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(idAdr.ToString(), uuid);
                var juin = new DateTime(2024, 6, 1);
                var tm = client.RecupererTraitementMensuelContrat(dossier, uuid, (int)idContrat, juin);
                // With a June prime of 100, net becomes (2000 + 100) × 0.8 = 1680, and the DSN
                // carries 2100.00.
                tm.Lignes.Single().Valeurs["PRIME"] = 100;
                client.SauvegarderTraitementMensuelContrat(dossier, uuid, tm, (int)idContrat, juin);
                client.DemarrerCalculBulletin();

                string basePaie = "paie_" + codeDossier.ToLower();
                // Until the June bulletin exists, the query returns no row and Convert.ToInt32
                // turns null into 0, so polling continues; the logs are the failure message.
                Assert.IsTrue(Attendre(() => Convert.ToInt32(Valeur(basePaie, "SELECT BUL_I_ETAT FROM BULLETIN WHERE BUL_PERIODE='202406'")) == 1, 60), service.Logs);
                Assert.AreEqual(1680.0, Convert.ToDouble(Valeur(basePaie, "SELECT BUL_NET FROM BULLETIN WHERE BUL_PERIODE='202406'")), 0.001);
                // IFNULL yields 0 until a DSN row exists for the period.
                Assert.IsTrue(Attendre(() => Convert.ToInt32(Valeur(basePaie, "SELECT IFNULL(MAX(DSN_I_ETAT), 0) FROM DONNEES_SUPERVISEUR_DSN WHERE DSN_PERIODE='202406'"))
                    == (int)BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.SignWait, 60), service.Logs);
                string fichierDsn = (string)Valeur(basePaie, "SELECT DSN_FICHIER FROM DONNEES_SUPERVISEUR_DSN WHERE DSN_PERIODE='202406'");
                StringAssert.Contains(File.ReadAllText(fichierDsn), "S21.G00.51.011,'2100.00'");
                Assert.IsTrue(Attendre(() => Regex.IsMatch(service.Logs, @"\[BRIDATO\] [1-9]\d* bulletins calculés") && service.Logs.Contains("[GC] Gen0"), 30), service.Logs);
                // Kept outside the using so the DSN files are deleted after the service has
                // stopped; the pattern matches this dossier's files only.
                repertoireDsn = Path.GetDirectoryName(fichierDsn);
            }
            foreach (var f in Directory.GetFiles(repertoireDsn, "DSN_" + codeDossier + "_*.dsn")) File.Delete(f);
        }

        /// <summary>
        /// Une passe qui échoue à chaque tour (table de supervision supprimée) est retentée après
        /// une pause, sans que la boucle tourne à vide en remplissant les logs.
        /// </summary>
        [TestMethod]
        public void ErreurPersistanteDansUneBoucle()
        {
            using (var service = new Instance(c => c.ExecuterCalculBulletin = true))
            {
                Assert.IsTrue(service.Demarrer(), service.Journal);
                Func<int> erreurs = () => Regex.Matches(service.Logs, "Erreur lors de \"Traitement des bulletins\"").Count;
                // The table is dropped again on every poll so the bulletin pass keeps failing; the
                // wait ends at the first logged error.
                Assert.IsTrue(Attendre(() =>
                {
                    Sql(null, "CREATE DATABASE IF NOT EXISTS c_superviseur_paie; DROP TABLE IF EXISTS c_superviseur_paie.AVANCEMENT_DOSSIER");
                    return erreurs() > 0;
                }, 30), service.Logs);
                // Counting starts once errors appear. Fewer than 10 new error lines in 6 seconds
                // is the limit this test sets on the retry rate.
                int avant = erreurs();
                Thread.Sleep(6000);
                Assert.IsTrue(erreurs() - avant < 10, (erreurs() - avant) + " erreurs en 6 s");
            }
        }

        /// <summary>
        /// La boucle vérifie la version en ligne (espace client : la doublure stubs/EspaceClient,
        /// désignée par ESPACE_CLIENT/URL_API, sert l'archive déposée dans son dossier de versions) et
        /// installe le paramétrage téléchargé : c_paieacd restaurée, version du paramétrage enregistrée.
        /// </summary>
        [TestMethod]
        public void MiseAJourDuParametrage()
        {
            // Same free-port technique as Instance, here for the HTTP listener of
            // espace_client.py.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string url = $"http://127.0.0.1:{port}";
            // Le paramétrage publié avec le service 1.0.0.0 (programme 532), dans le dossier de versions de la doublure :
            // seul le paramétrage est plus récent, le service (1.0.0.0) est à jour.
            string version = "1.0.0.0";
            // Named after the port so this run has its own versions directory, deleted in the
            // finally block.
            string versions = Path.Combine(Path.GetTempPath(), "versions_" + port);
            Directory.CreateDirectory(Path.Combine(versions, "532"));
            // Disposal runs inner first, so the gzip stream is completed inside the zip entry
            // before the archive closes. The dump adds a MAJ rubric absent from the class's
            // c_paieacd.
            using (var archive = new ZipArchive(File.Create(Path.Combine(versions, "532", version + ".zip")), ZipArchiveMode.Create))
            using (var gz = new GZipStream(archive.CreateEntry("c_paieacd.gz").Open(), CompressionMode.Compress))
            {
                var dump = Encoding.UTF8.GetBytes(File.ReadAllText(Path.Combine(Rep, "Schema", "c_paieacd.sql")) +
                    "\nINSERT INTO RUBRIQUE VALUES ('CSG', 'CSG', 10, 0), ('VIEIL', 'Vieillesse', 10, 15), ('MAJ', 'Paramétrage mis à jour', 0, 0);\n");
                gz.Write(dump, 0, dump.Length);
            }
            // Walks up from the binary directory to the first ancestor that holds a stubs
            // directory.
            string racine = Rep;
            while (!Directory.Exists(Path.Combine(racine, "stubs"))) racine = Path.GetDirectoryName(racine);
            var doublure = Process.Start(new ProcessStartInfo("python3", $"{Path.Combine(racine, "stubs", "EspaceClient", "espace_client.py")} --port {port} --versions {versions}") { UseShellExecute = false });
            // The process counts as ready once a TCP connection succeeds, within 10 seconds.
            Assert.IsTrue(Attendre(() => { try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; } }, 10));
            // Le portail connaît le client CL1 (contrat C1) et son dossier 1.
            using (var http = new System.Net.Http.HttpClient())
                http.PostAsync(url + "/admin/clients", new System.Net.Http.StringContent("{\"identifiant\":\"CL1\",\"mdp\":\"C1\",\"dossiers\":[1]}")).Result.EnsureSuccessStatusCode();
            // These rows point the service at espace_client.py and give it the contract, client
            // and address registered above. The finally block removes them so later tests see
            // none.
            Sql(baseDia, "INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('INSTALL', 'NUMERO_CONTRAT', 'C1'), ('INSTALL', 'NUMERO_CLIENT', 'CL1'), " +
                "('INSTALL', 'ADR_ID_ESPACECLIENT', '1'), ('ESPACE_CLIENT', 'URL_API', @u)", ("@u", url));
            try
            {
                using (var service = new Instance(c => c.ExecuterCalculBulletin = true))
                {
                    Assert.IsTrue(service.Demarrer(), service.Journal);
                    InfoServeur info = null;
                    // Polls RecupererInfoServeur until the settings state leaves Inconnu; info
                    // keeps the last answer for the checks below.
                    Assert.IsTrue(Attendre(() => (info = service.Client().RecupererInfoServeur()).ParametrageEtat != EtatMaj.Inconnu, 60), service.Logs);
                    Assert.AreEqual(EtatMaj.AJour, info.ParametrageEtat, info.ParametrageMsgMaj + " " + service.Logs);
                    Assert.AreEqual("c_paieacd mis à jour avec succès", info.ParametrageMsgMaj);
                    Assert.AreEqual(EtatMaj.AJour, info.ProgrammeEtat);
                    // The MAJ rubric exists only in the downloaded dump, so finding it shows
                    // c_paieacd was restored from the archive.
                    Assert.AreEqual(1L, Convert.ToInt64(Valeur("c_paieacd", "SELECT COUNT(*) FROM RUBRIQUE WHERE RUB_CODE='MAJ'")));
                    Assert.AreEqual(version, Modele().VersionParametrage);
                }
            }
            finally
            {
                // Runs after the service instance is disposed, so espace_client.py is killed only
                // once the service has stopped.
                Sql(baseDia, "DELETE FROM PARAMETRE WHERE PAR_SECTION IN ('INSTALL', 'ESPACE_CLIENT')");
                doublure.Kill();
                Directory.Delete(versions, true);
            }
        }
    }
}
