using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// These tests always fail through Assert.Fail and touch neither the log retention settings nor
    /// the log tables.
    /// </summary>
    [TestClass()]
    public class ProxyBaseSystemeTests
    {
        [TestMethod()]
        public void ProxyBaseSystemeTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SetDelaisRetentionLog_SQLTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void GetDelaisRetentionLog_SQLTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void DelLogSqlTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void DelLogSqlByIdsTest()
        {
            Assert.Fail();
        }
    }
}
