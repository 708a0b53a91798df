using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using TalvoDor;
using TalvoDor.DocumentAssembly;
using TalvoDor.PdfA.Conversion;
using TalvoDor.PdfA.Validation;
using TalvoDor.Sign;
using Conformance = TalvoDor.Pdf.Conformance;
using Document = TalvoDor.Pdf.Document;
using static TalvoDorTests.PdfDeTest;

namespace TalvoDorTests
{
    /// <summary>
    /// Les liaisons 026/027 telles que PribeVia (020) les emploie, sur la bibliothèque native de
    /// remplacement (stubs/TalvoDorSdk, stubs/TalvoDor_Toolbox).
    /// </summary>
    [TestClass]
    public class TalvoDorTest
    {
        /// <summary>
        /// Aucune clé de licence n'existe : l'initialisation la refuse, les tests commencent après.
        /// </summary>
        [TestInitialize]
        public void InitialisationRefusee()
        {
            // Runs before each test; both SDKs, the main one and Toolbox, must refuse the key.
            Assert.ThrowsException<LicenseException>(() => Sdk.Initialize("cle"));
            Assert.ThrowsException<LicenseException>(() => TalvoDor.Toolbox.Sdk.Initialize("cle"));
        }

        /// <summary>
        /// A null password opens only unencrypted documents; see DocumentChiffre.
        /// </summary>
        private static Document Ouvrir(byte[] pdf, string motDePasse = null) => Document.Open(new MemoryStream(pdf), motDePasse);

        /// <summary>
        /// Each text fragment is followed by '|', e.g. "A1|A2|B1|" for three pages.
        /// </summary>
        private static string Texte(byte[] pdf)
        {
            var texte = new StringBuilder();
            using (var document = TalvoDor.Toolbox.Pdf.Document.Open(new MemoryStream(pdf), null))
                foreach (var page in document.Pages)
                    foreach (var element in new TalvoDor.Toolbox.Pdf.Content.ContentExtractor(page.Content))
                        if (element is TalvoDor.Toolbox.Pdf.Content.TextElement t)
                            for (int i = 0; i < t.Text.Count; i++)
                                texte.Append(t.Text[i].Text).Append('|');
            return texte.ToString();
        }

        [TestMethod]
        public void OuvrirEtCompterLesPages()
        {
            using (var document = Ouvrir(Pdf(new[] { "Un", "Deux", "Trois" })))
                Assert.AreEqual(3, document.PageCount);
        }

        [TestMethod]
        public void DocumentSigneOuNon()
        {
            using (var document = Ouvrir(Pdf(new[] { "Contrat" })))
                Assert.IsFalse(document.IsSigned);
            using (var document = Ouvrir(PdfSigne()))
                Assert.IsTrue(document.IsSigned);
        }

        [TestMethod]
        public void FusionnerDeuxDocumentsEtEnDecouperUn()
        {
            // Read after the assembler is disposed; MemoryStream.ToArray still works on a closed
            // stream.
            var fusion = new MemoryStream();
            using (var premier = Ouvrir(Pdf(new[] { "A1", "A2" })))
            using (var second = Ouvrir(Pdf(new[] { "B1" })))
            using (var assembleur = new DocumentAssembler(fusion))
            {
                assembleur.Append(premier);
                assembleur.Append(second);
                using (var resultat = assembleur.Assemble())
                    Assert.AreEqual(3, resultat.PageCount);
            }
            Assert.AreEqual("A1|A2|B1|", Texte(fusion.ToArray()));

            var decoupe = new MemoryStream();
            using (var document = Ouvrir(fusion.ToArray()))
            using (var assembleur = new DocumentAssembler(decoupe))
            {
                // Pages 2 to 3, counted from 1 and inclusive, give "A2|B1|".
                assembleur.Append(document, 2, 3);
                assembleur.Assemble().Dispose();
            }
            Assert.AreEqual("A2|B1|", Texte(decoupe.ToArray()));
        }

        [TestMethod]
        public void UnePageHorsDuDocumentEstRefusee()
        {
            using (var document = Ouvrir(Pdf(new[] { "Seule" })))
            using (var assembleur = new DocumentAssembler(new MemoryStream()))
                Assert.ThrowsException<ArgumentException>(() => assembleur.Append(document, 1, 2));
        }

        [TestMethod]
        public void AnalysePdfAEtConversionAvecFactureXml()
        {
            // The embedded file is later compared with this exact string.
            const string xml = "<?xml version=\"1.0\"?><rsm:CrossIndustryInvoice xmlns:rsm=\"urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100\">"
                + "<rsm:ExchangedDocumentContext><ram:GuidelineSpecifiedDocumentContextParameter xmlns:ram=\"urn:x\"><ram:ID>urn:cen.eu:en16931:2017</ram:ID>"
                + "</ram:GuidelineSpecifiedDocumentContextParameter></rsm:ExchangedDocumentContext></rsm:CrossIndustryInvoice>";
            // Level 3 is the PDF/A level that allows embedded files such as the invoice XML.
            var options = new AnalysisOptions { Conformance = new Conformance(3, Conformance.PdfALevel.U) };
            var sortie = new MemoryStream();
            var evenements = new List<ConverterConversionEventEventArgs>();
            using (var document = Ouvrir(Pdf(new[] { "Facture 42" })))
            {
                var analyse = new Validator().Analyze(document, options);
                // The generated PDF is not PDF/A; this analysis is what the converter then works
                // from.
                Assert.IsFalse(analyse.IsConforming);

                var convertisseur = new Converter();
                convertisseur.AddInvoiceXml(InvoiceType.FacturX, new MemoryStream(Encoding.UTF8.GetBytes(xml)));
                // Subscribed before Convert, so every event is caught.
                convertisseur.ConversionEvent += (s, e) => evenements.Add(e);
                convertisseur.Convert(analyse, document, sortie).Dispose();
            }
            // Warnings are accepted; only errors fail.
            Assert.IsFalse(evenements.Any(e => e.Severity == EventSeverity.Error));

            using (var converti = Ouvrir(sortie.ToArray()))
                Assert.IsTrue(new Validator().Analyze(converti, options).IsConforming);
            using (var converti = TalvoDor.Toolbox.Pdf.Document.Open(new MemoryStream(sortie.ToArray()), null))
            {
                var facture = converti.AllEmbeddedFiles.Single(f => f.Name == "factur-x.xml");
                Assert.AreEqual(xml, new StreamReader(facture.Data).ReadToEnd());
            }
            Assert.AreEqual("Facture 42|", Texte(sortie.ToArray()));
        }

        /// <summary>
        /// Un même gestionnaire abonné deux fois reçoit chaque événement deux fois, même après un
        /// passage du ramasse-miettes.
        /// </summary>
        [TestMethod]
        public void MemeGestionnaireAbonneDeuxFoisALaConversion()
        {
            var messages = new List<string>();
            EventHandler<ConverterConversionEventEventArgs> gestionnaire = (s, e) => messages.Add(e.Message);
            using (var document = Ouvrir(Pdf(new[] { "Facture 43" })))
            {
                var analyse = new Validator().Analyze(document, new AnalysisOptions { Conformance = new Conformance(3, Conformance.PdfALevel.U) });
                var convertisseur = new Converter();
                convertisseur.ConversionEvent += gestionnaire;
                convertisseur.ConversionEvent += gestionnaire;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                convertisseur.Convert(analyse, document, new MemoryStream()).Dispose();
            }
            // Without events, the check below would pass on an empty list.
            Assert.AreNotEqual(0, messages.Count);
            // Each distinct message must appear exactly twice, once per subscription.
            Assert.IsTrue(messages.GroupBy(m => m).All(g => g.Count() == 2));
        }

        [TestMethod]
        public void SupprimerLesSignatures()
        {
            var sortie = new MemoryStream();
            using (var document = Ouvrir(PdfSigne()))
            {
                // Only signed signature fields are removed.
                var options = new TalvoDor.Sign.OutputOptions { RemoveSignatures = SignatureRemoval.Signed };
                new Signer().Process(document, sortie, options, null).Dispose();
            }
            using (var resultat = Ouvrir(sortie.ToArray()))
            {
                Assert.IsFalse(resultat.IsSigned);
                Assert.AreEqual(1, resultat.PageCount);
            }
        }

        [TestMethod]
        public void ListerEtLireLesFichiersJoints()
        {
            byte[] pdf = Pdf(new[] { "Pieces jointes" }, "/Names << /EmbeddedFiles << /Names [(a.txt) 6 0 R (b.xml) 8 0 R] >> >>", "",
                "<< /Type /Filespec /F (a.txt) /UF (a.txt) /EF << /F 7 0 R >> >>",
                Flux("bonjour", "/Type /EmbeddedFile"),
                "<< /Type /Filespec /F (b.xml) /UF (b.xml) /EF << /F 9 0 R >> >>",
                Flux("<b/>", "/Type /EmbeddedFile"));
            using (var document = TalvoDor.Toolbox.Pdf.Document.Open(new MemoryStream(pdf), null))
            {
                var fichiers = document.AllEmbeddedFiles.ToList();
                CollectionAssert.AreEqual(new[] { "a.txt", "b.xml" }, fichiers.Select(f => f.Name).ToArray());
                using (var lecteur = new StreamReader(fichiers[0].Data))
                    Assert.AreEqual("bonjour", lecteur.ReadToEnd());
            }
        }

        /// <summary>
        /// Un document chiffré (par qpdf) : sans le mot de passe PasswordException, avec lui ses
        /// permissions ; Signer.Process avec Encryption = null en retire le chiffrement.
        /// </summary>
        [TestMethod]
        public void DocumentChiffre()
        {
            // qpdf must be on the path; user password util, owner password proprio, AES 256-bit,
            // with modification forbidden.
            string clair = Path.GetTempFileName(), chiffre = Path.GetTempFileName();
            File.WriteAllBytes(clair, Pdf(new[] { "Secret" }));
            var qpdf = Process.Start(new ProcessStartInfo("qpdf", "--encrypt util proprio 256 --modify=none -- " + clair + " " + chiffre) { UseShellExecute = false });
            // Waits so the encrypted file is complete before it is read.
            qpdf.WaitForExit();
            byte[] pdf = File.ReadAllBytes(chiffre);
            File.Delete(clair);
            File.Delete(chiffre);

            Assert.ThrowsException<PasswordException>(() => Ouvrir(pdf));
            var sortie = new MemoryStream();
            using (var document = Ouvrir(pdf, "util"))
            {
                // Opened with the user password, the document keeps the modify right off.
                Assert.AreEqual(TalvoDor.Pdf.Permission.None, document.Permissions & TalvoDor.Pdf.Permission.Modify);
                new Signer().Process(document, sortie, new TalvoDor.Sign.OutputOptions { Encryption = null }, null).Dispose();
            }
            using (var dechiffre = Ouvrir(sortie.ToArray()))
                Assert.IsNull(dechiffre.Permissions);
        }
    }
}
