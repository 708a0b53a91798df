using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Every test here only calls Assert.Fail, so each one reports a failure until it is given a
    /// real body.
    /// </summary>
    [TestClass()]
    public class ProxyiSuiteTests
    {
        [TestMethod()]
        public void ProxyiSuiteTest()
        {
            // Assert.Fail throws AssertFailedException at once, and MSTest records that as a
            // failure, not an inconclusive result.
            Assert.Fail();
        }

        /// <summary>
        /// Test names match the members under test, so a failing name points at the member that
        /// still needs a test.
        /// </summary>
        [TestMethod()]
        public void EpureConnexionsTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void changeAdrSessionCollabTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void genereSessionWebCollabTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void genereSessionWebDossierTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void genereSessionWebUserTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// Nothing here shares state, so these tests can be filled in and run in any order.
        /// </summary>
        [TestMethod()]
        public void ajouteVariableSessionTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getLienPublicationTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupNombreTuileDossierTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupDossiersRolesCorrespondantTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupCorrespondantsAvecRolesTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupAdministrateurDossierTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void ajouteAdministrateurDossierTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void supprimeAdministrateurDossierTest()
        {
            Assert.Fail();
        }
    }
}
