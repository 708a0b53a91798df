using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Reading and saving the rules are tested separately, and both are placeholders that fail.
    /// </summary>
    [TestClass()]
    public class ProxySecuriteTests
    {
        [TestMethod()]
        public void ProxySecuriteTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void RecupereReglesSecuIsuiteTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SauvegardeReglesSecuIsuiteTest()
        {
            Assert.Fail();
        }
    }
}
