using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// These tests build a live ProxyMeg with real connection arguments, so they pass only when
    /// that server and the web service can be reached.
    /// </summary>
    [TestClass()]
    public class ProxyMegTests
    {
        /// <summary>
        /// Each test assigns a new instance before using it, so no test depends on another's
        /// leftover state.
        /// </summary>
        private ProxyMeg prox;
        [TestMethod()]
        public void ProxyMegTest()
        {
            // The four arguments are passed positionally; their order has to match the ProxyMeg
            // constructor.
            prox = new ProxyMeg("admin", "PASSWORD_PLACEHOLDER", "dbserver.example", "expert_test");
            Assert.IsTrue(prox.isConnecte());
        }

        [TestMethod()]
        public void isEntrepriseExisteTest()
        {
            // SetAdrId must come before any company call, because the calls act on the company
            // selected by that id.
            prox = new ProxyMeg("admin", "PASSWORD_PLACEHOLDER", "dbserver.example", "expert_test");
            prox.SetAdrId(348);
            // This calls another test method so the company exists first; a failed assert in it
            // fails this test too.
            creeModifEntrepriseTest();
            Assert.IsTrue(prox.isEntrepriseExiste());
        }

        [TestMethod()]
        public void isWebServiceMegAccessibleTest()
        {
            prox = new ProxyMeg("admin", "PASSWORD_PLACEHOLDER", "dbserver.example", "expert_test");
            prox.SetAdrId(348);
            Assert.IsTrue(prox.isWebServiceMegAccessible());
        }

        [TestMethod()]
        public void getUrlSsoTest()
        {
            prox = new ProxyMeg("admin", "PASSWORD_PLACEHOLDER", "dbserver.example", "expert_test");
            prox.SetAdrId(348);
            // Only a non-null result is checked, so an empty address would still pass.
            Assert.IsNotNull(prox.getUrlSso("testuser@client.example"));
        }

        [TestMethod()]
        public void creeModifEntrepriseTest()
        {
            prox = new ProxyMeg("admin", "PASSWORD_PLACEHOLDER", "dbserver.example", "expert_test");
            prox.SetAdrId(348);
            Assert.IsTrue(prox.creeModifEntreprise());
        }

        [TestMethod()]
        public void supprimeLienMegTest()
        {
            prox = new ProxyMeg("admin", "PASSWORD_PLACEHOLDER", "dbserver.example", "expert_test");
            prox.SetAdrId(348);
            // The link is removed on the same id 348 that the other tests use, so running this
            // before them can make their asserts fail.
            Assert.IsTrue(prox.supprimeLienMeg());
        }

        [TestMethod()]
        public void recupereSitesTest()
        {
            prox = new ProxyMeg("admin", "PASSWORD_PLACEHOLDER", "dbserver.example", "expert_test");
            prox.SetAdrId(348);
            var lst = prox.recupereSites();
            // Count() comes from System.Linq; the test throws if recupereSites returns null, and
            // fails if the list is empty.
            Assert.IsTrue(lst.Count() > 0);
        }

        [TestMethod()]
        public void QuitTest()
        {
            prox = new ProxyMeg("admin", "PASSWORD_PLACEHOLDER", "dbserver.example", "expert_test");
            prox.SetAdrId(348);
            prox.Quit();
            // This assert always holds, so the test fails only when Quit or the setup before it
            // throws.
            Assert.IsTrue(true);
        }
    }
}
