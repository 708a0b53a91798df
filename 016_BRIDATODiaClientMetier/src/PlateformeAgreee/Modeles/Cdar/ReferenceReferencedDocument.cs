using System.Xml.Serialization;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar;

/// <summary>
/// Acknowledged reference. All elements share the RAM namespace, and element names must match the
/// XML exactly.
/// </summary>
public class ReferenceReferencedDocument
{
    /// <summary>
    /// <para>
    /// Identifiant unique du statut CDAR d’une facture dans le système d’information de la PA Emettrice.
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "IssuerAssignedID", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string IssuerAssignedID { get; set; }

    /// <summary>
    /// <para>
    /// Correspond à un statut de la facture.
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "StatusCode", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string StatusCode { get; set; }

    /// <summary>
    /// Type code of the referenced document, distinct from AcknowledgementDocument.TypeCode.
    /// </summary>
    [XmlElement(ElementName = "TypeCode", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string TypeCode { get; set; }

    /// <summary>
    /// <para>
    /// Date de réception du message format Cyclelife
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "ReceiptDateTime", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public DateTimeStringNode ReceiptDateTime { get; set; }

    /// <summary>
    /// <para>
    /// Date d’émission du document (statut de la facture)
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "FormattedIssueDateTime", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public FormattedDateTimeNode FormattedIssueDateTime { get; set; }

    /// <summary>
    /// <para>
    /// Référence normée correspondant à l'état du processus. (Mapping CDV)
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "ProcessConditionCode", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string ProcessConditionCode { get; set; }

    /// <summary>
    /// <para>
    /// Correspond au libellé du champ 1 : Condition du processus
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "ProcessCondition", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string ProcessCondition { get; set; }

    /// <summary>
    /// <para>
    /// Emetteur du message CDAR
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "IssuerTradeParty", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public TradeParty IssuerTradeParty { get; set; }

    /// <summary>
    /// Status details such as the reason, the requested action and the sequence; null omits the
    /// element.
    /// </summary>
    [XmlElement(ElementName = "SpecifiedDocumentStatus", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public SpecifiedDocumentStatus SpecifiedDocumentStatus { get; set; }
}
