using System.Collections.Generic;
using System.Xml.Serialization;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Modeles
{
    // Arbre XML d'une facture Cross Industry Invoice (UN/CEFACT CII D16B, profils Factur-X).
    // Les propriétés suivent l'ordre des éléments du schéma : XmlSerializer écrit dans l'ordre de
    // déclaration. Les noeuds date et contexte communs aux messages CDAR sont ceux de Modeles.Cdar.

    [XmlRoot(ElementName = "CrossIndustryInvoice", Namespace = EspacesNomsCii.Rsm)]
    public class CrossIndustryInvoiceXml
    {
        /// <summary>
        /// The context comes first, then the document, then the transaction. Reordering these
        /// properties reorders the written elements.
        /// </summary>
        [XmlElement(ElementName = "ExchangedDocumentContext", Namespace = EspacesNomsCii.Rsm)]
        public ExchangedDocumentContext Context { get; set; }

        [XmlElement(ElementName = "ExchangedDocument", Namespace = EspacesNomsCii.Rsm)]
        public ExchangedDocument Document { get; set; }

        [XmlElement(ElementName = "SupplyChainTradeTransaction", Namespace = EspacesNomsCii.Rsm)]
        public SupplyChainTradeTransaction Transaction { get; set; }
    }

    public class ExchangedDocument
    {
        /// <summary>
        /// ID is the invoice number. TypeCode is the document type code, for example 380 for an
        /// invoice or 381 for a credit note.
        /// </summary>
        [XmlElement(ElementName = "ID", Namespace = EspacesNomsCii.Ram)]
        public string ID { get; set; }

        [XmlElement(ElementName = "TypeCode", Namespace = EspacesNomsCii.Ram)]
        public string TypeCode { get; set; }

        [XmlElement(ElementName = "IssueDateTime", Namespace = EspacesNomsCii.Ram)]
        public DateTimeStringNode IssueDateTime { get; set; }

        /// <summary>
        /// XmlElement on a list writes one IncludedNote element per item with no wrapper element. A
        /// null or empty list writes nothing.
        /// </summary>
        [XmlElement(ElementName = "IncludedNote", Namespace = EspacesNomsCii.Ram)]
        public List<IncludedNote> IncludedNotes { get; set; }
    }

    public class IncludedNote
    {
        [XmlElement(ElementName = "Content", Namespace = EspacesNomsCii.Ram)]
        public string Content { get; set; }

        [XmlElement(ElementName = "SubjectCode", Namespace = EspacesNomsCii.Ram)]
        public string SubjectCode { get; set; }
    }

    public class SupplyChainTradeTransaction
    {
        /// <summary>
        /// Line items must precede the header agreement, delivery and settlement, as in the schema.
        /// </summary>
        [XmlElement(ElementName = "IncludedSupplyChainTradeLineItem", Namespace = EspacesNomsCii.Ram)]
        public List<SupplyChainTradeLineItem> LineItems { get; set; }

        [XmlElement(ElementName = "ApplicableHeaderTradeAgreement", Namespace = EspacesNomsCii.Ram)]
        public HeaderTradeAgreement Agreement { get; set; }

        [XmlElement(ElementName = "ApplicableHeaderTradeDelivery", Namespace = EspacesNomsCii.Ram)]
        public HeaderTradeDelivery Delivery { get; set; }

        [XmlElement(ElementName = "ApplicableHeaderTradeSettlement", Namespace = EspacesNomsCii.Ram)]
        public HeaderTradeSettlement Settlement { get; set; }
    }

    /// <summary>
    /// The child order is fixed by the schema: line document, product, agreement, delivery,
    /// settlement.
    /// </summary>
    public class SupplyChainTradeLineItem
    {
        [XmlElement(ElementName = "AssociatedDocumentLineDocument", Namespace = EspacesNomsCii.Ram)]
        public LineDocument Document { get; set; }

        [XmlElement(ElementName = "SpecifiedTradeProduct", Namespace = EspacesNomsCii.Ram)]
        public TradeProduct Product { get; set; }

        [XmlElement(ElementName = "SpecifiedLineTradeAgreement", Namespace = EspacesNomsCii.Ram)]
        public LineTradeAgreement Agreement { get; set; }

        [XmlElement(ElementName = "SpecifiedLineTradeDelivery", Namespace = EspacesNomsCii.Ram)]
        public LineTradeDelivery Delivery { get; set; }

        [XmlElement(ElementName = "SpecifiedLineTradeSettlement", Namespace = EspacesNomsCii.Ram)]
        public LineTradeSettlement Settlement { get; set; }
    }

    public class LineDocument
    {
        [XmlElement(ElementName = "LineID", Namespace = EspacesNomsCii.Ram)]
        public string LineID { get; set; }
    }

    public class TradeProduct
    {
        [XmlElement(ElementName = "Name", Namespace = EspacesNomsCii.Ram)]
        public string Name { get; set; }
    }

    public class LineTradeAgreement
    {
        [XmlElement(ElementName = "NetPriceProductTradePrice", Namespace = EspacesNomsCii.Ram)]
        public TradePrice NetPrice { get; set; }
    }

    public class TradePrice
    {
        /// <summary>
        /// A decimal is written with invariant culture and keeps its own scale: 12.5m gives 12.5
        /// and 12.50m gives 12.50. Round before assigning. Non-nullable numbers are always written,
        /// including 0.
        /// </summary>
        [XmlElement(ElementName = "ChargeAmount", Namespace = EspacesNomsCii.Ram)]
        public decimal ChargeAmount { get; set; }
    }

    public class LineTradeDelivery
    {
        [XmlElement(ElementName = "BilledQuantity", Namespace = EspacesNomsCii.Ram)]
        public Quantity BilledQuantity { get; set; }
    }

    public class Quantity
    {
        /// <summary>
        /// The attribute is omitted when UnitCode is null. The quantity value is the element text.
        /// </summary>
        [XmlAttribute(AttributeName = "unitCode")]
        public string UnitCode { get; set; }

        [XmlText]
        public decimal Value { get; set; }
    }

    public class LineTradeSettlement
    {
        [XmlElement(ElementName = "ApplicableTradeTax", Namespace = EspacesNomsCii.Ram)]
        public LineTradeTax TradeTax { get; set; }

        [XmlElement(ElementName = "SpecifiedTradeSettlementLineMonetarySummation", Namespace = EspacesNomsCii.Ram)]
        public LineMonetarySummation MonetarySummation { get; set; }
    }

    public class LineTradeTax
    {
        /// <summary>
        /// TypeCode is VAT for value added tax. CategoryCode is, for example, S for the standard
        /// rate or E for exempt.
        /// </summary>
        [XmlElement(ElementName = "TypeCode", Namespace = EspacesNomsCii.Ram)]
        public string TypeCode { get; set; }

        [XmlElement(ElementName = "CategoryCode", Namespace = EspacesNomsCii.Ram)]
        public string CategoryCode { get; set; }

        /// <summary>
        /// A percentage, not a fraction: 20 for 20 %.
        /// </summary>
        [XmlElement(ElementName = "RateApplicablePercent", Namespace = EspacesNomsCii.Ram)]
        public decimal RateApplicablePercent { get; set; }
    }

    public class LineMonetarySummation
    {
        /// <summary>
        /// The line net amount. With no allowances in this model it is net price × billed quantity,
        /// for example 12.50 × 3 = 37.50.
        /// </summary>
        [XmlElement(ElementName = "LineTotalAmount", Namespace = EspacesNomsCii.Ram)]
        public decimal LineTotalAmount { get; set; }
    }

    public class HeaderTradeAgreement
    {
        [XmlElement(ElementName = "BuyerReference", Namespace = EspacesNomsCii.Ram)]
        public string BuyerReference { get; set; }

        [XmlElement(ElementName = "SellerTradeParty", Namespace = EspacesNomsCii.Ram)]
        public TradeParty SellerTradeParty { get; set; }

        [XmlElement(ElementName = "BuyerTradeParty", Namespace = EspacesNomsCii.Ram)]
        public TradeParty BuyerTradeParty { get; set; }

        /// <summary>
        /// Optional references. A null object writes no element.
        /// </summary>
        [XmlElement(ElementName = "BuyerOrderReferencedDocument", Namespace = EspacesNomsCii.Ram)]
        public ReferencedDocument BuyerOrder { get; set; }

        [XmlElement(ElementName = "ContractReferencedDocument", Namespace = EspacesNomsCii.Ram)]
        public ReferencedDocument Contract { get; set; }
    }

    public class ReferencedDocument
    {
        [XmlElement(ElementName = "IssuerAssignedID", Namespace = EspacesNomsCii.Ram)]
        public string IssuerAssignedID { get; set; }
    }

    public class TradeParty
    {
        /// <summary>
        /// Child order follows the schema: global ID, name, legal organisation, address, electronic
        /// address, tax registration.
        /// </summary>
        [XmlElement(ElementName = "GlobalID", Namespace = EspacesNomsCii.Ram)]
        public SchemeIdentifier GlobalID { get; set; }

        [XmlElement(ElementName = "Name", Namespace = EspacesNomsCii.Ram)]
        public string Name { get; set; }

        [XmlElement(ElementName = "SpecifiedLegalOrganization", Namespace = EspacesNomsCii.Ram)]
        public LegalOrganization LegalOrganization { get; set; }

        [XmlElement(ElementName = "PostalTradeAddress", Namespace = EspacesNomsCii.Ram)]
        public TradeAddress PostalAddress { get; set; }

        /// <summary>
        /// The electronic address. Its schemeID gives the kind of address, for example EM for an
        /// email address.
        /// </summary>
        [XmlElement(ElementName = "URIUniversalCommunication", Namespace = EspacesNomsCii.Ram)]
        public UniversalCommunication URIUniversalCommunication { get; set; }

        /// <summary>
        /// Only one tax registration can be written here. For a VAT number the schemeID is VA.
        /// </summary>
        [XmlElement(ElementName = "SpecifiedTaxRegistration", Namespace = EspacesNomsCii.Ram)]
        public TaxRegistration TaxRegistration { get; set; }
    }

    /// <summary>
    /// Identifiant avec son schéma en attribut schemeID et sa valeur en texte.
    /// </summary>
    public class SchemeIdentifier
    {
        /// <summary>
        /// A null SchemeID omits the attribute. The identifier itself is the element text.
        /// </summary>
        [XmlAttribute(AttributeName = "schemeID")]
        public string SchemeID { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    public class LegalOrganization
    {
        [XmlElement(ElementName = "ID", Namespace = EspacesNomsCii.Ram)]
        public SchemeIdentifier ID { get; set; }
    }

    public class UniversalCommunication
    {
        [XmlElement(ElementName = "URIID", Namespace = EspacesNomsCii.Ram)]
        public SchemeIdentifier URIID { get; set; }
    }

    public class TaxRegistration
    {
        [XmlElement(ElementName = "ID", Namespace = EspacesNomsCii.Ram)]
        public SchemeIdentifier ID { get; set; }
    }

    public class TradeAddress
    {
        /// <summary>
        /// The postcode precedes the address lines in the schema, even though it is read last on
        /// paper.
        /// </summary>
        [XmlElement(ElementName = "PostcodeCode", Namespace = EspacesNomsCii.Ram)]
        public string PostcodeCode { get; set; }

        [XmlElement(ElementName = "LineOne", Namespace = EspacesNomsCii.Ram)]
        public string LineOne { get; set; }

        [XmlElement(ElementName = "LineTwo", Namespace = EspacesNomsCii.Ram)]
        public string LineTwo { get; set; }

        [XmlElement(ElementName = "CityName", Namespace = EspacesNomsCii.Ram)]
        public string CityName { get; set; }

        /// <summary>
        /// The two-letter country code, for example FR.
        /// </summary>
        [XmlElement(ElementName = "CountryID", Namespace = EspacesNomsCii.Ram)]
        public string CountryID { get; set; }
    }

    public class HeaderTradeDelivery
    {
        [XmlElement(ElementName = "ShipToTradeParty", Namespace = EspacesNomsCii.Ram)]
        public ShipToTradeParty ShipToTradeParty { get; set; }

        [XmlElement(ElementName = "ActualDeliverySupplyChainEvent", Namespace = EspacesNomsCii.Ram)]
        public SupplyChainEvent DeliveryEvent { get; set; }

        [XmlElement(ElementName = "DespatchAdviceReferencedDocument", Namespace = EspacesNomsCii.Ram)]
        public ReferencedDocument DespatchAdvice { get; set; }

        [XmlElement(ElementName = "ReceivingAdviceReferencedDocument", Namespace = EspacesNomsCii.Ram)]
        public ReferencedDocument ReceivingAdvice { get; set; }
    }

    /// <summary>
    /// ID is a plain string, while GlobalID carries a scheme.
    /// </summary>
    public class ShipToTradeParty
    {
        [XmlElement(ElementName = "ID", Namespace = EspacesNomsCii.Ram)]
        public string ID { get; set; }

        [XmlElement(ElementName = "GlobalID", Namespace = EspacesNomsCii.Ram)]
        public SchemeIdentifier GlobalID { get; set; }

        [XmlElement(ElementName = "Name", Namespace = EspacesNomsCii.Ram)]
        public string Name { get; set; }

        [XmlElement(ElementName = "PostalTradeAddress", Namespace = EspacesNomsCii.Ram)]
        public TradeAddress PostalAddress { get; set; }
    }

    public class SupplyChainEvent
    {
        [XmlElement(ElementName = "OccurrenceDateTime", Namespace = EspacesNomsCii.Ram)]
        public DateTimeStringNode OccurrenceDateTime { get; set; }
    }

    public class HeaderTradeSettlement
    {
        /// <summary>
        /// The ISO 4217 currency code, for example EUR.
        /// </summary>
        [XmlElement(ElementName = "InvoiceCurrencyCode", Namespace = EspacesNomsCii.Ram)]
        public string InvoiceCurrencyCode { get; set; }

        /// <summary>
        /// Only one payment means can be written. TypeCode is, for example, 30 for a credit
        /// transfer or 58 for a SEPA credit transfer.
        /// </summary>
        [XmlElement(ElementName = "SpecifiedTradeSettlementPaymentMeans", Namespace = EspacesNomsCii.Ram)]
        public PaymentMeans PaymentMeans { get; set; }

        /// <summary>
        /// One element per VAT rate. The CalculatedAmount values add up to TaxTotalAmount: 100.00
        /// at 20 and 50.00 at 5.5 give 20.00 + 2.75 = 22.75.
        /// </summary>
        [XmlElement(ElementName = "ApplicableTradeTax", Namespace = EspacesNomsCii.Ram)]
        public List<TradeTax> TradeTaxes { get; set; }

        [XmlElement(ElementName = "SpecifiedTradePaymentTerms", Namespace = EspacesNomsCii.Ram)]
        public PaymentTerms PaymentTerms { get; set; }

        [XmlElement(ElementName = "SpecifiedTradeSettlementHeaderMonetarySummation", Namespace = EspacesNomsCii.Ram)]
        public HeaderMonetarySummation MonetarySummation { get; set; }

        /// <summary>
        /// References to preceding invoices, such as the invoice a credit note corrects. One
        /// element per item.
        /// </summary>
        [XmlElement(ElementName = "InvoiceReferencedDocument", Namespace = EspacesNomsCii.Ram)]
        public List<InvoiceReferencedDocument> InvoiceReferencedDocuments { get; set; }
    }

    public class PaymentMeans
    {
        [XmlElement(ElementName = "TypeCode", Namespace = EspacesNomsCii.Ram)]
        public string TypeCode { get; set; }

        [XmlElement(ElementName = "PayeePartyCreditorFinancialAccount", Namespace = EspacesNomsCii.Ram)]
        public CreditorFinancialAccount CreditorAccount { get; set; }
    }

    public class CreditorFinancialAccount
    {
        [XmlElement(ElementName = "IBANID", Namespace = EspacesNomsCii.Ram)]
        public string IBANID { get; set; }

        [XmlElement(ElementName = "AccountName", Namespace = EspacesNomsCii.Ram)]
        public string AccountName { get; set; }
    }

    public class TradeTax
    {
        [XmlElement(ElementName = "CalculatedAmount", Namespace = EspacesNomsCii.Ram)]
        public decimal CalculatedAmount { get; set; }

        [XmlElement(ElementName = "TypeCode", Namespace = EspacesNomsCii.Ram)]
        public string TypeCode { get; set; }

        /// <summary>
        /// ExemptionReason sits between TypeCode and BasisAmount as the schema requires. It is left
        /// null except for exempt categories, and null writes no element.
        /// </summary>
        [XmlElement(ElementName = "ExemptionReason", Namespace = EspacesNomsCii.Ram)]
        public string ExemptionReason { get; set; }

        [XmlElement(ElementName = "BasisAmount", Namespace = EspacesNomsCii.Ram)]
        public decimal BasisAmount { get; set; }

        [XmlElement(ElementName = "CategoryCode", Namespace = EspacesNomsCii.Ram)]
        public string CategoryCode { get; set; }

        [XmlElement(ElementName = "DueDateTypeCode", Namespace = EspacesNomsCii.Ram)]
        public string DueDateTypeCode { get; set; }

        /// <summary>
        /// A percentage, as on the lines.
        /// </summary>
        [XmlElement(ElementName = "RateApplicablePercent", Namespace = EspacesNomsCii.Ram)]
        public decimal RateApplicablePercent { get; set; }
    }

    public class PaymentTerms
    {
        [XmlElement(ElementName = "DueDateDateTime", Namespace = EspacesNomsCii.Ram)]
        public DateTimeStringNode DueDateDateTime { get; set; }
    }

    public class HeaderMonetarySummation
    {
        /// <summary>
        /// LineTotalAmount is the sum of the line totals. With no header allowances or charges,
        /// TaxBasisTotalAmount equals it. GrandTotalAmount = TaxBasisTotalAmount + TaxTotalAmount,
        /// and DuePayableAmount = GrandTotalAmount − TotalPrepaidAmount. Example: 150.00 + 22.75 =
        /// 172.75, and with 0 prepaid 172.75 is due.
        /// </summary>
        [XmlElement(ElementName = "LineTotalAmount", Namespace = EspacesNomsCii.Ram)]
        public decimal LineTotalAmount { get; set; }

        [XmlElement(ElementName = "TaxBasisTotalAmount", Namespace = EspacesNomsCii.Ram)]
        public decimal TaxBasisTotalAmount { get; set; }

        /// <summary>
        /// Only this amount carries currencyID, which must match InvoiceCurrencyCode.
        /// </summary>
        [XmlElement(ElementName = "TaxTotalAmount", Namespace = EspacesNomsCii.Ram)]
        public CurrencyAmount TaxTotalAmount { get; set; }

        [XmlElement(ElementName = "GrandTotalAmount", Namespace = EspacesNomsCii.Ram)]
        public decimal GrandTotalAmount { get; set; }

        /// <summary>
        /// Written even when 0, because decimals always are.
        /// </summary>
        [XmlElement(ElementName = "TotalPrepaidAmount", Namespace = EspacesNomsCii.Ram)]
        public decimal TotalPrepaidAmount { get; set; }

        [XmlElement(ElementName = "DuePayableAmount", Namespace = EspacesNomsCii.Ram)]
        public decimal DuePayableAmount { get; set; }
    }

    public class CurrencyAmount
    {
        [XmlAttribute(AttributeName = "currencyID")]
        public string CurrencyID { get; set; }

        [XmlText]
        public decimal Value { get; set; }
    }

    public class InvoiceReferencedDocument
    {
        [XmlElement(ElementName = "IssuerAssignedID", Namespace = EspacesNomsCii.Ram)]
        public string IssuerAssignedID { get; set; }

        [XmlElement(ElementName = "FormattedIssueDateTime", Namespace = EspacesNomsCii.Ram)]
        public FormattedDateTimeNode FormattedIssueDateTime { get; set; }
    }
}
