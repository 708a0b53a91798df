using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Every method here fails unconditionally, so no archiving account or document is created or
    /// removed by this class.
    /// </summary>
    [TestClass()]
    public class ProxyCecurityTests
    {
        [TestMethod()]
        public void ProxyCecurityTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getDerniereErreurTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void supprimeCompteCecurityTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void enregistreCompteCecurityTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void isCompteCecurityAccessibleTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void ajouteDocumentCecurityTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void archiverDocumentsTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupereDocumentTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The trailing 1 marks a second test for an overloaded recupereDocument; it fails like the
        /// first.
        /// </summary>
        [TestMethod()]
        public void recupereDocumentTest1()
        {
            Assert.Fail();
        }
    }
}
