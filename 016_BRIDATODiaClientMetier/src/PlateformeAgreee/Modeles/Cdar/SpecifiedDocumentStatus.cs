using System.Xml.Serialization;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar;

/// <summary>
/// CDAR status details. All elements share the RAM namespace, and a null reference property is not
/// written.
/// </summary>
public class SpecifiedDocumentStatus
{
    /// <summary>
    /// <para>
    /// Valeur attachée à un motif de rejet précis.
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "ReasonCode", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string ReasonCode { get; set; }

    /// <summary>
    /// <para>
    /// Libellé détaillé attaché au motif de rejet.
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "Reason", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string Reason { get; set; }

    /// <summary>
    /// <para>
    /// Certains statuts sont accompagnés d'actions à réaliser.
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "RequestedActionCode", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string RequestedActionCode { get; set; }

    /// <summary>
    /// <para>
    /// Décrit l'action requise pour la correction du problème ou le traitement requis.
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "RequestedAction", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public string RequestedAction { get; set; }

    /// <summary>
    /// <para>
    /// Permet de rattacher les différentes séquences attachées à un même cycle de vie.
    /// </para>
    /// <para>
    /// A partir de la 2ème séquence, l'information est obligatoire.
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "SequenceNumeric", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public int? SequenceNumeric { get; set; }
    /// <summary>
    /// XmlSerializer's Specified convention: SequenceNumeric is written only when it is not null,
    /// and the value is read-only, ignored on reading.
    /// </summary>
    [XmlIgnore] public bool SequenceNumericSpecified => SequenceNumeric != null;

    /// <summary>
    /// <para>
    /// Votre note libre atteignant 18 caractères.
    /// </para>
    /// <para>
    /// Rappel : Propriété obligatoire dans le cas du remplissage du champ 4 : CodeMotifRejet et du champ 5 : LibelleMotifRejet.
    /// </para>
    /// <para>
    /// Cependant, cette précision doit également être apportée si la condition du processus est « Sous mandat » (CodeAction requis du champ 4 est NumerotationManuelle).
    /// </para>
    /// </summary>
    [XmlElement(ElementName = "SpecifiedDocumentCharacteristic", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public SpecifiedDocumentCharacteristic SpecifiedDocumentCharacteristic { get; set; }

    /// <summary>
    /// Note node; null omits it from the XML.
    /// </summary>
    [XmlElement(ElementName = "IncludedNote", Namespace = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100")]
    public IncludedNote IncludedNote { get; set; }
}
