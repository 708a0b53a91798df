using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Les règles de sécurité iSuite se lisent et s'enregistrent sur une connexion ouverte ;
    /// sans règles, l'enregistrement est refusé.
    /// </summary>
    [TestClass()]
    public class ProxySecuriteTests
    {
        [TestMethod()]
        public void RecupereEtSauvegardeReglesSecuIsuiteTest()
        {
            var b = new BaseDiaClient();
            try
            {
                var proxy = new ProxySecurite(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);
                BRIDATOReglesSecurite regles = proxy.RecupereReglesSecuIsuite();
                Assert.IsNotNull(regles);
                Assert.AreEqual("", proxy.errmsg);
                Assert.IsTrue(proxy.SauvegardeReglesSecuIsuite(regles));
                Assert.IsFalse(proxy.SauvegardeReglesSecuIsuite(null));
                Assert.AreEqual("Aucune regles de securité a enregistrer", proxy.errmsg);
                proxy.Quit();
            }
            finally
            {
                b.Supprime();
            }
        }
    }
}
