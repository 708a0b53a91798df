using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// All tests in this class are failing placeholders and make no connection to the accounting
    /// data.
    /// </summary>
    [TestClass()]
    public class ProxyComptaTests
    {
        [TestMethod()]
        public void ProxyComptaTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getSecuriteTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getCompteClientsTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getComptesCollectifTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getDossierTest()
        {
            Assert.Fail();
        }
    }
}
