using System;
using System.IO;
using BRIDATO.DiaClient.Metier;
using BRIDATOTalvoDorTests;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Signature en ligne (doublure stubs/SignJSE, adresse PARAMETRE JSE/URL_API) : adresse de
    /// connexion du cabinet, signataires et position du tampon mis en file. Chaque PDF ajouté est
    /// vérifié et réparé par PribeVia, dont les licences talvodor sont refusées : l'ajout échoue. Sans
    /// jeton du cabinet (la page de connexion les refuse tous) ni document, l'envoi est refusé.
    /// </summary>
    [TestClass()]
    public class ProxySignJSETests
    {
        [TestMethod()]
        public void FileDeSignatureEnLigne()
        {
            var b = new BaseDiaClient();
            var docs = new DocumentsDeTest();
            int port = BaseDiaClient.PortLibre();
            var doublure = BaseDiaClient.Doublure("SignJSE/jse.py", port);
            try
            {
                b.Parametre("JSE", "URL_API", "http://127.0.0.1:" + port);
                long adrId = b.Dossier("JSE1");
                var proxy = new ProxySignJSE(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);
                proxy.SetAdrId(adrId);

                StringAssert.StartsWith(proxy.recupereUrlAuthentification(), "http://127.0.0.1:" + port + "/oauth/authorize", proxy.errmsgComplet);
                Assert.IsFalse(proxy.verifieAuthentification("OFF-0001"));

                Assert.IsFalse(proxy.ajouteDocument(docs.Cree("contrat.pdf", 2).FullName, docs.Fichier("contrat_signe.pdf").FullName, "Contrat de mission.pdf"));
                Assert.IsFalse(proxy.isDocumentsTailleTotaleConformes());
                Assert.IsTrue(proxy.ajouteSignataire("Anne", "Durand", "anne.durand@client.test", "0600000000"), proxy.errmsgComplet);
                proxy.definiPositionTampon(1, (int)BRIDATOEnumPositionJSE.BAS_DROITE);
                Assert.IsNull(proxy.signeDocuments(true, "REF-JSE"));
                Assert.AreNotEqual("", proxy.errmsg);
                proxy.Quit();
            }
            finally
            {
                doublure.Kill();
                docs.Dispose();
                b.Supprime();
            }
        }
    }
}
