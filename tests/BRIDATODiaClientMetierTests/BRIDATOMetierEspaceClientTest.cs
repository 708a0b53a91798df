using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Metier.EspaceClient;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Newtonsoft.Json.Linq;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Espace client (BRIDATOMetierEspaceClients) : licences et commande de jetons du cabinet, dont
    /// l'identifiant sur le portail est cherché par ses numéros de client et de contrat. Le portail est
    /// la doublure stubs/EspaceClient lancée sur 127.0.0.1, désignée par ESPACE_CLIENT/URL et URL_API.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierEspaceClientTest
    {
        static BaseDiaClientTemporaire baseDia;
        static readonly List<Process> doublures = new List<Process>();
        static string url;

        [ClassInitialize]
        public static void Demarre(TestContext ctx)
        {
            url = BRIDATOMetierServicesWebTest.Doublure("EspaceClient/espace_client.py", doublures);

            baseDia = new BaseDiaClientTemporaire("diaclient_espace");
            baseDia.Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('ESPACE_CLIENT', 'URL', @u), ('ESPACE_CLIENT', 'URL_API', @u), "
                + "('INSTALL', 'NUMERO_CLIENT', 'C042'), ('INSTALL', 'NUMERO_CONTRAT', 'K7')", ("@u", url));
            // Le portail connaît le cabinet C042 (contrat K7) et ses deux dossiers, le premier étant le sien.
            Admin("clients", "{\"identifiant\":\"C042\",\"mdp\":\"K7\",\"dossiers\":[4711,9]}");
            // Client HTTP partagé neuf, comme au lancement d'un programme.
            BRIDATOMetierEspaceClients.ClientHttp = new HttpClient();
        }

        [ClassCleanup]
        public static void Arrete()
        {
            doublures.ForEach(p => p.Kill());
            baseDia.Supprime();
        }

        static void Admin(string route, string json)
        {
            using (var http = new HttpClient())
                http.PostAsync(url + "/admin/" + route, new StringContent(json, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
        }

        [TestMethod]
        public async Task EspaceClient_LicencesDuCabinet()
        {
            Admin("licences", "{\"AdrId\":4711,\"Numero\":\"L-4711-A\",\"Produit\":3}");
            Admin("licences", "{\"AdrId\":9,\"Numero\":\"L-9-A\",\"Produit\":3}");

            var licence = (await new BRIDATOMetierEspaceClients(baseDia.Connexion()).RecupererLicences()).Single();
            Assert.AreEqual("L-4711-A", licence.Numero);
            Assert.AreEqual(4711, licence.AdrId);
            Assert.AreEqual("4711", baseDia.Scalaire("SELECT PAR_VAL FROM PARAMETRE WHERE PAR_SECTION='INSTALL' AND PAR_ENTREE='ADR_ID_ESPACECLIENT'"));
        }

        [TestMethod]
        public async Task EspaceClient_CommandeDeJetons()
        {
            var espace = new BRIDATOMetierEspaceClients(baseDia.Connexion());
            await Assert.ThrowsExceptionAsync<BRIDATO.Util.BRIDATOException>(() => espace.CommanderJetons(-1));

            var commande = JObject.Parse(await espace.CommanderJetons(5));
            Assert.AreEqual(4711, (long)commande["adrId"]);
            Assert.AreEqual("C042", (string)commande["codeClient"]);
            Assert.AreEqual(baseDia.sBase, (string)commande["nomBase"]);
            Assert.AreEqual(5, (int)commande["nbJetons"]);
        }
    }
}
