using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Représente les paramètres nécessaires pour la création d'un accord formel,
/// y compris les informations liées à l'entreprise, la plateforme agréée et les maillages d'adressage associés.
/// </summary>
public class ParametreAccordFormel
{
    /// <summary>
    /// Désignation sociale de l'entreprise titulaire.
    /// </summary>
    [JsonProperty("denominationSocialeAssujetti")]
    public string RaisonSocialeDossier { get; set; }

    /// <summary>
    /// Numéro SIREN de l'entreprise titulaire.
    /// </summary>
    [JsonProperty("sirenAssujetti")] public string SirenDossier { get; set; }

    /// <summary>
    /// Adresse postale de l'entreprise titulaire.
    /// </summary>
    [JsonProperty("adressePostaleAssujetti")]
    public string AdressePostaleDossier { get; set; }

    /// <summary>
    /// Informations sur la plateforme agréée liée à l'accord formel.
    /// </summary>
    [JsonProperty("pa")] public InformationsPlateformeAgreee PlateformeAgreee { get; set; }

    /// <summary>
    /// Date de début de validité de l'accord formel.
    /// </summary>
    [JsonProperty("dateDebutEffet")] public string DateDebutEffet { get; set; }

    /// <summary>
    /// Liste des mailles d'adressage associées à l'entreprise titulaire.
    /// </summary>
    [JsonProperty("maillesAdressageAssujetti")]
    public MailleAdressage[] MaillesAdressage { get; set; }
    
    /// <summary>
    /// Représentant légal ou signataire autorisé de l'entreprise titulaire.
    /// </summary>
    [JsonProperty("representantLegal")] public RepresentantLegal RepresentantLegal { get; set; }
    
    /// <summary>
    /// Version des CGU validée par l'entreprise titulaire.
    /// </summary>
    [JsonProperty("versionCGUValidee")] public int? VersionCGU { get; set; }
    
    /// <summary>
    /// Identifiant unique du collaborateur ayant validé les CGU.
    /// </summary>
    [JsonProperty("identifiantCollaborateurValideur")] public string IdentifiantCollaborateurValideur { get; set; }
    
    /// <summary>
    /// Adresse IP du client lors de la validation des CGU.
    /// </summary>
    [JsonProperty("ipValideur")] public string IpValideur { get; set; }
    
    /// <summary>
    /// Date et heure de validation des CGU.
    /// </summary>
    [JsonProperty("datetimeValidation")] public string DateValidation { get; set; }
    
    /// <summary>
    /// Informations de la procédure de vérification de l'identité du client.
    /// </summary>
    [JsonProperty("kyc")] public KycAccordFormel Kyc { get; set; }
}
