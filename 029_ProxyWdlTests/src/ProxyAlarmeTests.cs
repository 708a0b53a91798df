using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Every test in this class calls Assert.Fail, so each one always reports a failure until a
    /// real check replaces it.
    /// </summary>
    [TestClass()]
    public class ProxyAlarmeTests
    {
        [TestMethod()]
        public void ProxyAlarmeTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getNbAlarmeTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void QuitTest()
        {
            Assert.Fail();
        }
    }
}
