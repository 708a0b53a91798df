using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Every test in this class only calls Assert.Fail.
    /// </summary>
    [TestClass()]
    public class ProxySignTests
    {
        [TestMethod()]
        public void isInteropTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void ProxySignTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// Setting the middleware and resetting it are tested separately, so a later real reset
        /// test needs its own setup first.
        /// </summary>
        [TestMethod()]
        public void utiliseMiddlewareTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void resetMiddleWareTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The software and dongle certificate lists have separate tests from the combined list.
        /// </summary>
        [TestMethod()]
        public void recupereCertificatsTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupereCertificatsLogicielsTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupereCertificatsDonglesTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The definiParam tests cover the signature settings one by one; signeDocument tests
        /// should set these first.
        /// </summary>
        [TestMethod()]
        public void definiParamTypeTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void definiParamEmpreinteTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// A real PIN test needs a PIN supplied by the test environment, not written in this file.
        /// </summary>
        [TestMethod()]
        public void definiParamPinTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void definiParamTamponVisuelPagesTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void definiParamTamponVisuelTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void definiParamHorodatageTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void definiParamOwnerTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void definiParamUserTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// signeDocument and signeDocuments are tested separately, covering the single-document
        /// case and the batch case.
        /// </summary>
        [TestMethod()]
        public void signeDocumentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void ajouteDocumentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void signeDocumentsTest()
        {
            Assert.Fail();
        }
    }
}
