using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BRIDATO.TalvoDor;
using BRIDATO.TalvoDor.Enum;
using BRIDATOTalvoDorTests;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Traitements PDF de ProxyPDF par PribeVia (020), sur des PDF fabriqués par
    /// DocumentsDeTest (tests de 020). PribeVia pose ses licences talvodor à sa création ; le
    /// projet n'en a pas et les SDK les refusent : créer ProxyPDF échoue, et les tests commencent
    /// derrière ce contrôle, sur un ProxyPDF et un PribeVia dont les constructeurs n'ont pas tourné.
    /// </summary>
    [TestClass()]
    public class ProxyPDFTests
    {
        static DocumentsDeTest docs;
        static ProxyPDF proxy;
        const string XmlFacturX = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><rsm:CrossIndustryInvoice xmlns:rsm=\"urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100\"/>";

        [ClassInitialize]
        public static void Initialise(TestContext contexte)
        {
            Exception refus = null;
            try { new ProxyPDF(); } catch (Exception e) { refus = e; }
            Assert.IsNotNull(refus, "les licences talvodor ne doivent pas être acceptées");
            proxy = (ProxyPDF)FormatterServices.GetUninitializedObject(typeof(ProxyPDF));
            typeof(ProxyPDF).GetField("talvoDor", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(proxy, FormatterServices.GetUninitializedObject(typeof(PribeVia)));
            docs = new DocumentsDeTest();
        }

        [ClassCleanup]
        public static void Nettoie() => docs.Dispose();

        [TestMethod()]
        public void TraiteAnalyseEtRepare()
        {
            FileInfo endommage = docs.Endommage(docs.Cree("analyse.pdf", 2), "analyse_endommage.pdf");
            StringAssert.StartsWith(proxy.infoAnalyse(endommage.FullName), "[");
            string repare = proxy.analyseRepareDocument(endommage.FullName, docs.Fichier("analyse_repare.pdf").FullName);
            Assert.AreEqual(docs.Fichier("analyse_repare.pdf").FullName, repare, proxy.errmsgComplet);
            StringAssert.StartsWith(proxy.infoAnalyse(repare), "[AUCUNE_ERREUR]");

            PribeViaParam param = proxy.recupereParamProfil(BRIDATOEnumProfileOptimize.MOYENNE_QUALITE);
            Assert.AreEqual(docs.Fichier("analyse_traite.pdf").FullName, proxy.traiteDocument(param, repare, docs.Fichier("analyse_traite.pdf").FullName), proxy.errmsgComplet);
            Assert.IsFalse(File.Exists(repare));
            Assert.AreEqual(2, DocumentsDeTest.Pages(docs.Fichier("analyse_traite.pdf")));
            StringAssert.Contains(DocumentsDeTest.Xmp(docs.Fichier("analyse_traite.pdf")), "pdfaid:part");

            FileInfo signe = docs.Signe(docs.Cree("analyse_b.pdf", 1), "analyse_signe.pdf");
            Assert.AreEqual("", proxy.traiteDocument(param, signe.FullName, docs.Fichier("analyse_refus.pdf").FullName));
            Assert.AreEqual("Le traitement du document n'est pas disponible car le fichier est signé", proxy.errmsg);
        }

        [TestMethod()]
        public void DecoupeAssembleCompteEtSignatures()
        {
            FileInfo trois = docs.Cree("decoupe.pdf", 3), image = docs.Cree("decoupe_image.pdf", 1, image: true);
            Assert.AreEqual(3, proxy.getNbPage(trois.FullName));
            Assert.IsTrue(proxy.decoupeDocument(trois.FullName, docs.Fichier("decoupe_2_3.pdf").FullName, 2, 3), proxy.errmsgComplet);
            Assert.AreEqual(2, proxy.getNbPage(docs.Fichier("decoupe_2_3.pdf").FullName));
            string[] pages = proxy.decoupeDocumentenunepage(trois.FullName);
            Assert.AreEqual(3, pages.Length, proxy.errmsgComplet);
            Assert.IsTrue(proxy.concateneDocuments(new[] { trois.FullName, image.FullName, docs.Fichier("absent.pdf").FullName }, docs.Fichier("decoupe_tout.pdf").FullName));
            Assert.AreEqual(4, proxy.getNbPage(docs.Fichier("decoupe_tout.pdf").FullName));
            Assert.IsFalse(proxy.concateneDocuments(new[] { docs.Fichier("absent.pdf").FullName }, docs.Fichier("decoupe_rien.pdf").FullName));

            FileInfo signe = docs.Signe(trois, "decoupe_signe.pdf"), certifie = docs.Signe(trois, "decoupe_certifie.pdf", docMdp: 2);
            Assert.IsTrue(proxy.isDcoumentsigne(signe.FullName));
            Assert.IsFalse(proxy.isDcoumentsigne(trois.FullName));
            Assert.AreEqual((int)BRIDATOEnumTypeSignature.NO_SIGNATURE, proxy.recupereTypeSignature(trois.FullName));
            Assert.AreEqual((int)BRIDATOEnumTypeSignature.SIGN, proxy.recupereTypeSignature(signe.FullName));
            Assert.AreEqual((int)BRIDATOEnumTypeSignature.CERTIFICATED, proxy.recupereTypeSignature(certifie.FullName));
            string liste = proxy.listeDocuments(image.FullName, docs.Fichier("decoupe_images.txt").FullName);
            CollectionAssert.AreEqual(new[] { "Page 1 : 4x2 pixels, 8 bits" }, File.ReadAllLines(liste));
        }

        [TestMethod()]
        public void FactureXEtSuppressionDuScellement()
        {
            FileInfo pdf = docs.Cree("facturx.pdf", 1);
            File.WriteAllText(docs.Fichier("facturx.xml").FullName, XmlFacturX);
            Assert.IsFalse(proxy.isFactureX(pdf.FullName));
            string facture = proxy.genereFactureX(pdf.FullName, docs.Fichier("facturx.xml").FullName, docs.Fichier("facturx_facturx.pdf").FullName);
            Assert.AreEqual(docs.Fichier("facturx_facturx.pdf").FullName, facture, proxy.errmsgComplet);
            Assert.IsTrue(proxy.isFactureX(facture));

            FileInfo certifie = docs.Signe(pdf, "facturx_certifie.pdf", docMdp: 2);
            string sans = proxy.SupprimerSignatureScellement(certifie.FullName, docs.Fichier("facturx_sans.pdf").FullName);
            Assert.AreEqual(docs.Fichier("facturx_sans.pdf").FullName, sans, proxy.errmsgComplet);
            Assert.IsFalse(File.Exists(certifie.FullName));
            Assert.IsFalse(proxy.isDcoumentsigne(sans));
        }
    }
}
