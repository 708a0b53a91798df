using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Both tests are placeholders that fail at once.
    /// </summary>
    [TestClass()]
    public class ProxyPlanningTests
    {
        [TestMethod()]
        public void ProxyPlanningTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getICSFromPLAIDTest()
        {
            Assert.Fail();
        }
    }
}
