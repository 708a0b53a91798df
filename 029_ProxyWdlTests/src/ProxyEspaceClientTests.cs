/*
 * Starts a Python double of the client-information service, points BRIDATO_URL_INFOCLIENT at it
 * and stores client number C0042. It then triggers the update and polls the double's addInfoClient
 * endpoint until a received JSON payload is reported.
 */
using System;
using System.Net;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Les informations de licence et de version de la base partent (chiffrées, sans attendre
    /// la réponse) vers le service de l'espace client, ici sa doublure stubs/EspaceClient.
    /// </summary>
    [TestClass()]
    public class ProxyEspaceClientTests
    {
        [TestMethod()]
        public void miseaJourEspaceClientTest()
        {
            var b = new BaseDiaClient();
            int port = BaseDiaClient.PortLibre();
            var doublure = BaseDiaClient.Doublure("EspaceClient/espace_client.py", port);
            string service = "http://127.0.0.1:" + port + "/BRIDATOInformationClient/BRIDATOInformationClientService.svc/";
            Environment.SetEnvironmentVariable("BRIDATO_URL_INFOCLIENT", service);
            try
            {
                b.Parametre("INSTALL", "NUMERO_CLIENT", "C0042");
                var proxy = new ProxyEspaceClient(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);
                proxy.miseaJourEspaceClient();

                // Polls up to 50 times at 200 ms, about ten seconds, while the double still
                // answers an empty list "[]".
                string recus = "[]";
                for (int i = 0; i < 50 && recus == "[]"; i++)
                {
                    Thread.Sleep(200);
                    recus = new WebClient().DownloadString(service + "addInfoClient");
                }
                StringAssert.Contains(recus, "\"contentType\": \"application/json\"");
                proxy.Quit();
            }
            finally
            {
                // Clearing the variable keeps the double's URL from reaching later tests in the
                // same process.
                Environment.SetEnvironmentVariable("BRIDATO_URL_INFOCLIENT", null);
                doublure.Kill();
                b.Supprime();
            }
        }
    }
}
