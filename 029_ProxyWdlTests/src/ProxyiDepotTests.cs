using Microsoft.VisualStudio.TestTools.UnitTesting;
using BRIDATO.DiaClient.Gestion;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Unlike the other classes, these tests connect to the test database and add real documents,
    /// so a run changes its data.
    /// </summary>
    [TestClass()]
    public class ProxyiDepotTests

    {
        /// <summary>
        /// Set only by ProxyiDepotTest; other tests create their own proxy instead of reusing this
        /// one.
        /// </summary>
        ProxyiDepot prox ;
        /// <summary>
        /// Shared across tests, so each test resets it before use to avoid reading an id left by an
        /// earlier test.
        /// </summary>
        long pid = 0;

        [TestMethod()]
        public void ProxyiDepotTest()
        {
            prox = new ProxyiDepot("admin", "<password>", "dbserver.example", "expert_test");
            // Passes only when the test database server can be reached with these credentials.
            Assert.IsTrue(prox.isConnecte());

        }

        /// <summary>
        /// Returns the new id so other tests can call it to create a document first; when called
        /// that way its assertion still runs and can fail the caller.
        /// </summary>
        [TestMethod()]
        public long ajouteDocumentTest()
        {
            pid = 0;
            ProxyiDepot px = new ProxyiDepot("admin", "<password>", "dbserver.example", "expert_test");
            BRIDATOEnrPaniere_doc enr = new BRIDATOEnrPaniere_doc();
            // Address 348 must exist in the test database for the insert to succeed.
            enr.idAdr = 348;
            enr.addOptionType(BRIDATOEnrPaniere_doc.EnumType.Coda);
            // Requires the PDF at this path on the machine running the tests; the empty third
            // argument is the case with no backup file.
            pid = px.ajouteDocument(enr, @"C:\pdf\Facture 3_decoupe_21.pdf", "");
            // Any id above zero counts as success; the document is not removed afterwards.
            Assert.IsTrue(pid > 0);
            return pid;
        }
        /// <summary>
        /// Without a TestMethod attribute the runner never executes this method.
        /// </summary>
        public void ajouteDocumentAvecBackUpTest()
        {
            pid = 0;
            ProxyiDepot px = new ProxyiDepot("admin", "<password>", "dbserver.example", "expert_test");
            BRIDATOEnrPaniere_doc enr = new BRIDATOEnrPaniere_doc();
            enr.idAdr = 348;
            enr.addOptionType(BRIDATOEnrPaniere_doc.EnumType.Coda);
            // Same call as ajouteDocumentTest, but passing the same PDF path as the third
            // argument.
            pid = px.ajouteDocument(enr, @"C:\pdf\Facture 3_decoupe_21.pdf", @"C:\pdf\Facture 3_decoupe_21.pdf");
            Assert.IsTrue(pid > 0);
        }

        [TestMethod()]
        public void modifieDocumentTest()
        {
            pid = 0;
            ProxyiDepot px = new ProxyiDepot("admin", "<password>", "dbserver.example", "expert_test");

            // The document to modify comes from ajouteDocumentTest, so a failed insert fails this
            // test before the modification is tried.
            pid = ajouteDocumentTest();

            BRIDATOEnrPaniere_doc enr = new BRIDATOEnrPaniere_doc();
            enr.idAdr = 348;
            enr.addOptionType(BRIDATOEnrPaniere_doc.EnumType.Coda);
            // This adds a second document whose id is discarded; the modification below targets
            // only the first id.
            px.ajouteDocument(enr, @"C:\pdf\Facture 3_decoupe_21.pdf", @"C:\pdf\Facture 3_decoupe_21.pdf");
            // Replaces the file of the first document with the same PDF and expects a true result.
            Assert.IsTrue(px.modifieDocument(pid, @"C:\pdf\Facture 3_decoupe_21.pdf"));
        }

        /// <summary>
        /// An empty test body always passes because nothing is asserted.
        /// </summary>
        [TestMethod()]
        public void getDocumentTest()
        {
        }

        [TestMethod()]
        public void appliqueTraitementPdfTest()
        {
            ProxyiDepot px = new ProxyiDepot("admin", "<password>", "dbserver.example", "expert_test");

            // A document is inserted into the database before the unconditional failure below, so
            // each run leaves one more document.
            pid = ajouteDocumentTest();

            Assert.Fail();
        }

        [TestMethod()]
        public void getFichierArchiveTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void QuitTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The crypt and decrypt placeholders check no round trip between the two methods.
        /// </summary>
        [TestMethod()]
        public void decryptBlobTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void cryptBlobTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getErreurOcrTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getNbFactureSaiseClientTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void isDossierAVACTest()
        {
            Assert.Fail();
        }
    }
}
