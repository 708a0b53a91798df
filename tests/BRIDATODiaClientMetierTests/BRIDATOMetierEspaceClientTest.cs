using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Metier.EspaceClient;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Espace client : identifiant du cabinet sur le portail et dernière version d'un programme
    /// (API servie par un serveur HTTP local), puis licences et commande de jetons avec cet identifiant.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierEspaceClientTest
    {
        /// <summary>Répond à la place du portail aux appels du client HTTP partagé, et les garde.</summary>
        sealed class PortailLocal : HttpMessageHandler
        {
            public readonly List<string> appels = new List<string>();
            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage requete, CancellationToken jeton)
            {
                appels.Add(requete.Method + " " + requete.RequestUri + " " + (requete.Content == null ? "" : await requete.Content.ReadAsStringAsync()));
                string corps = requete.Method == HttpMethod.Get ? "[{\"AdrId\":4711,\"Numero\":\"L-1\",\"Produit\":3}]" : "\"ok\"";
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(corps, Encoding.UTF8, "application/json") };
            }
        }

        [TestMethod]
        public async Task EspaceClient_IdentifiantDuCabinetPuisDerniereVersionLicencesEtJetons()
        {
            var baseDia = new BaseDiaClientTemporaire("diaclient_espace");
            var reserve = new TcpListener(IPAddress.Loopback, 0);
            reserve.Start();
            int port = ((IPEndPoint)reserve.LocalEndpoint).Port;
            reserve.Stop();
            var api = new HttpListener();
            api.Prefixes.Add("http://127.0.0.1:" + port + "/");
            api.Start();
            HttpClient clientPartage = BRIDATOMetierEspaceClients.ClientHttp;
            try
            {
                baseDia.Scalaire("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('ESPACE_CLIENT', 'URL_API', 'http://127.0.0.1:" + port + "'), "
                    + "('INSTALL', 'NUMERO_CLIENT', 'C042'), ('INSTALL', 'NUMERO_CONTRAT', 'K7')");
                // Le portail rend deux dossiers pour ces identifiants (le premier est celui du cabinet), puis la version.
                var recus = Task.Run(() =>
                {
                    var chemins = new List<string>();
                    foreach (string reponse in new[] { "[{\"Id\":4711},{\"Id\":9}]", "{\"IdProgramme\":12,\"Version\":\"25.1.0\",\"Date\":\"20250101\"}" })
                    {
                        HttpListenerContext contexte = api.GetContext();
                        chemins.Add(contexte.Request.Url.AbsolutePath + " " + new System.IO.StreamReader(contexte.Request.InputStream).ReadToEnd());
                        byte[] corps = Encoding.UTF8.GetBytes(reponse);
                        contexte.Response.ContentType = "application/json";
                        contexte.Response.OutputStream.Write(corps, 0, corps.Length);
                        contexte.Response.Close();
                    }
                    return chemins;
                });
                var cnx = baseDia.Connexion();

                var derniere = await new BRIDATOMetierVersion(cnx).RecupererDerniereVersion(12);
                Assert.IsTrue(recus.Wait(10000));
                Assert.AreEqual("25.1.0", derniere.Version);
                StringAssert.StartsWith(recus.Result[0], "/v1/espace-client/dossiers {\"identifiant\":\"C042\"");
                StringAssert.StartsWith(recus.Result[1], "/v1/espace-client/programmes/derniere-version ");
                StringAssert.Contains(recus.Result[1], "4711");
                Assert.AreEqual("4711", baseDia.Scalaire("SELECT PAR_VAL FROM PARAMETRE WHERE PAR_SECTION='INSTALL' AND PAR_ENTREE='ADR_ID_ESPACECLIENT'"));

                // Licences et jetons : l'identifiant gardé sert sans nouvel appel au portail.
                var portail = new PortailLocal();
                BRIDATOMetierEspaceClients.ClientHttp = new HttpClient(portail);
                var espace = new BRIDATOMetierEspaceClients(cnx);
                Assert.AreEqual("L-1", (await espace.RecupererLicences()).Single().Numero);
                Assert.AreEqual("\"ok\"", await espace.CommanderJetons(5));
                await Assert.ThrowsExceptionAsync<BRIDATO.Util.BRIDATOException>(() => espace.CommanderJetons(-1));
                Assert.AreEqual(2, portail.appels.Count);
                Assert.AreEqual("GET https://www.espace-client.example/EspaceClient/v1/licences?AdrId=4711 ", portail.appels[0]);
                StringAssert.StartsWith(portail.appels[1], "POST https://www.espace-client.example/EspaceClient/v1/facturations/commande-jetons-auto ");
                StringAssert.Contains(portail.appels[1], "\"adrId\":4711");
                StringAssert.Contains(portail.appels[1], "\"codeClient\":\"C042\"");
                StringAssert.Contains(portail.appels[1], "\"nbJetons\":5");
            }
            finally
            {
                BRIDATOMetierEspaceClients.ClientHttp = clientPartage;
                api.Close();
                baseDia.Supprime();
            }
        }
    }
}
