using System.Xml.Serialization;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar;

/// <summary>
/// Every element is in the UN/CEFACT RAM namespace; changing that namespace breaks XML reading and
/// writing.
/// </summary>
public class AcknowledgementDocument
{
    /// <summary>
    /// Wrapper node, not a bool, so that its XML structure is kept.
    /// </summary>
    [XmlElement(ElementName = "MultipleReferencesIndicator", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public IndicatorNode MultipleReferencesIndicator { get; set; }

    /// <summary>
    /// Holds the document type code as text, without validation.
    /// </summary>
    [XmlElement(ElementName = "TypeCode", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string TypeCode { get; set; }

    /// <summary>
    /// <para>
    /// Date d’émission du CDAR.
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "IssueDateTime", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public DateTimeStringNode IssueDateTime { get; set; }

    /// <summary>
    /// <para>
    /// correspond à une information répétable dont l’objet est de transmettre un statut d’acquittement d’une instruction.
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "ReferenceReferencedDocument", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public ReferenceReferencedDocument ReferenceReferencedDocument { get; set; }
}
