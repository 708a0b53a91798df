/*
 * Exercises PribeVia's PDF operations on files that DocumentsDeTest builds once for the whole
 * class. These operations are repair, PDF/A conversion, splitting, merging, page counts, signature
 * detection and removal, image listing and Factur-X embedding. Initialise creates every input
 * before the first test, and some inputs are derived from others. Each test writes its output to a
 * file name of its own through docs.Fichier, so results from different tests do not share a path.
 * Nettoie disposes docs once the last test has run.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using BRIDATO.TalvoDor;
using BRIDATO.TalvoDor.Enum;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATOTalvoDorTests
{
    /// <summary>
    /// Les usages de PribeVia derrière ProxyPDF, sur des PDF fabriqués par les tests.
    /// Le constructeur pose les licences talvodor, que le projet n'a pas et que les SDK refusent :
    /// les tests commencent derrière ce contrôle, sur une instance dont le constructeur n'a pas tourné.
    /// </summary>
    [TestClass]
    public class PribeViaTests
    {
        /// <summary>
        /// Holds every generated file; created in Initialise and disposed in Nettoie.
        /// </summary>
        private static DocumentsDeTest docs;
        private static PribeVia pribeVia;
        private static FileInfo troisPages, deuxPages, endommage, avecImage, signe, certifie;
        /// <summary>
        /// Minimal Factur-X payload made of an XML declaration and an empty CrossIndustryInvoice
        /// root. It is used both to build a PDF with embedded XML and as the file given to
        /// genereFactureX.
        /// </summary>
        private const string XmlFacturX = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><rsm:CrossIndustryInvoice xmlns:rsm=\"urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100\"/>";

        [ClassInitialize]
        public static void Initialise(TestContext context)
        {
            // The fields of this instance keep their default values (null, zero, false), so each
            // method called below must work without any state a constructor would set.
            pribeVia = (PribeVia)FormatterServices.GetUninitializedObject(typeof(PribeVia));
            docs = new DocumentsDeTest();
            troisPages = docs.Cree("trois.pdf", 3);
            deuxPages = docs.Cree("deux.pdf", 2);
            // endommage, signe and certifie are all built from deuxPages, so deuxPages has to be
            // created before them.
            endommage = docs.Endommage(deuxPages, "endommage.pdf");
            avecImage = docs.Cree("image.pdf", 1, image: true);
            signe = docs.Signe(deuxPages, "signe.pdf");
            // Same two-page source as signe, changed only by the docMdp argument, which
            // getTypeSign must report as CERTIFICATED rather than SIGN.
            certifie = docs.Signe(deuxPages, "certifie.pdf", docMdp: 2);
        }

        [ClassCleanup]
        public static void Nettoie()
        {
            docs.Dispose();
        }

        [TestMethod]
        public void TraiteDocument_RepareOptimiseEtConvertitEnPdfA()
        {
            var sortie = docs.Fichier("traite.pdf");
            // One call repairs, optimises with MOYENNE_QUALITE and converts. The damaged two-page
            // input must come out with 2 pages and a pdfaid:part entry in its XMP metadata.
            Assert.IsTrue(pribeVia.traiteDocument(pribeVia.getParamOptimize(BRIDATOEnumProfileOptimize.MOYENNE_QUALITE), endommage, sortie));
            Assert.AreEqual(2, DocumentsDeTest.Pages(sortie));
            StringAssert.Contains(DocumentsDeTest.Xmp(sortie), "pdfaid:part");

            // Protégé par un mot de passe, donné : traité de même
            var protege = docs.Protege(deuxPages, "protege.pdf", "secret");
            // The password is the fourth argument. The same sortie path is reused, so the page
            // check applies to what this second call leaves there.
            Assert.IsTrue(pribeVia.traiteDocument(pribeVia.getParamOptimize(BRIDATOEnumProfileOptimize.MOYENNE_QUALITE), protege, sortie, "secret"));
            Assert.AreEqual(2, DocumentsDeTest.Pages(sortie));
        }

        [TestMethod]
        public void AnalyseRepareDocument_ReconstruitUnFichierEndommage()
        {
            var sortie = docs.Fichier("repare.pdf");
            // The repaired file is checked with getinfoAnalyse, the same analysis that classes the
            // damaged original as WARNING_ONLY.
            Assert.IsTrue(pribeVia.AnalyseRepareDocument(endommage, sortie));
            Assert.AreEqual("AUCUNE_ERREUR", pribeVia.getinfoAnalyse(sortie).type);
            Assert.AreEqual(2, DocumentsDeTest.Pages(sortie));
        }

        [TestMethod]
        public void ReparationComplete_EcritLeDocumentRepare()
        {
            var sortie = docs.Fichier("reparation_complete.pdf");
            Assert.IsTrue(pribeVia.ReparationComplete(endommage, sortie));
            Assert.AreEqual("AUCUNE_ERREUR", pribeVia.getinfoAnalyse(sortie).type);
        }

        [TestMethod]
        public void GetinfoAnalyse_DistingueSainEtEndommage()
        {
            Assert.AreEqual("AUCUNE_ERREUR", pribeVia.getinfoAnalyse(troisPages).type);
            var info = pribeVia.getinfoAnalyse(endommage);
            // A damaged file is reported as a warning rather than an error, and the corruption
            // appears in codeInfo.
            Assert.AreEqual("WARNING_ONLY", info.type);
            Assert.AreEqual("FU_FileCorrupt", info.codeInfo);
        }

        [TestMethod]
        public void DecoupeDocument_GardeLaPlageDePages()
        {
            var sortie = docs.Fichier("plage.pdf");
            // Bounds are 1-based and inclusive: pages 2 to 3 of a three-page file give 2 pages.
            pribeVia.decoupeDocument(troisPages, sortie, 2, 3);
            Assert.AreEqual(2, DocumentsDeTest.Pages(sortie));
        }

        [TestMethod]
        public void DecoupeDocumentUnePage_UnFichierParPage()
        {
            // One output per page, so a three-page input yields an array of length 3.
            var pages = pribeVia.decoupeDocumentUnePage(troisPages);
            Assert.AreEqual(3, pages.Length);
            Assert.IsTrue(pages.All(p => DocumentsDeTest.Pages(p) == 1));
        }

        [TestMethod]
        public void ConcatDocuments_AssembleLesPages()
        {
            var sortie = docs.Fichier("concat.pdf");
            // Page counts add up: 3 + 2 = 5.
            pribeVia.concatDocuments(new[] { troisPages, deuxPages }, sortie);
            Assert.AreEqual(5, DocumentsDeTest.Pages(sortie));
        }

        [TestMethod]
        public void GetNbPages_CompteLesPages()
        {
            Assert.AreEqual(3, pribeVia.getNbPages(troisPages));
        }

        [TestMethod]
        public void AlreadySigned_ReconnaitLeDocumentSigne()
        {
            // alreadySigned is static, unlike getTypeSign, and only answers whether any signature
            // is present.
            Assert.IsTrue(PribeVia.alreadySigned(signe));
            Assert.IsFalse(PribeVia.alreadySigned(troisPages));
        }

        [TestMethod]
        public void GetTypeSign_DistingueSignatureEtCertification()
        {
            Assert.AreEqual(BRIDATOEnumTypeSignature.NO_SIGNATURE, pribeVia.getTypeSign(troisPages));
            // One signed file gives SIGN and one certified file gives CERTIFICATED, so getTypeSign
            // tells the two apart.
            Assert.AreEqual(BRIDATOEnumTypeSignature.SIGN, pribeVia.getTypeSign(signe));
            Assert.AreEqual(BRIDATOEnumTypeSignature.CERTIFICATED, pribeVia.getTypeSign(certifie));
        }

        [TestMethod]
        public void ListImages_EcritUneLigneParImage()
        {
            var sortie = docs.Fichier("images.txt");
            Assert.IsTrue(pribeVia.listImages(avecImage, sortie));
            // Exactly one line for the single image in the file. The expected text fixes the
            // format: page number, width x height in pixels, then bits.
            CollectionAssert.AreEqual(new[] { "Page 1 : 4x2 pixels, 8 bits" }, File.ReadAllLines(sortie.FullName));
        }

        [TestMethod]
        public void IsFactureX_DetecteLeXmlEmbarque()
        {
            // A PDF created with XmlFacturX embedded is detected; the plain three-page file is
            // not.
            Assert.IsTrue(pribeVia.isFactureX(docs.Cree("facturx.pdf", 1, facturX: XmlFacturX)));
            Assert.IsFalse(pribeVia.isFactureX(troisPages));
        }

        [TestMethod]
        public void GenereFactureX_EmbarqueLeXml()
        {
            var xml = docs.Fichier("factur-x.xml");
            File.WriteAllText(xml.FullName, XmlFacturX);
            var sortie = docs.Fichier("genere_facturx.pdf");
            Assert.IsTrue(pribeVia.genereFactureX(deuxPages, xml, sortie));
            Assert.IsTrue(pribeVia.isFactureX(sortie));
            // Round trip: RecupererFactureX must return the embedded XML byte for byte, not just a
            // document that isFactureX accepts.
            CollectionAssert.AreEqual(File.ReadAllBytes(xml.FullName), pribeVia.RecupererFactureX(sortie));
        }

        [TestMethod]
        public void SupprimerSignature_RetireLeScellement()
        {
            var sortie = docs.Fichier("sans_scellement.pdf");
            // Removing the certification must leave no signature at all, checked with both
            // alreadySigned and getTypeSign.
            Assert.IsTrue(pribeVia.SupprimerSignature(certifie, sortie));
            Assert.IsFalse(PribeVia.alreadySigned(sortie));
            Assert.AreEqual(BRIDATOEnumTypeSignature.NO_SIGNATURE, pribeVia.getTypeSign(sortie));
        }

        [TestMethod]
        public void TraiteDocument_RefuseUnDocumentSigne()
        {
            // A signed input makes traiteDocument throw PDFisSigned instead of returning false.
            Assert.ThrowsException<PribeVia.PDFisSigned>(() => pribeVia.traiteDocument(pribeVia.getParamOptimize(BRIDATOEnumProfileOptimize.HAUTE_QUALITE), signe, docs.Fichier("refus.pdf")));
        }
    }
}
