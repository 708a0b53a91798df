using System.Collections.Generic;
using BRIDATO.Log;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Un proxy se connecte à une base DiaClient, prend le dossier en cours que l'hôte choisit
    /// et trace vers l'hôte les messages du journal (hors SQL).
    /// </summary>
    [TestClass()]
    public class ProxyBaseTests
    {
        [TestMethod()]
        public void ConnecteChoisitLeDossierEtTrace()
        {
            var b = new BaseDiaClient();
            try
            {
                long adrId = b.Dossier("DOSBASE");
                // ProxyBRIDATOPaie (qui veut un compte administrateur) dit dans errmsg quel dossier
                // la connexion a en cours
                string admin = b.Administrateur();
                var proxy = new ProxyBRIDATOPaie(admin, admin, BaseDiaClient.Serveur, b.Nom);
                var traces = new List<string>();
                proxy.evetrace += traces.Add;
                Assert.IsTrue(proxy.isConnecte());
                Assert.IsFalse(proxy.isDossierBRIDATOPaieValide());
                Assert.AreEqual("Un dossier est obligatoire", proxy.errmsg);

                proxy.SetAdrId(adrId);
                Assert.IsFalse(proxy.isDossierBRIDATOPaieValide());
                Assert.AreEqual("Le dossier paie DOSBASE n'existe pas", proxy.errmsg);

                BRIDATOLog.Log(BRIDATOEnumLogMetier.IO, BRIDATOEnumLogClasse.INFO, "bonjour");
                BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.INFO, "SELECT 1");
                CollectionAssert.AreEqual(new[] { "ProxyWDL - Metier : " + BRIDATOEnumLogMetier.IO + " - Classe : " + BRIDATOEnumLogClasse.INFO + " - Message : bonjour" }, traces);

                proxy.Quit();
                Assert.IsFalse(proxy.isConnecte());
                Assert.IsFalse(new ProxyPlanning(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom + "_absente").isConnecte());
            }
            finally
            {
                b.Supprime();
            }
        }
    }
}
