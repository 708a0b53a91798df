/*
 * Maps the JSON user object shared by the creation and payment request models: names, company,
 * email, an external reference and an IP address, each null unless set.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    public class BridgeUtilisateur
    {
        [JsonPropertyName("first_name")]
        public string? Prenom { get; set; } = null;

        [JsonPropertyName("last_name")]
        public string? Nom { get; set; } = null;

        [JsonPropertyName("company_name")]
        public string? Societe { get; set; } = null;

        [JsonPropertyName("email")]
        public string? Mail { get; set; } = null;

        [JsonPropertyName("external_reference")]
        public string? ReferenceExterne { get; set; } = null;

        [JsonPropertyName("ip_address")]
        public string? AdresseIP { get; set; } = null;
    }
}
