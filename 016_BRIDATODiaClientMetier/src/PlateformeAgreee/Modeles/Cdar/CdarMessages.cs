/*
 * Object model that XmlSerializer maps to and from a Cross Domain Acknowledgement and Response XML
 * message, plus two plain classes that carry invoice status data. CdarXml is the root element and
 * holds three children: the exchanged document context, the exchanged document (identity, issue
 * date and trade parties), and the acknowledgement document. The shared node classes at the top
 * wrap one value each, or a value plus an attribute, so that each property lands in the exact
 * element and namespace the message format expects. Every value is kept as a string, apart from
 * the wrapper objects and the list of recipients, so text is written exactly as the caller
 * supplies it. InformationFactureCDAR and InfosLitigeCdar carry no serialization attributes, so
 * they are not tied to any element name here.
 */
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar
{
    #region Noeuds communs

    /// <summary>
    /// Wraps a single Content child in the reusable aggregate namespace; the name of the wrapping
    /// element comes from whichever property holds an IncludedNote.
    /// </summary>
    public class IncludedNote
    {
        [System.Xml.Serialization.XmlElement(ElementName = "Content",
            Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public string Content { get; set; }
    }

    /// <summary>
    /// XmlSerializer leaves out a null reference property, so only the Value* members that are set
    /// are written next to TypeCode.
    /// </summary>
    public class SpecifiedDocumentCharacteristic
    {
        [System.Xml.Serialization.XmlElement(ElementName = "TypeCode",
            Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public string TypeCode { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ValueChangedIndicator",
            Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public IndicatorStringNode ValueChangedIndicator { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ValueAmount",
            Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public ValueAmount ValueAmount { get; set; }

        /// <summary>
        /// Kept as a string, so no culture formatting is applied: the caller decides the decimal
        /// separator and precision of the percentage text.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "ValuePercent",
            Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public string ValuePercent { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ValueDateTime",
            Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public DateTimeStringNode ValueDateTime { get; set; }

    }

    /// <summary>
    /// The currency becomes an attribute and the amount becomes the element text, for example
    /// &lt;ValueAmount currencyID="EUR"&gt;100.00&lt;/ValueAmount&gt;.
    /// </summary>
    public class ValueAmount
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName = "currencyID")]
        public string CurrencyID { get; set; }

        [System.Xml.Serialization.XmlText]
        public string Value { get; set; }
    }



    /// <summary>
    /// Same shape as FormattedDateTimeNode. Here the inner DateTimeString is in the unqualified
    /// data type namespace, and the two are not interchangeable when the XML is read back.
    /// </summary>
    public class DateTimeStringNode
    {
        [System.Xml.Serialization.XmlElement(ElementName = "DateTimeString",
            Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
        public DateStringValue DateTimeString { get; set; }

    }

    /// <summary>
    /// Identical to DateTimeStringNode except that the inner DateTimeString is in the qualified
    /// data type namespace.
    /// </summary>
    public class FormattedDateTimeNode
    {
        [System.Xml.Serialization.XmlElement(ElementName = "DateTimeString",
            Namespace = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100")]
        public DateStringValue DateTimeString { get; set; }
    }

    /// <summary>
    /// The format code and the date text are separate strings, and nothing here checks that the
    /// text matches the declared format.
    /// </summary>
    public class DateStringValue
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName = "format")]
        public string Format { get; set; }

        [System.Xml.Serialization.XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Its child element is named Indicator; IndicatorStringNode uses IndicatorString instead. Both
    /// are in the unqualified data type namespace.
    /// </summary>
    public class IndicatorNode
    {
        [System.Xml.Serialization.XmlElement(ElementName = "Indicator",
            Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
        public string Indicator { get; set; }
    }

    public class IndicatorStringNode
    {
        [System.Xml.Serialization.XmlElement(ElementName = "IndicatorString",
            Namespace = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100")]
        public string IndicatorString { get; set; }

    }






    #endregion




    /// <summary>
    /// XmlRoot gives the element name and namespace only when a CdarXml is the top-level object
    /// being serialized. The three direct children are in the same namespace as the root, while the
    /// fields inside them use the reusable aggregate namespace.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "CrossDomainAcknowledgementAndResponse",
    Namespace = "urn:un:unece:uncefact:data:standard:CrossDomainAcknowledgementAndResponse:100")]
    public class CdarXml
    {

        [System.Xml.Serialization.XmlElement(ElementName = "ExchangedDocumentContext",
            Namespace = "urn:un:unece:uncefact:data:standard:CrossDomainAcknowledgementAndResponse:100")]
        public ExchangedDocumentContext Context { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ExchangedDocument",
            Namespace = "urn:un:unece:uncefact:data:standard:CrossDomainAcknowledgementAndResponse:100")]
        public ExchangedDocument Document { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "AcknowledgementDocument",
            Namespace = "urn:un:unece:uncefact:data:standard:CrossDomainAcknowledgementAndResponse:100")]
        public AcknowledgementDocument Acknowledgement { get; set; }
    }

    /// <summary>
    /// Both parameters use the same DocumentContextParameter type, so they differ only by element
    /// name. Each one carries just an ID.
    /// </summary>
    public class ExchangedDocumentContext
    {
        [System.Xml.Serialization.XmlElement(ElementName = "BusinessProcessSpecifiedDocumentContextParameter",
                   Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public DocumentContextParameter BusinessProcess { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "GuidelineSpecifiedDocumentContextParameter",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public DocumentContextParameter Guideline { get; set; }
    }

    public class DocumentContextParameter
    {
        [System.Xml.Serialization.XmlElement(ElementName = "ID",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public string ID { get; set; }
    }

    public class ExchangedDocument
    {
        [System.Xml.Serialization.XmlElement(ElementName = "ID",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public string ID { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Name",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "IssueDateTime",
                   Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public DateTimeStringNode IssueDateTime { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "SenderTradeParty",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public TradeParty SenderTradeParty { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "IssuerTradeParty",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public TradeParty IssuerTradeParty { get; set; }

        /// <summary>
        /// XmlElement on a list writes each party as its own repeated RecipientTradeParty element,
        /// with no wrapping collection element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "RecipientTradeParty",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public List<TradeParty> RecipientTradeParties { get; set; }
    }

    /// <summary>
    /// Any member left null is omitted, so a party can be written with only the fields the caller
    /// filled.
    /// </summary>
    public class TradeParty
    {
        [System.Xml.Serialization.XmlElement(ElementName = "GlobalID",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public GlobalID GlobalID { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Name",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "RoleCode",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public string RoleCode { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "URIUniversalCommunication",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public URIUniversalCommunication URIUniversalCommunication { get; set; }
    }

    /// <summary>
    /// The identifier text and its scheme are kept apart: the scheme goes in the schemeID attribute
    /// and the identifier is the element text. URIID has the same layout.
    /// </summary>
    public class GlobalID
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName = "schemeID")]
        public string SchemeID { get; set; }

        [System.Xml.Serialization.XmlText]
        public string Value { get; set; }
    }

    public class URIUniversalCommunication
    {
        [System.Xml.Serialization.XmlElement(ElementName = "URIID",
                    Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
        public URIID URIID { get; set; }
    }

    public class URIID
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName = "schemeID")]
        public string SchemeID { get; set; }

        [System.Xml.Serialization.XmlText]
        public string Value { get; set; }

    }

    /// <summary>
    /// These are plain properties with no XML mapping, so code outside this file has to copy them
    /// into the node classes.
    /// </summary>
    public class InformationFactureCDAR
    {
        public Enums.Facture.BRIDATOEnumStatutFacture Statut { get; set; }
        public string NumeroFacture { get; set; }

        public string RaisonSocialVendeur { get; set; }
        public string RaisonSocialAcheteur { get; set; }

        /// <summary>
        /// This is not nullable, so an unset date holds DateTime.MinValue rather than signalling
        /// that it is absent.
        /// </summary>
        public DateTime DateFacture { get; set; }

        public string SiretVendeur { get; set; }
        public string SiretAcheteur { get; set; }

        public bool PourPpf { get; set; }

        /// <summary>
        /// These are nullable, so a missing amount, rate or payment date is null rather than zero
        /// or MinValue.
        /// </summary>
        public decimal? MontantFinancier { get; set; }
        public decimal? TauxTva { get; set; }
        public DateTime? DatePaiement { get; set; }
        /// <summary>
        /// Initialised to "380", so a caller that never sets it gets that code rather than null.
        /// </summary>
        public string TypeDocumentOrigine { get; set; } = "380";

        public InfosLitigeCdar Litige { get; set; }
        /// <summary>
        /// Each routing value has a matching scheme string, the same value and scheme split that
        /// GlobalID and URIID serialize as element text plus a schemeID attribute.
        /// </summary>
        public string RoutageVendeur { get; set; }
        public string SchemeRoutageVendeur { get; set; }
        public string RoutageAcheteur { get; set; }
        public string SchemeRoutageAcheteur { get; set; }

    }

    /// <summary>
    /// Each code is paired with a free-text counterpart, one pair for the reason and one for the
    /// expected action. All four are plain strings with no validation.
    /// </summary>
    public class InfosLitigeCdar
    {
        public string CodeMotif { get; set; }
        public string Motif { get; set; }
        public string CodeActionAttendue { get; set; }
        public string ActionAttendue { get; set; }
    }

}
