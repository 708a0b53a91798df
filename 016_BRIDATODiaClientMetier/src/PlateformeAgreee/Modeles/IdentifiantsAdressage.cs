using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Addressing identifiers returned by the directory. Siren has no JsonProperty, so Newtonsoft
/// matches it by property name, which it does case-insensitively on read. The Required attribute
/// only applies when DataAnnotations validation is run explicitly.
/// </summary>
public class IdentifiantsAdressage
{
    /// <summary>
    /// Maps the JSON field "identifiant"; renaming the property does not change the wire name.
    /// </summary>
    [JsonProperty("identifiant")] public string Identifiant { get; set; }

    /// <summary>
    /// Numéro de SIREN de l'entreprise.
    /// </summary>
    [Required(ErrorMessage = "Le numéro de SIREN est obligatoire.")]
    public string Siren { get; set; }

    /// <summary>
    /// Numéro de SIRET du site.
    /// </summary>
    [JsonProperty("siret")] public string Siret { get; set; }

    /// <summary>
    /// Suffixe utilisé pour affiner la localisation ou l'adressage.
    /// </summary>
    [JsonProperty("suffix")] public string Suffixe { get; set; }

    /// <summary>
    /// Code de routage associé à l'unité d'exploitation.
    /// </summary>
    [JsonProperty("codeRoutage")] public string CodeRoutage { get; set; }

    /// <summary>
    /// Type de plateforme concernée par ce site.
    /// </summary>
    [JsonProperty("typePlateforme")] public string TypePlateforme { get; set; }
}
