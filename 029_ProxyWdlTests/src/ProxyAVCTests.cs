using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Each test here is a placeholder that always fails; a passing run of this class means a test
    /// body was changed.
    /// </summary>
    [TestClass()]
    public class ProxyAVCTests
    {
        [TestMethod()]
        public void ProxyAVCTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The period-value tests below fail on purpose and exercise no database call yet.
        /// </summary>
        [TestMethod()]
        public void recupValeursPeriodeComptaTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupValeursPeriodeTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupValeursPeriodePaieTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupValeursPeriodePaie1DossierTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupValeursPeriodeCompta1DossierTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupCodesCompletTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SauvegardeEnregistrementsTest()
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
