using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Both placeholders here always fail and do not update the client portal.
    /// </summary>
    [TestClass()]
    public class ProxyEspaceClientTests
    {
        [TestMethod()]
        public void ProxyEspaceClientTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void miseaJourEspaceClientTest()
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
