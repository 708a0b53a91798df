using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// All tests in this class are placeholders that fail, so this class always reports failures in
    /// a full run.
    /// </summary>
    [TestClass()]
    public class ProxyMailTests
    {
        [TestMethod()]
        public void ProxyMailTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupereModelesEmailWebTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void sauvegardeModeleEmailTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupereModeleEmailDefautTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void reinitialiseModeleEmailTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The three send tests only differ by recipient kind, and each needs its own real body.
        /// </summary>
        [TestMethod()]
        public void EnvoieMailADossierTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void EnvoieMailAWebUserTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void EnvoieMailACollabTest()
        {
            Assert.Fail();
        }
    }
}
