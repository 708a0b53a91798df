using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Addressing unit of the taxable entity. SirenSuffixe travels as "sirenSuffixe", while
/// IdentifiantsAdressage uses "suffix" for the similar value.
/// </summary>
public class MailleAdressage
{
    /// <summary>
    /// Numéro SIREN du SIRET.
    /// </summary>
    [JsonProperty("siren")] public string Siren { get; set; }

    /// <summary>
    /// Suffixe identifiant unique le sous-élément (par exemple, une agence, une filiale).
    /// </summary>
    [JsonProperty("sirenSuffixe")] public string SirenSuffixe { get; set; }

    /// <summary>
    /// Numéro SIRET complet du site.
    /// </summary>
    [JsonProperty("siret")] public string Siret { get; set; }

    /// <summary>
    /// Code routage spécifique à l'unité d'exploitation.
    /// </summary>
    [JsonProperty("codeRoutage")] public string CodeRoutage { get; set; }
}
