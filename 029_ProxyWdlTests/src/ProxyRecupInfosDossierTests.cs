using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Each lookup key has its own placeholder test, and each one fails until it is given a body.
    /// </summary>
    [TestClass()]
    public class ProxyRecupInfosDossierTests
    {
        [TestMethod()]
        public void RecupFromSiretTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void RecupFromSirenTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void RecupFromNomTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void RecupFromTVATest()
        {
            Assert.Fail();
        }
    }
}
