/*
 * Tests the invoice reader end to end. A synthetic invoice page is built as positioned text lines
 * and written as a .mir OCR file in a per-test temporary folder. A BRIDATOTalravex engine is set
 * up with keywords, VAT rates and two suppliers, and the supplier, date, number and amounts it
 * extracts are checked. The same invoice is also written as Factur-X XML and read by
 * BRIDATOFacturX, and AssertMemeFacture requires the same values from both paths. Other tests feed
 * hand-built pages or page descriptors to the splitting methods to check how pages are grouped
 * into invoices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.FacturX;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using TALRAVEX;
using static BRIDATO.Util.ACDOCR;

namespace TALRAVEXTests
{
    /// <summary>
    /// One invoice of our own, read from OCR characters (.mir) and from its Factur-X XML.
    /// </summary>
    [TestClass]
    public class LectureFactureTest
    {
        /// <summary>
        /// The SIREN is the first nine digits of the SIRET printed on the page and is also the
        /// FBUREAU supplier's siren.
        /// </summary>
        const string Siren = "812453678", Numero = "FA-10482";
        /// <summary>
        /// Amounts are in cents and the rate in hundredths of a percent: 150000 is 1 500,00 and
        /// 2000 is 20.00 %.
        /// </summary>
        const int TTC = 150000, HT = 125000, TVA = 25000, Taux = 2000;
        /// <summary>
        /// Kept relative to today so the date always stays recent; a date three years back is
        /// rejected in another test.
        /// </summary>
        static readonly DateTime DateFacture = DateTime.Today.AddDays(-30);

        /// <summary>
        /// A new folder is created for each test in Init and deleted in Fin.
        /// </summary>
        string dossier;

        [TestInitialize]
        public void Init() { dossier = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "talravex-" + Guid.NewGuid().ToString("N"))).FullName; }

        [TestCleanup]
        public void Fin() { Directory.Delete(dossier, true); }

        /// <summary>The invoice as printed: left, top, text; 25 px a character, 40 px high.</summary>
        static List<Tuple<int, int, string>> Facture(DateTime? date, DateTime echeance)
        {
            // Each tuple is left, top, text, the same layout EcrireMir converts into characters.
            var l = new List<Tuple<int, int, string>>();
            Action<int, int, string> a = (x, y, t) => l.Add(Tuple.Create(x, y, t));
            a(150, 150, "BUREAUTIQUE DU LITTORAL");
            a(150, 210, "12 rue des Docks");
            a(150, 270, "76600 LE HAVRE");
            a(150, 330, "Tel : 02 35 41 22 87");
            a(150, 390, "contact@bureautique-littoral.fr");
            // The SIRET line is the only place on the page where the SIREN digits appear.
            a(150, 450, "SIRET : 812 453 678 00025");
            a(1400, 700, "FACTURE");
            a(1400, 800, "Facture N : " + Numero);
            // A null date leaves out the "Date :" line, which lets tests check invoices with no
            // issue date.
            if (date != null) a(1400, 860, "Date : " + date.Value.ToString("dd/MM/yyyy"));
            a(150, 1000, "Client : CABINET MARTIN");
            a(150, 1060, "8 place de la Mairie 76000 ROUEN");
            a(150, 1200, "Designation                  Qte    Prix unit.    Montant HT");
            a(150, 1260, "Ramettes papier A4 80 g       50          4,90        245,00");
            a(150, 1320, "Toner laser noir               4        251,25      1 005,00");
            // The totals add up: 1 250,00 net plus 250,00 VAT at 20 % gives 1 500,00.
            a(1300, 1500, "Total HT         1 250,00");
            a(1300, 1560, "TVA 20,00 %        250,00");
            a(1300, 1620, "Total TTC        1 500,00");
            // The due date follows "echeance", which the engine is given as a date keyword.
            a(150, 1800, "Date d'echeance : " + echeance.ToString("dd/MM/yyyy"));
            a(150, 1860, "Paiement par virement");
            return l;
        }

        /// <summary>Writes the page with the project's own .mir writer; each line ends on a '?' without box.</summary>
        string EcrireMir(List<Tuple<int, int, string>> lignes)
        {
            // Each character's index is the running count, so indices keep increasing across
            // lines.
            var cars = new List<OCRCaractere>();
            foreach (var ligne in lignes)
            {
                // Character i of a line spans left+25i to left+25i+22 across and top to top+40
                // down; for "FACTURE" at 1400, 'F' spans 1400–1422 and 'A' 1425–1447.
                for (int i = 0; i < ligne.Item3.Length; i++)
                    cars.Add(new OCRCaractere(cars.Count, ligne.Item1 + 25 * i, ligne.Item1 + 25 * i + 22, ligne.Item2, ligne.Item2 + 40, ligne.Item3[i], false));
                // A '?' with an all-zero box closes each line.
                cars.Add(new OCRCaractere(cars.Count, 0, 0, 0, 0, '?', false));
            }
            // The file name is fixed, so a test that writes twice replaces its first page.
            var mir = new FileInfo(Path.Combine(dossier, "facture_0001.mir"));
            if (mir.Exists) mir.Delete(); // writeMirFile appends
            // Written as page 1 of a 3508 by 2480 page.
            new OCRPage(null, 3508, 2480, 1, cars.ToArray()).writeMirFile(mir);
            return mir.FullName;
        }

        /// <summary>Set up as MetierTalravex does: keywords of the base, rates, suppliers of the file.</summary>
        static BRIDATOTalravex Moteur(params int[] taux)
        {
            var t = new BRIDATOTalravex(false);
            // Clears any recognition setup before the keywords below are added, so only these
            // apply.
            t.RazConfigReconnaisance();
            t.AjouteRecoTTC("TOTAL TTC"); t.AjouteRecoTTC("NET A PAYER");
            t.AjouteRecoHT("TOTAL HT"); t.AjouteRecoTVA("TVA");
            t.AjoutRecoDate("ECHEANCE"); t.AjoutRecoPiece("FACTURE N");
            t.AjoutRecoAvoir("AVOIR"); t.AjoutSeparateurFacture("-");
            // Each rate is valid from 1999 to 2099, so any test date falls inside its range.
            foreach (int tx in taux) t.AjouteTauxTVA(new DateTime(1999, 12, 31), new DateTime(2099, 12, 31), tx);
            t.RazTiers();
            // A second supplier, whose siren is reused as another supplier's identifier in the
            // page-splitting test.
            t.AjouteTiers(new BRIDATOTalravex.Tiers { compte = "FPAPETERIE", libelle = "PAPETERIE NORMANDE", siren = "552100554", telephone = "02 31 00 00 00" });
            // FBUREAU carries the same name, siren, phone and email as the printed header.
            t.AjouteTiers(new BRIDATOTalravex.Tiers { compte = "FBUREAU", libelle = "BUREAUTIQUE DU LITTORAL", siren = Siren, telephone = "02 35 41 22 87", email = "contact@bureautique-littoral.fr" });
            return t;
        }

        /// <summary>
        /// In hundredths of a percent: 5.5, 10, 20, 2.1, 7 and 0 %.
        /// </summary>
        static readonly int[] TauxDossier = { 550, 1000, 2000, 210, 700, 0 };

        /// <summary>
        /// In Factur-X, typeCode 380 is an invoice and 381 a credit note. idLegal is an XML
        /// fragment inserted as is, or empty, and idTva is the seller's VAT number.
        /// </summary>
        string EcrireFacturX(string typeCode, string idLegal, string idTva)
        {
            string fichier = Path.Combine(dossier, "factur-x.xml");
            // Holds the same figures as the printed page: 1250.00 net, 250.00 VAT at 20.00 %,
            // 1500.00 total, with the issue date in format 102 (yyyyMMdd).
            File.WriteAllText(fichier, $@"<?xml version=""1.0"" encoding=""UTF-8""?>
<rsm:CrossIndustryInvoice xmlns:rsm=""urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100"" xmlns:ram=""urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100"" xmlns:udt=""urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100"">
 <rsm:ExchangedDocumentContext><ram:GuidelineSpecifiedDocumentContextParameter><ram:ID>urn:factur-x.eu:1p0:basicwl</ram:ID></ram:GuidelineSpecifiedDocumentContextParameter></rsm:ExchangedDocumentContext>
 <rsm:ExchangedDocument><ram:ID>{Numero}</ram:ID><ram:TypeCode>{typeCode}</ram:TypeCode>
  <ram:IssueDateTime><udt:DateTimeString format=""102"">{DateFacture:yyyyMMdd}</udt:DateTimeString></ram:IssueDateTime></rsm:ExchangedDocument>
 <rsm:SupplyChainTradeTransaction>
  <ram:ApplicableHeaderTradeAgreement>
   <ram:SellerTradeParty><ram:Name>BUREAUTIQUE DU LITTORAL</ram:Name>{idLegal}
    <ram:PostalTradeAddress><ram:CountryID>FR</ram:CountryID></ram:PostalTradeAddress>
    <ram:SpecifiedTaxRegistration><ram:ID schemeID=""VA"">{idTva}</ram:ID></ram:SpecifiedTaxRegistration></ram:SellerTradeParty>
   <ram:BuyerTradeParty><ram:Name>CABINET MARTIN</ram:Name></ram:BuyerTradeParty>
  </ram:ApplicableHeaderTradeAgreement>
  <ram:ApplicableHeaderTradeDelivery/>
  <ram:ApplicableHeaderTradeSettlement><ram:InvoiceCurrencyCode>EUR</ram:InvoiceCurrencyCode>
   <ram:ApplicableTradeTax><ram:CalculatedAmount>250.00</ram:CalculatedAmount><ram:TypeCode>VAT</ram:TypeCode><ram:BasisAmount>1250.00</ram:BasisAmount><ram:CategoryCode>S</ram:CategoryCode><ram:RateApplicablePercent>20.00</ram:RateApplicablePercent></ram:ApplicableTradeTax>
   <ram:SpecifiedTradeSettlementHeaderMonetarySummation><ram:TaxBasisTotalAmount>1250.00</ram:TaxBasisTotalAmount><ram:TaxTotalAmount currencyID=""EUR"">250.00</ram:TaxTotalAmount><ram:GrandTotalAmount>1500.00</ram:GrandTotalAmount><ram:DuePayableAmount>1500.00</ram:DuePayableAmount></ram:SpecifiedTradeSettlementHeaderMonetarySummation>
  </ram:ApplicableHeaderTradeSettlement>
 </rsm:SupplyChainTradeTransaction>
</rsm:CrossIndustryInvoice>");
            return fichier;
        }

        /// <summary>
        /// Both reading paths must give one net line carrying the whole invoice, a diagnostic flag
        /// set, and no credit note.
        /// </summary>
        static void AssertMemeFacture(BRIDATOTalravex.Facture f)
        {
            Assert.AreEqual(Siren, f.Sirens[0].text);
            Assert.AreEqual(DateFacture, f.date.value);
            Assert.AreEqual(Numero, f.Piece.text);
            Assert.AreEqual(TTC, f.Montant.TTC.value);
            Assert.AreEqual(1, f.Montant.HT.Length);
            Assert.AreEqual(HT, f.Montant.HT[0].HT.value);
            Assert.AreEqual(TVA, f.Montant.HT[0].TVA.value);
            Assert.AreEqual(Taux, f.Montant.HT[0].taux);
            Assert.IsTrue(f.Montant.bdiagnostic);
            Assert.IsFalse(f.bavoir);
        }

        [TestMethod]
        public void FactureMirDonneFournisseurDateNumeroEtMontants()
        {
            var t = Moteur(TauxDossier);
            // The due date is 30 days after the invoice date.
            t.AnalyseMir(EcrireMir(Facture(DateFacture, DateFacture.AddDays(30))));
            var f = t.getInfoFacture(false);
            Assert.AreEqual("FBUREAU", f.tiers.compte);
            AssertMemeFacture(f);

            // The supplier's number pattern also matches an order number printed higher up, with no keyword.
            t.RazTiers();
            // The supplier now carries a learned number pattern but no phone or email.
            t.AjouteTiers(new BRIDATOTalravex.Tiers { compte = "FBUREAU", libelle = "BUREAUTIQUE DU LITTORAL", siren = Siren, intelligence = { regexNumeroFacture = @"FA-\d+" } });
            var lignes = Facture(DateFacture, DateFacture.AddDays(30));
            // Inserted at index 6, after the six header lines, at y 560, above "Facture N" at y
            // 800; "FA-20931" also matches the pattern.
            lignes.Insert(6, Tuple.Create(150, 560, "Commande FA-20931"));
            t.AnalyseMir(EcrireMir(lignes));
            // The number following the invoice keyword wins over the earlier match.
            Assert.AreEqual(Numero, t.getInfoFacture(false).Piece.text);
        }

        [TestMethod]
        public void FactureXDonneLaMemeFacture()
        {
            var fx = new BRIDATOFacturX();
            // The legal id uses scheme 0002 with the SIREN, and the VAT number is FR45 followed by
            // the SIREN.
            Assert.IsTrue(fx.AnalyseFacturX(EcrireFacturX("380", @"<ram:SpecifiedLegalOrganization><ram:ID schemeID=""0002"">" + Siren + "</ram:ID></ram:SpecifiedLegalOrganization>", "FR45" + Siren), BRIDATONatureFacturX.Achat));
            var f = fx.getInfosFacturX();
            // With no supplier list, the account is "F" followed by the seller's name.
            Assert.AreEqual("FBUREAUTIQUE DU LITTORAL", f.tiers.compte);
            AssertMemeFacture(f);
        }
    
        [TestMethod]
        public void DateDePlusDeDeuxAnsOuApresUnMotExcluNEstPasLaDateDeFacture()
        {
            var t = Moteur(TauxDossier);
            DateTime ancienne = DateTime.Today.AddYears(-3);
            // The date is three years old, and the due date 30 days after it.
            t.AnalyseMir(EcrireMir(Facture(ancienne, ancienne.AddDays(30))));
            Assert.IsNull(t.getInfoFacture(false).date);

            // Only the due date is printed: it follows "echeance", a word configured as excluding.
            t = Moteur(TauxDossier);
            // No issue date is printed, and the due date is five days ago.
            t.AnalyseMir(EcrireMir(Facture(null, DateTime.Today.AddDays(-5))));
            var f = t.getInfoFacture(false);
            Assert.IsNull(f.date);
            // Losing the date does not stop the amounts from being read.
            Assert.AreEqual(TTC, f.Montant.TTC.value);
        }

        [TestMethod]
        public void SansLeTauxDeLaFactureLeTTCNEstPasVentile()
        {
            // 20 % is not among the file's rates: no net + VAT pair adds up, the total stands alone.
            var t = Moteur(550, 1000);
            t.AnalyseMir(EcrireMir(Facture(DateFacture, DateFacture.AddDays(30))));
            // The totals stay on the page while the rates are reduced to 5.5 % and 10 %.
            var m = t.getInfoFacture(false).Montant;
            Assert.AreEqual(TTC, m.TTC.value);
            Assert.AreEqual(1, m.HT.Length);
            // The whole 1 500,00 total lands in a single line at rate 0 with no VAT.
            Assert.AreEqual(TTC, m.HT[0].HT.value);
            Assert.AreEqual(0, m.HT[0].TVA.value);
            Assert.AreEqual(0, m.HT[0].taux);
        }

        [TestMethod]
        public void GrosseFactureMirEstVentilee()
        {
            // Ten times the amounts: a tax of 2 500,00 is 250000 cents.
            var t = Moteur(TauxDossier);
            // "1 250,00" becomes "12 500,00" and "1 500,00" becomes "15 000,00". The two leading
            // spaces in "  250,00" limit the second replacement to the padded VAT amount, and its
            // replacement "2 500,00" has the same eight characters, so that line keeps its length.
            t.AnalyseMir(EcrireMir(Facture(DateFacture, DateFacture.AddDays(30)).Select(l => Tuple.Create(l.Item1, l.Item2, l.Item3.Replace("1 250,00", "12 500,00").Replace("  250,00", "2 500,00").Replace("1 500,00", "15 000,00"))).ToList()));
            var m = t.getInfoFacture(false).Montant;
            // 15 000,00 is 1 500 000 cents.
            Assert.AreEqual(TTC * 10, m.TTC.value);
            Assert.AreEqual(HT * 10, m.HT[0].HT.value);
            Assert.AreEqual(TVA * 10, m.HT[0].TVA.value);
            Assert.AreEqual(Taux, m.HT[0].taux);
        }

        [TestMethod]
        public void PagesSansSirenNumeroteesSurDixFormentUneFacture()
        {
            var pages = new List<OCRPage>();
            for (int p = 1; p <= 3; p++)
            {
                // Each page holds only "Page p/10" at x 2000, y 3300, with character i at
                // 2000+25i, followed by a closing '?'.
                var cars = ("Page " + p + "/10").Select((c, i) => new OCRCaractere(i, 2000 + 25 * i, 2022 + 25 * i, 3300, 3340, c, false)).ToList();
                cars.Add(new OCRCaractere(cars.Count, 0, 0, 0, 0, '?', false));
                pages.Add(new OCRPage(null, 3508, 2480, p, cars.ToArray()));
            }
            var factures = BRIDATOTalravex.Decoupe(new OCRDocument(pages.ToArray(), "scan.pdf", false));
            // With no identifier on any page, the three pages form one invoice.
            Assert.AreEqual(1, factures.Length);
            Assert.AreEqual(3, factures[0].pages.Length);

            // The first page has a sure identifier: the others join its group by their page number.
            pages[0].informationsFacture = new Classfication(Siren, 1, 95);
            factures = BRIDATOTalravex.Decoupe(new OCRDocument(pages.ToArray(), "scan.pdf", false));
            Assert.AreEqual(1, factures.Length);
            Assert.AreEqual(3, factures[0].pages.Length);

            // The third page matches the first pages of two suppliers' groups.
            pages[1].informationsFacture = new Classfication("552100554", 2, 95);
            factures = BRIDATOTalravex.Decoupe(new OCRDocument(pages.ToArray(), "scan.pdf", false));
            // Only checks that every page 1 to 3 still appears in some group; the number of groups
            // is not fixed.
            CollectionAssert.AreEquivalent(new[] { 1, 2, 3 }, factures.SelectMany(f => f.pages.Select(p => p.numeroPage)).Distinct().ToArray());
        }

        [TestMethod]
        public void DateChoisieAuJourDUnChiffreEstLue()
        {
            var lignes = Facture(null, DateFacture.AddDays(30));
            // "3-MARS-2019" has 11 characters, written at y 1920.
            lignes.Add(Tuple.Create(150, 1920, "3-MARS-2019"));
            var t = Moteur(TauxDossier);
            t.AnalyseMir(EcrireMir(lignes));
            // The box covers the whole string: 11 × 25 = 275, so x runs from 150 to 425 and y from
            // 1920 to 1960.
            t.DefiniDate(150, 1920, 150 + 25 * 11, 1960);
            Assert.AreEqual(new DateTime(2019, 3, 3), t.getInfoFacture(false).date.value);
        }

        [TestMethod]
        public void TTCSaisiAbsentDeLaPageNeLevePasDErreur()
        {
            var t = Moteur(TauxDossier);
            t.RazConfigReconnaisance(); t.AjouteRecoTTC("TOTAL TTC"); // a single total keyword
            t.AnalyseMir(EcrireMir(Facture(DateFacture, DateFacture.AddDays(30))));
            t.DefiniTTC(180000); // typed by the user, printed nowhere on the page
            // The test passes if reading the result does not throw and the supplier is still
            // found.
            Assert.AreEqual("FBUREAU", t.getInfoFacture(false).tiers.compte);
        }

        [TestMethod]
        public void DateEnFinDePageEstLue()
        {
            var lignes = Facture(null, DateFacture.AddDays(30));
            // Added last, so its characters come just before the page's final '?'.
            lignes.Add(Tuple.Create(1400, 1920, "Date : " + DateFacture.ToString("dd/MM/yyyy")));
            // Read back through the static import from ACDOCR, so the page can be edited before
            // analysis.
            var doc = pathMirToOCRDocument(EcrireMir(lignes));
            // Drops the final '?', so the date is the last character with no line end after it.
            doc.pages[0].caracteres = doc.pages[0].caracteres.Take(doc.pages[0].caracteres.Length - 1).ToArray(); // the date ends the page
            var t = Moteur(TauxDossier);
            t.AnalyseMir(doc);
            Assert.AreEqual(DateFacture, t.getInfoFacture(false).date.value);
        }

        /// <summary>A scanned page read as page numero of max, its page number printed at the same place on every page.</summary>
        static BRIDATOTalravex.PageAnalysee Page(int idPage, int numero, int max, string piece)
        {
            // A null piece leaves the invoice without a number.
            var f = new BRIDATOTalravex.Facture { Piece = piece == null ? null : new BRIDATOTalravex.positionMot { text = piece } };
            // Every page carries its "n/max" text in the same box, so the grouping methods can
            // compare page numbers by position.
            return new BRIDATOTalravex.PageAnalysee(idPage, new OCRPage { numeroPage = numero }, f) { pageMax = max, motInformationNumeroPage = new BRIDATOTalravex.positionMot { text = numero + "/" + max, left = 2000, top = 3300, right = 2100, bottom = 3340, nbocrdebut = 5 } };
        }

        [TestMethod]
        public void RegroupementAggressifRegroupeLesDeuxDernieresPages()
        {
            var doc = new BRIDATOTalravex.DocumentAnalyse(new List<BRIDATOTalravex.PageAnalysee> { Page(1, 1, 2, null), Page(2, 2, 2, null) });
            // With the first flag set, pages 1/2 and 2/2 with no invoice number become one
            // invoice.
            Assert.AreEqual(1, BRIDATOTalravex.DecoupeDocumentAnalyse(doc, true, false).Length);
        }

        [TestMethod]
        public void RegroupementPondereTresAggressifRegroupeChaqueFacture()
        {
            // Two two-page invoices, A then B, each pair sharing its number.
            var doc = new BRIDATOTalravex.DocumentAnalyse(new List<BRIDATOTalravex.PageAnalysee> { Page(1, 1, 2, "FA-1"), Page(2, 2, 2, "FA-1"), Page(3, 1, 2, "FA-2"), Page(4, 2, 2, "FA-2") });
            // With the third argument set, the shared numbers keep A and B apart as two invoices.
            Assert.AreEqual(2, BRIDATOTalravex.DecoupeDocumentAnalysePonderation(doc, false, true).Length);
        }

        [TestMethod]
        public void FormatApprisAvecSouligneReconnaitLeNumero()
        {
            var t = new BRIDATOTalravex(false);
            // The pattern learned from "FA_10482" matches another number of the same shape,
            // underscore included.
            Assert.IsTrue(t.isStringRegexMatched(t.reverseRegex("FA_10482"), "FB_20931"));
        }

        [TestMethod]
        public void FactureXAvoirSansIdentifiantLegalPrendLeSirenDuNumeroDeTva()
        {
            var fx = new BRIDATOFacturX();
            // 381 marks a credit note, and no legal id is given.
            Assert.IsTrue(fx.AnalyseFacturX(EcrireFacturX("381", "", "FR45" + Siren), BRIDATONatureFacturX.Achat));
            var f = fx.getInfosFacturX();
            // The SIREN is the nine digits after "FR" and the two-digit key of the VAT number.
            Assert.AreEqual(Siren, f.Sirens[0].text);
            Assert.IsTrue(f.bavoir);
            // A missing file makes AnalyseFacturX return false.
            Assert.IsFalse(fx.AnalyseFacturX(Path.Combine(dossier, "absent.xml"), BRIDATONatureFacturX.Achat));
        }

        [TestMethod]
        public void FactureXACinqTauxDonneCinqLignes()
        {
            string fichier = EcrireFacturX("380", "", "FR45" + Siren);
            // Builds five tax blocks, each with a 100.00 basis and the rate text as its amount.
            string taxes = string.Concat(new[] { "20.00", "10.00", "5.50", "2.10", "0.00" }.Select(tx => "<ram:ApplicableTradeTax><ram:CalculatedAmount>" + tx + "</ram:CalculatedAmount><ram:TypeCode>VAT</ram:TypeCode><ram:BasisAmount>100.00</ram:BasisAmount><ram:RateApplicablePercent>" + tx + "</ram:RateApplicablePercent></ram:ApplicableTradeTax>"));
            // The original tax block sits on one line, so the greedy pattern replaces just that
            // block with the five new ones.
            File.WriteAllText(fichier, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(fichier), "<ram:ApplicableTradeTax>.*</ram:ApplicableTradeTax>", taxes));
            var fx = new BRIDATOFacturX();
            Assert.IsTrue(fx.AnalyseFacturX(fichier, BRIDATONatureFacturX.Achat));
            var ht = fx.getInfosFacturX().Montant.HT;
            Assert.AreEqual(5, ht.Length);
            // Lines keep the XML order, so index 3 is 2.10 %, which is 210.
            Assert.AreEqual(210, ht[3].taux);
        }
    }
}
