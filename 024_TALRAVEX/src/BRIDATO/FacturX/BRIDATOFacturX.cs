/*
 * Reads a Factur-X (Cross Industry Invoice) XML file into private fields, then hands them out
 * either as a TALRAVEX Facture or as a lifecycle-message (CDAR) info record. AnalyseFacturX must
 * run first. It loads the file, registers the namespace prefixes and fills the fields through the
 * XPath helpers. getInfosFacturX and InfoFactureXMLCDAR only read those fields and the two stored
 * party nodes. The helpers return "", 0 or null instead of throwing, so a missing element gives an
 * empty value rather than a failure. The caller's nature (Achat or Vente) decides which party
 * becomes the third party.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using BRIDATO.Util;

namespace BRIDATO.FacturX
{
	/// <summary>
	/// AnalyseFacturX maps the document TypeCode onto these values. Inconnu covers any code it does
	/// not list, including 0, which is what a missing or non-integer TypeCode gives.
	/// </summary>
	public enum BRIDATOTypeFacturX
	{
		FactureCommerciale,
		Avoir,
		FactureRectificative,
		FactureAutofacturation,
		AvoirAutofacturation,
		FactureAcompte,
		Inconnu
	}
	/// <summary>
	/// Chosen by the caller, not read from the file. Achat makes the seller the third party and
	/// prefixes its account with "F"; Vente uses the buyer and "C".
	/// </summary>
	public enum BRIDATONatureFacturX
	{
		Achat,
		Vente
	}
	/// <summary>
	/// Dispatch-only interface. Because the class declares ClassInterfaceType.None, COM clients
	/// reach only these two members, through late binding.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IACDFacturX
	{
		TALRAVEX.BRIDATOTalravex.Facture getInfosFacturX();

		/// <summary>
		/// The implementation treats the first argument as a path to an XML file on disk, not as
		/// XML text.
		/// </summary>
		bool AnalyseFacturX(string texteXML, BRIDATONatureFacturX natureFacture);
	}
	/// <summary>
	/// Informations d'une facture Factur-X reprises dans un message de cycle de vie (CDAR).
	/// </summary>
	public class BRIDATOInfoFactureXMLCDAR
	{
		public string NumeroFacture { get; set; }
		public DateTime DateEmission { get; set; }
		public string CodeTypeFacture { get; set; }
		public string VendeurRaisonSociale { get; set; }
		public string AcheteurRaisonSociale { get; set; }
		public string SiretVendeur { get; set; }
		public string SiretAcheteur { get; set; }
		public string RoutageVendeur { get; set; }
		public string SchemeRoutageVendeur { get; set; }
		public string RoutageAcheteur { get; set; }
		public string SchemeRoutageAcheteur { get; set; }
		/// <summary>
		/// MontantTtc is nullable but InfoFactureXMLCDAR always sets it; TauxTva stays null when
		/// the invoice has no header tax rate.
		/// </summary>
		public decimal? MontantTtc { get; set; }
		public decimal? TauxTva { get; set; }
	}
	[ClassInterface(ClassInterfaceType.None)]
	public class BRIDATOFacturX : IACDFacturX
	{
		/// <summary>
		/// Both fields are set by AnalyseFacturX and shared by every XPath helper, so the helpers
		/// are only meaningful after a successful load.
		/// </summary>
		private XmlDocument fichierXML;

		private XmlNamespaceManager nameSpaceXml;

		private BRIDATO.FacturX.BRIDATOTypeFacturX typeFacture;

		private DateTime dateEmission;

		private string acheteurRaisonSociale;

		private string numeroFacture;

		private string vendeurRaisonSociale;

		private string vendeurID;

		private string acheteurID;

		private string numeroBonDeCommande;

		private string devise;

		private string vendeurCodePays;

		private string vendeurIDTva;

		/// <summary>
		/// Header totals are kept in currency units, as parsed; getInfosFacturX converts them to
		/// cents.
		/// </summary>
		private double totalMontantTTC;

		private double totalMontantHT;

		private double totalMontantTVA;

		/// <summary>
		/// The three lists are filled separately, one entry per matching element. Index i lines up
		/// across them only when every ApplicableTradeTax carries all three children.
		/// </summary>
		private List<double> montantsHT;

		private List<double> montantsTVA;

		private List<double> tauxTVA;

		private BRIDATONatureFacturX natureFacture;

		private string codeTypeFacture;

		/// <summary>
		/// Kept for remplirTiers and InfoFactureXMLCDAR; each is null when the party element is
		/// absent.
		/// </summary>
		private XmlNode noeudVendeur;

		private XmlNode noeudAcheteur;

		private List<string> numerosFacturesLiees;

		private string codeRegimeTVA;

		private string codeMethodePaiement;

		private string libelleMethodePaiement;

		private List<TALRAVEX.BRIDATOTalravex.Article> articles;

		private List<TALRAVEX.BRIDATOTalravex.EcheanceFactureXML> echeances;

		/// <summary>
		/// These are compared as text with the date format attribute and with schemeID attributes.
		/// </summary>
		private const int FORMAT_DATE_VALIDE = 102;
		private const string FORMAT_SCHEMA_ID_TIERS = "0002";
		private const string FORMAT_SHEMA_ID_TVA = "VA";
		private const string FORMAT_SCHEMA_ID_SIRET = "0009";

		/// <summary>
		/// Returns false when the file does not exist or when any uncaught exception occurs
		/// (malformed XML, for instance). Fields read before the failure keep their new values.
		/// Otherwise it returns true, even when many elements were missing.
		/// </summary>
		public bool AnalyseFacturX(string cheminXMLFacturX, BRIDATONatureFacturX natureFacture)
		{
			try
			{
				// Control le chargement du fichier XML
				if(!File.Exists(cheminXMLFacturX))
					return false;
				fichierXML = new XmlDocument();
				// With no resolver, external resources such as DTDs or entities referenced by the
				// file are not fetched while loading.
				fichierXML.XmlResolver = null;
				fichierXML.Load(cheminXMLFacturX);
				// Definition des noms d espace nom
				nameSpaceXml = new XmlNamespaceManager(fichierXML.NameTable);
				// The file may use any prefixes, because elements are matched by namespace URI.
				// Only the XPath strings below must use these exact prefixes.
				nameSpaceXml.AddNamespace("rsm", "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100");
				nameSpaceXml.AddNamespace("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
				nameSpaceXml.AddNamespace("udt", "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100");
				nameSpaceXml.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
				nameSpaceXml.AddNamespace("qdt", "urn:un:unece:uncefact:data:standard:QualifiedDataType:100");
				// Analyse des informations utiles
				this.natureFacture = natureFacture;
				//Recuperation de l'ID facture
				numeroFacture = getTexteXML("//rsm:ExchangedDocument//ram:ID");
				//Recuperation de la commande
				numeroBonDeCommande = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:BuyerOrderReferencedDocument//ram:IssuerAssignedID");
				//Recuperation du type de document
				switch(getIntXml("//rsm:ExchangedDocument//ram:TypeCode"))
				{
					// The code comes from getIntXml and "//" takes the first match in document
					// order. For example, TypeCode 381 gives Avoir, while text such as "ABC"
					// parses to 0 and falls to Inconnu.
					case 380:
						typeFacture = BRIDATOTypeFacturX.FactureCommerciale;
						break;
					case 381:
						typeFacture = BRIDATOTypeFacturX.Avoir;
						break;
					case 384:
						typeFacture = BRIDATOTypeFacturX.FactureRectificative;
						break;
					case 389:
						typeFacture = BRIDATOTypeFacturX.FactureAutofacturation;
						break;
					case 261:
						typeFacture = BRIDATOTypeFacturX.AvoirAutofacturation;
						break;
					case 386:
						typeFacture = BRIDATOTypeFacturX.FactureAcompte;
						break;
					default:
						typeFacture = BRIDATOTypeFacturX.Inconnu;
						break;
				}
				//Recuperation de la date d'emission de la facture
				if(getIntXml("//rsm:ExchangedDocument//ram:IssueDateTime//udt:DateTimeString//@format") == FORMAT_DATE_VALIDE)
				{
					// Si le format de la date est correct on le convertit
					try
					{
						// This runs only when the format attribute equals FORMAT_DATE_VALIDE. With
						// another format or an empty date string, dateEmission keeps its previous
						// value (MinValue on a fresh instance); a conversion failure sets
						// MinValue.
						string dateEmissionTxt = getTexteXML("//rsm:ExchangedDocument//ram:IssueDateTime//udt:DateTimeString");
						if(!dateEmissionTxt.Equals(""))
							dateEmission = BRIDATODate.DateChaineVersDateTime(dateEmissionTxt, BRIDATODate.Format.aaaaMMjj);
					}
					catch
					{
						dateEmission = DateTime.MinValue;
					}
				}
				// Recupération des informations vendeur
				vendeurRaisonSociale = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerTradeParty//ram:Name");
				vendeurCodePays = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerTradeParty//ram:PostalTradeAddress//ram:CountryID");
				// Test sur le type de l'identification Tiers
				//Recuperation ID Vendeur
				if(getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerTradeParty//ram:SpecifiedLegalOrganization//ram:ID//@schemeID").Equals(FORMAT_SCHEMA_ID_TIERS))
					vendeurID = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerTradeParty//ram:SpecifiedLegalOrganization//ram:ID");
				else
					vendeurID = "";
				// Test sur le type de l'identification TVA
				//Recuperation ID TVA Vendeur
				if(getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerTradeParty//ram:SpecifiedTaxRegistration//ram:ID//@schemeID").Equals(FORMAT_SHEMA_ID_TVA))
					vendeurIDTva = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerTradeParty//ram:SpecifiedTaxRegistration//ram:ID");
				else
					vendeurIDTva = "";
				// Recupération des informations acheteur
				acheteurRaisonSociale = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:BuyerTradeParty//ram:Name");
				// Test sur le type de l'identification Tiers
				//Recuperation ID Acheteur
				if(getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:BuyerTradeParty//ram:SpecifiedLegalOrganization//ram:ID//@schemeID").Equals(FORMAT_SCHEMA_ID_TIERS))
					acheteurID = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:BuyerTradeParty//ram:SpecifiedLegalOrganization//ram:ID");
				else
					acheteurID = "";
				// Recupération des informations financieres
				devise = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:InvoiceCurrencyCode");
				// A single unparsable value makes getArrayDoubleXML return null for that whole
				// list. getInfosFacturX treats null like an empty list and falls back on the
				// header totals.
				montantsHT = getArrayDoubleXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:ApplicableTradeTax//ram:BasisAmount");
				montantsTVA = getArrayDoubleXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:ApplicableTradeTax//ram:CalculatedAmount");
				tauxTVA = getArrayDoubleXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:ApplicableTradeTax//ram:RateApplicablePercent");
				// Each total is 0 when its element is missing or not a number in en-US format.
				totalMontantHT = getDoubleXml("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementHeaderMonetarySummation//ram:TaxBasisTotalAmount");
				totalMontantTVA = getDoubleXml("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementHeaderMonetarySummation//ram:TaxTotalAmount");
				totalMontantTTC = getDoubleXml("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementHeaderMonetarySummation//ram:GrandTotalAmount");
				// Tiers, lignes, échéances, règlement, exigibilité de la TVA et factures référencées
				codeTypeFacture = getTexteXML("//rsm:ExchangedDocument//ram:TypeCode");
				// SelectSingleNode with "//" searches the whole document and keeps the first
				// match; the node reference stays tied to fichierXML.
				noeudVendeur = fichierXML.DocumentElement.SelectSingleNode("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerTradeParty", nameSpaceXml);
				noeudAcheteur = fichierXML.DocumentElement.SelectSingleNode("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:BuyerTradeParty", nameSpaceXml);
				// The list is rebuilt on each analysis. It takes IssuerAssignedID only when it is
				// a direct child of an InvoiceReferencedDocument found anywhere in the document.
				numerosFacturesLiees = new List<string>();
				foreach(XmlNode noeud in fichierXML.DocumentElement.SelectNodes("//ram:InvoiceReferencedDocument/ram:IssuerAssignedID", nameSpaceXml))
					numerosFacturesLiees.Add(noeud.InnerText);
				// Only the first tax breakdown's DueDateTypeCode and the first payment means are
				// read; later ones are ignored.
				codeRegimeTVA = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement/ram:ApplicableTradeTax/ram:DueDateTypeCode");
				codeMethodePaiement = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement/ram:SpecifiedTradeSettlementPaymentMeans/ram:TypeCode");
				libelleMethodePaiement = getTexteXML("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement/ram:SpecifiedTradeSettlementPaymentMeans/ram:Information");
				// One Article per line item, in document order. Missing children give "" for text
				// and 0 for numbers, which are parsed with the invariant culture by
				// getDoubleNoeud.
				articles = new List<TALRAVEX.BRIDATOTalravex.Article>();
				foreach(XmlNode ligne in fichierXML.DocumentElement.SelectNodes("//rsm:SupplyChainTradeTransaction/ram:IncludedSupplyChainTradeLineItem", nameSpaceXml))
				{
					articles.Add(new TALRAVEX.BRIDATOTalravex.Article
					{
						LigneFact = getTexteNoeud(ligne, "ram:AssociatedDocumentLineDocument/ram:LineID"),
						Nom = getTexteNoeud(ligne, "ram:SpecifiedTradeProduct/ram:Name"),
						Description = getTexteNoeud(ligne, "ram:SpecifiedTradeProduct/ram:Description"),
						Quantite = getDoubleNoeud(ligne, "ram:SpecifiedLineTradeDelivery/ram:BilledQuantity"),
						Unite = getTexteNoeud(ligne, "ram:SpecifiedLineTradeDelivery/ram:BilledQuantity/@unitCode"),
						Prix = getDoubleNoeud(ligne, "ram:SpecifiedLineTradeSettlement/ram:SpecifiedTradeSettlementLineMonetarySummation/ram:LineTotalAmount"),
						TVA = getDoubleNoeud(ligne, "ram:SpecifiedLineTradeSettlement/ram:ApplicableTradeTax/ram:RateApplicablePercent")
					});
				}
				// A term without its own amount is due for the amount payable of the invoice.
				echeances = new List<TALRAVEX.BRIDATOTalravex.EcheanceFactureXML>();
				// This is 0 when DuePayableAmount is missing, so a term without its own amount
				// then gets 0.
				double netAPayer = getDoubleXml("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementHeaderMonetarySummation//ram:DuePayableAmount");
				// When the invoice has no payment terms, echeances stays an empty list, not null.
				foreach(XmlNode terme in fichierXML.DocumentElement.SelectNodes("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement/ram:SpecifiedTradePaymentTerms", nameSpaceXml))
				{
					// An empty or missing due date gives DateTime.MinValue rather than a
					// conversion call.
					string dateEcheance = getTexteNoeud(terme, "ram:DueDateDateTime/udt:DateTimeString");
					string montant = getTexteNoeud(terme, "ram:PartialPaymentAmount");
					// The test is on the raw text. A present but non-numeric PartialPaymentAmount
					// gives 0 from getDoubleNoeud, not netAPayer. Example: no PartialPaymentAmount
					// and DuePayableAmount 1200.00 give Montant 1200; every term shares the same
					// payment method code and label.
					echeances.Add(new TALRAVEX.BRIDATOTalravex.EcheanceFactureXML
					{
						DateEcheance = dateEcheance.Equals("") ? DateTime.MinValue : BRIDATODate.DateChaineVersDateTime(dateEcheance, BRIDATODate.Format.aaaaMMjj),
						CodeMethodePaiement = codeMethodePaiement,
						LibelleMethodePaiement = libelleMethodePaiement,
						Montant = montant.Equals("") ? netAPayer : getDoubleNoeud(terme, "ram:PartialPaymentAmount")
					});
				}
				return true;

			}
			catch
			{
				// Any exception not caught inside the helpers ends the analysis here with false.
				return false;
			}
		}
		/// <summary>
		/// Builds a new Facture from the fields on every call. Call it after AnalyseFacturX returns
		/// true, since it reads the fields without checking them.
		/// </summary>
		public TALRAVEX.BRIDATOTalravex.Facture getInfosFacturX()
		{
			TALRAVEX.BRIDATOTalravex.Facture facture = new TALRAVEX.BRIDATOTalravex.Facture();
			facture.Montant = new TALRAVEX.BRIDATOTalravex.MontantFacture();
			facture.Montant.TTC = new TALRAVEX.BRIDATOTalravex.Montant();
			// Room for at least four tax breakdown lines, more when the invoice carries more.
			facture.Montant.HT = new TALRAVEX.BRIDATOTalravex.MontantHT[Math.Max(4, (montantsHT == null) ? 0 : montantsHT.Count)];
			facture.Piece = new TALRAVEX.BRIDATOTalravex.positionMot();
			facture.date = new TALRAVEX.BRIDATOTalravex.positionMotDate();
			// The Sirens, Emails and Telephones arrays have a fixed size (1, 10 and 1), with every
			// slot pre-created so callers never meet a null entry. Here only Sirens[0] receives a
			// value.
			facture.Sirens = new TALRAVEX.BRIDATOTalravex.positionMot[1];
			facture.Sirens[0] = new TALRAVEX.BRIDATOTalravex.positionMot();
			facture.Emails = new TALRAVEX.BRIDATOTalravex.positionMot[10];
			for(int i = 0; i < 10; i++)
			{
				facture.Emails[i] = new TALRAVEX.BRIDATOTalravex.positionMot();
			}
			facture.Telephones = new TALRAVEX.BRIDATOTalravex.positionMot[1];
			facture.Telephones[0] = new TALRAVEX.BRIDATOTalravex.positionMot();
			facture.tiers = new TALRAVEX.BRIDATOTalravex.Tiers();
			facture.typeFacture = typeFacture.ToString();
			facture.NumeroBonCommande = numeroBonDeCommande;
			facture.NumerosFacturesLiees = numerosFacturesLiees;
			// Self-billing covers both self-billed invoices and self-billed credit notes; bavoir
			// below groups the two credit note types the same way.
			facture.AutoFacturation = (typeFacture == BRIDATOTypeFacturX.FactureAutofacturation) || (typeFacture == BRIDATOTypeFacturX.AvoirAutofacturation);
			facture.CodeRegimeTVA = codeRegimeTVA;
			facture.CodeMethodePaiement = codeMethodePaiement;
			facture.LibelleMethodePaiement = libelleMethodePaiement;
			facture.ListArticle = articles;
			facture.EcheancesXML = echeances;
			// The third party is the seller of a purchase and the buyer of a sale.
			remplirTiers(facture.tiers, natureFacture == BRIDATONatureFacturX.Achat ? noeudVendeur : noeudAcheteur);
			facture.bavoir = (typeFacture == BRIDATOTypeFacturX.Avoir) || (typeFacture == BRIDATOTypeFacturX.AvoirAutofacturation);
			facture.Piece.text = numeroFacture;
			facture.date.value = dateEmission;
			if(natureFacture == BRIDATONatureFacturX.Achat)
			{
				// For a purchase with no seller ID under scheme 0002, the SIREN is taken from the
				// VAT ID minus its first four characters. For example, "FR99123456789" gives
				// "123456789". A VAT ID of four characters or fewer leaves the empty vendeurID in
				// place.
				if(string.IsNullOrEmpty(vendeurID) && (vendeurIDTva.Length > 4))
					facture.Sirens[0].text = vendeurIDTva.Substring(4);
				else
					facture.Sirens[0].text = vendeurID;
				// The account is the letter followed by the trade name, e.g. seller "Exemple SA"
				// gives "FExemple SA".
				facture.tiers.compte = "F" + vendeurRaisonSociale;
			}
			else
			{
				facture.Sirens[0].text = acheteurID;
				facture.tiers.compte = "C" + acheteurRaisonSociale;
			}
			// Amount in cents. Convert.ToInt32 rounds to the nearest integer, with midpoints going
			// to the even value, so 120.455 gives about 12045.5 and then 12046 or 12045. A total
			// above 2147483647 cents throws OverflowException.
			facture.Montant.TTC.value = Convert.ToInt32(totalMontantTTC * 100);
			// With no per-rate breakdown, one line is built from the header totals, leaving the
			// other slots null until the filter at the end.
			if((montantsHT == null) || (montantsHT.Count == 0))
			{
				facture.Montant.HT[0] = new TALRAVEX.BRIDATOTalravex.MontantHT();
				facture.Montant.HT[0].HT = new TALRAVEX.BRIDATOTalravex.Montant();
				facture.Montant.HT[0].HT.position = new TALRAVEX.BRIDATOTalravex.positionMot();
				// Net amounts are passed in cents, as value and as text, e.g. 10.5 gives 1050.
				facture.Montant.HT[0].HT.position.text = Convert.ToString(totalMontantHT * 100);
				facture.Montant.HT[0].HT.value = Convert.ToInt32(totalMontantHT * 100);
			}
			else
			{
				// Line i of the breakdown fills slot i, which the array sizing guarantees exists.
				for(int i = 0; i < montantsHT.Count; i++)
				{
					facture.Montant.HT[i] = new TALRAVEX.BRIDATOTalravex.MontantHT();
					facture.Montant.HT[i].HT = new TALRAVEX.BRIDATOTalravex.Montant();
					facture.Montant.HT[i].HT.position = new TALRAVEX.BRIDATOTalravex.positionMot();
					// The text is the double's own string in the current culture, while value is
					// rounded. They differ when the product is not whole: 10.125 gives text
					// "1012.5" (or "1012,5" in a French culture) but value 1012.
					facture.Montant.HT[i].HT.position.text = Convert.ToString(montantsHT[i] * 100);
					facture.Montant.HT[i].HT.value = Convert.ToInt32(montantsHT[i] * 100);
				}
			}
			// The tax amount is written into the line already created by the HT step at the same
			// index, so the HT step must run first.
			if((montantsTVA == null) || (montantsTVA.Count == 0))
			{
				facture.Montant.HT[0].TVA = new TALRAVEX.BRIDATOTalravex.Montant();
				facture.Montant.HT[0].TVA.position = new TALRAVEX.BRIDATOTalravex.positionMot();
				facture.Montant.HT[0].TVA.position.text = Convert.ToString(totalMontantTVA * 100);
				facture.Montant.HT[0].TVA.value = Convert.ToInt32(totalMontantTVA * 100);
			}
			else
			{
				for(int i = 0; i < montantsTVA.Count; i++)
				{
					facture.Montant.HT[i].TVA = new TALRAVEX.BRIDATOTalravex.Montant();
					facture.Montant.HT[i].TVA.position = new TALRAVEX.BRIDATOTalravex.positionMot();
					facture.Montant.HT[i].TVA.position.text = Convert.ToString(montantsTVA[i] * 100);
					facture.Montant.HT[i].TVA.value = Convert.ToInt32(montantsTVA[i] * 100);
				}
			}
			if((tauxTVA == null) || (tauxTVA.Count == 0))
			{
				// With no per-rate list, the rate is derived as a ratio in hundredths of a
				// percent, e.g. TVA 20 over HT 100 gives 0.2 × 10000 = 2000.
				facture.Montant.HT[0].taux = Convert.ToInt32((totalMontantTVA / totalMontantHT) * 10000);
			}
			else
			{
				for(int i = 0; i < tauxTVA.Count; i++)
				{
					// The same unit as the fallback: a 5.5 percent rate gives 550, and 20 gives
					// 2000.
					facture.Montant.HT[i].taux = Convert.ToInt32(tauxTVA[i] * 100);
				}
			}
			// Only the lines read are kept, so bdiagnostic and callers meet no empty slot.
			facture.Montant.HT = Array.FindAll(facture.Montant.HT, h => h != null);
			return facture;
		}

		/// <summary>
		/// Informations de la facture lue utiles à un message de cycle de vie (CDAR) : numéro,
		/// date, type, parties (identifiant légal, raison sociale, adresse électronique de
		/// routage et son schéma), total TTC et premier taux de TVA. Après AnalyseFacturX.
		/// </summary>
		public BRIDATOInfoFactureXMLCDAR InfoFactureXMLCDAR()
		{
			// Both SIRET fields take the legal organisation ID whatever its schemeID. TauxTva
			// stays in percent (e.g. 5.5), unlike the hundredths used by getInfosFacturX. Routing
			// fields are "" when a party node or element is missing.
			return new BRIDATOInfoFactureXMLCDAR
			{
				NumeroFacture = numeroFacture,
				DateEmission = dateEmission,
				CodeTypeFacture = codeTypeFacture,
				VendeurRaisonSociale = vendeurRaisonSociale,
				AcheteurRaisonSociale = acheteurRaisonSociale,
				SiretVendeur = getTexteNoeud(noeudVendeur, "ram:SpecifiedLegalOrganization/ram:ID"),
				SiretAcheteur = getTexteNoeud(noeudAcheteur, "ram:SpecifiedLegalOrganization/ram:ID"),
				RoutageVendeur = getTexteNoeud(noeudVendeur, "ram:URIUniversalCommunication/ram:URIID"),
				SchemeRoutageVendeur = getTexteNoeud(noeudVendeur, "ram:URIUniversalCommunication/ram:URIID/@schemeID"),
				RoutageAcheteur = getTexteNoeud(noeudAcheteur, "ram:URIUniversalCommunication/ram:URIID"),
				SchemeRoutageAcheteur = getTexteNoeud(noeudAcheteur, "ram:URIUniversalCommunication/ram:URIID/@schemeID"),
				MontantTtc = (decimal)totalMontantTTC,
				TauxTva = (tauxTVA != null && tauxTVA.Count > 0) ? (decimal?)tauxTVA[0] : null
			};
		}

		/// <summary>
		/// Raison sociale, identifiants (SIREN schéma 0002, SIRET schéma 0009, TVA), contact et
		/// adresse du tiers ; rien sans noeud.
		/// </summary>
		private void remplirTiers(TALRAVEX.BRIDATOTalravex.Tiers tiers, XmlNode partie)
		{
			// Without a party node, the Tiers keeps whatever the caller already put in it.
			if(partie == null)
				return;
			tiers.libelle = getTexteNoeud(partie, "ram:Name");
			string schemaLegal = getTexteNoeud(partie, "ram:SpecifiedLegalOrganization/ram:ID/@schemeID");
			string identifiantLegal = getTexteNoeud(partie, "ram:SpecifiedLegalOrganization/ram:ID");
			// The SIREN is set only under scheme 0002. The SIRET comes from the legal ID under
			// scheme 0009, otherwise from a GlobalID carrying that scheme, otherwise "".
			if(schemaLegal.Equals(FORMAT_SCHEMA_ID_TIERS))
				tiers.siren = identifiantLegal;
			tiers.siret = schemaLegal.Equals(FORMAT_SCHEMA_ID_SIRET) ? identifiantLegal : getTexteNoeud(partie, "ram:GlobalID[@schemeID='" + FORMAT_SCHEMA_ID_SIRET + "']");
			tiers.telephone = getTexteNoeud(partie, "ram:DefinedTradeContact/ram:TelephoneUniversalCommunication/ram:CompleteNumber");
			tiers.email = getTexteNoeud(partie, "ram:DefinedTradeContact/ram:EmailURIUniversalCommunication/ram:URIID");
			tiers.CodePostal = getTexteNoeud(partie, "ram:PostalTradeAddress/ram:PostcodeCode");
			tiers.Ville = getTexteNoeud(partie, "ram:PostalTradeAddress/ram:CityName");
			// Only a tax registration whose schemeID is exactly FORMAT_SHEMA_ID_TVA is taken; a
			// registration under another scheme gives "".
			tiers.tvaIntracomm = getTexteNoeud(partie, "ram:SpecifiedTaxRegistration/ram:ID[@schemeID='" + FORMAT_SHEMA_ID_TVA + "']");
		}

		/// <summary>
		/// Texte du chemin relatif au noeud, "" si le noeud ou le chemin manque.
		/// </summary>
		private string getTexteNoeud(XmlNode noeud, string chemin)
		{
			// A null node gives "" without running the query; the path is relative to the node,
			// not the document.
			XmlNode trouve = noeud?.SelectSingleNode(chemin, nameSpaceXml);
			return trouve == null ? "" : trouve.InnerText;
		}

		/// <summary>
		/// Nombre du chemin relatif au noeud (point décimal), 0 s'il manque ou est invalide.
		/// </summary>
		private double getDoubleNoeud(XmlNode noeud, string chemin)
		{
			double valeur;
			// Invariant culture with NumberStyles.Float: "1.5" parses, but "1,5" and thousands
			// separators fail and give 0.
			return double.TryParse(getTexteNoeud(noeud, chemin), NumberStyles.Float, CultureInfo.InvariantCulture, out valeur) ? valeur : 0;
		}

		/// <summary>
		/// The path is evaluated from the document element. The catch also turns an invalid XPath
		/// into "", so callers cannot tell a bad path from an absent element.
		/// </summary>
		private string getTexteXML(string pathXML)
		{
			try
			{
				XmlNode noeud = fichierXML.DocumentElement.SelectSingleNode(pathXML, nameSpaceXml);
				if(noeud == null)
					return "";
				else
					return noeud.InnerText;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Int32.Parse accepts surrounding whitespace and a sign. A decimal text such as "380.0",
		/// an empty string or an overflow all give 0.
		/// </summary>
		private int getIntXml(string pathXML)
		{
			try
			{
				XmlNode noeud = fichierXML.DocumentElement.SelectSingleNode(pathXML, nameSpaceXml);
				if(noeud == null)
					return 0;
				else
					return Int32.Parse(noeud.InnerText);
			}
			catch
			{
				return 0;
			}
		}

		private double getDoubleXml(string pathXML)
		{
			try
			{
				XmlNode noeud = fichierXML.DocumentElement.SelectSingleNode(pathXML, nameSpaceXml);
				if(noeud == null)
					return 0;
				else
					return Convert.ToDouble(noeud.InnerText, new CultureInfo("en-US"));
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// All or nothing: no match gives an empty list, but one unparsable value discards the
		/// values already read and returns null.
		/// </summary>
		private List<double> getArrayDoubleXML(string pathXML)
		{
			try
			{
				List<double> tableau = new List<double>();
				XmlNodeList noeuds = fichierXML.DocumentElement.SelectNodes(pathXML, nameSpaceXml);
				foreach(XmlNode noeud in noeuds)
				{
					tableau.Add(Convert.ToDouble(noeud.InnerText, new CultureInfo("en-US")));
				}
				return tableau;
			}
			catch
			{
				return null;
			}
		}
	}
}
