using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BRIDATO.Util;
using Cedricom;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CedricomTests
{
    /// <summary>
    /// The Sycomore web service is played by a small server on 127.0.0.1 that answers the three
    /// calls the client makes: sign-in, list of receptions, file of a reception.
    /// </summary>
    [TestClass]
    public class SycomoreTests
    {
        const string Releve = "0130004    00123EUR2 0001234567801010124                              0000000001234J                \r\n";
        static TcpListener ecoute;
        static string url;

        static (int, string) Repond(string methode, string chemin, Dictionary<string, string> entetes)
        {
            entetes.TryGetValue("x-auth-token", out string jeton);
            if (methode == "POST" && chemin == "/sycomore/api/authent")
                return entetes["x-auth-username"] == "cabinet" && entetes["x-auth-password"] == "secret"
                    ? (200, "{\"token\":\"JETON1\",\"expiration\":null}")
                    : (401, "{\"status\":401,\"error\":\"Unauthorized\",\"message\":\"refus\"}");
            if (jeton != "JETON1")
                return (403, "<?xml version=\"1.0\"?><Erreur><LibelleErreur>Jeton invalide</LibelleErreur></Erreur>");
            if (chemin == "/sycomore/rest/comm/v1/abonnements/ABO1/fr/*/receptions?TypeFichier=RLV")
                return (200, "<?xml version=\"1.0\"?><Receptions><Reception><IdReception>42</IdReception><Etat>DISPONIBLE</Etat><DateReception>20240102</DateReception></Reception></Receptions>");
            if (chemin == "/sycomore/rest/comm/v1/abonnements/ABO1/fr/*/receptions/42/fichier")
                return (200, Releve);
            return (404, "<?xml version=\"1.0\"?><Erreur><LibelleErreur>Inconnu</LibelleErreur></Erreur>");
        }

        /// <summary>
        /// A plain TCP server, one request per connection (Mono's HttpListener answers 411 to the
        /// client's bodiless POST).
        /// </summary>
        [ClassInitialize]
        public static void DemarreService(TestContext contexte)
        {
            ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)ecoute.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = ecoute.AcceptTcpClient(); } catch { return; }
                    using (client)
                    using (var flux = client.GetStream())
                    {
                        var lecteur = new StreamReader(flux, Encoding.ASCII);
                        string[] ligne = lecteur.ReadLine().Split(' ');
                        var entetes = new Dictionary<string, string>();
                        for (string l = lecteur.ReadLine(); !string.IsNullOrEmpty(l); l = lecteur.ReadLine())
                            entetes[l.Substring(0, l.IndexOf(':')).ToLowerInvariant()] = l.Substring(l.IndexOf(':') + 1).Trim();
                        var (statut, corps) = Repond(ligne[0], ligne[1], entetes);
                        byte[] octets = Encoding.UTF8.GetBytes(corps);
                        byte[] tete = Encoding.ASCII.GetBytes("HTTP/1.1 " + statut + " X\r\nContent-Length: " + octets.Length + "\r\nConnection: close\r\n\r\n");
                        flux.Write(tete, 0, tete.Length);
                        flux.Write(octets, 0, octets.Length);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        [ClassCleanup]
        public static void ArreteService() => ecoute.Stop();

        [TestMethod]
        public void RecupereUnReleveDuService()
        {
            string rep = Path.Combine(Path.GetTempPath(), "sycomore-" + Path.GetRandomFileName());
            var sycomore = new Sycomore(url);
            Assert.IsTrue(sycomore.Connexion("cabinet", "secret"));
            Sycomore.FichierRecu[] recus = sycomore.ListsdesFichiersReleve("ABO1", Sycomore.TypeFichier.Releve);
            Assert.AreEqual(1, recus.Length);
            Assert.AreEqual("42", recus[0].IdReception);
            Assert.AreEqual("DISPONIBLE", recus[0].Etat);

            Assert.IsTrue(sycomore.RecupFichiers(rep, recus[0], "ABO1", Sycomore.TypeFichier.Releve));
            // The file is written to rep + "\" + name: with MONO_IOMAP=all it lands in rep,
            // without it beside rep under that whole name.
            string[] fichiers = Directory.GetFiles(rep).Concat(Directory.GetFiles(Path.GetDirectoryName(rep))
                .Where(f => Path.GetFileName(f).StartsWith(Path.GetFileName(rep) + "\\"))).ToArray();
            Assert.AreEqual(1, fichiers.Length);
            StringAssert.EndsWith(fichiers[0], "2024010242.RLV");
            Assert.AreEqual(Releve, File.ReadAllText(fichiers[0]));
            File.Delete(fichiers[0]);
            Directory.Delete(rep);
        }

        [TestMethod]
        public void LesRefusDuServiceDeviennentDesBRIDATOException()
        {
            var sycomore = new Sycomore(url);
            Assert.AreEqual("Jeton invalide", Assert.ThrowsException<BRIDATOException>(() => sycomore.ListsdesFichiersReleve("ABO1", Sycomore.TypeFichier.Releve)).Message);
            Assert.AreEqual("Erreur N°: 401 : Unauthorized refus", Assert.ThrowsException<BRIDATOException>(() => sycomore.Connexion("cabinet", "faux")).Message);
        }
    }
}
