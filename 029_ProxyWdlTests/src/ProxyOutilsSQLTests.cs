using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// These tests are placeholders: each one fails until it gets a body.
    /// </summary>
    [TestClass()]
    public class ProxyOutilsSQLTests
    {
        [TestMethod()]
        public void ProxyOutilsSQLTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void RestaurationPartielleTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void VerifStructureTest()
        {
            Assert.Fail();
        }
    }
}
