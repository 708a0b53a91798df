using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Every test in this class is a placeholder that fails at once.
    /// </summary>
    [TestClass()]
    public class ProxyPDFTests
    {
        [TestMethod()]
        public void ProxyPDFTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupereParamProfilTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// traiteDocument and traiteDocumentSansSupression have separate tests, so each can check
        /// its own side effects on the input file.
        /// </summary>
        [TestMethod()]
        public void traiteDocumentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void traiteDocumentSansSupressionTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void analyseRepareDocumentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void infoAnalyseTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void decoupeDocumentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void concateneDocumentsTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The single-page split has its own test, apart from the general decoupeDocument one.
        /// </summary>
        [TestMethod()]
        public void decoupeDocumentenunepageTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The misspelling in this name is kept as it stands, so renaming it would break name
        /// matching to its member.
        /// </summary>
        [TestMethod()]
        public void isDcoumentsigneTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void listeDocumentsTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupereTypeSignatureTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getNbPageTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void ReparationCompleteTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The isFactureX test and the genereFactureX test can later be chained, since generating
        /// can be checked by the detection member.
        /// </summary>
        [TestMethod()]
        public void isFactureXTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void genereFactureXTest()
        {
            Assert.Fail();
        }
    }
}
