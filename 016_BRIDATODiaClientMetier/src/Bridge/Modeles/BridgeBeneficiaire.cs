using BRIDATO.DiaClient.Metier.Bridge.Enums;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    /// <summary>
    /// Cette classe permet de représenter un beneficiaire (Json, Base de données, Par défaut == null si non utilisé dans la construction)
    /// </summary>
    public class BridgeBeneficiaire
    {
        /// <summary>
        /// JSON field names on this class are the wire names the service expects, so renaming a
        /// property is safe but changing a JsonPropertyName string is not.
        /// </summary>
        [JsonPropertyName("iban")]
        public string? Iban { get; set; } = null;

        [JsonPropertyName("first_name")]
        public string? Prenom { get; set; } = null;

        [JsonPropertyName("last_name")]
        public string? Nom { get; set; } = null;

        [JsonPropertyName("company_name")]
        public string? Societe { get; set; } = null;

        [JsonPropertyName("email")]
        public string? Mail { get; set; } = null;

        /// <summary>
        /// Nullable so that a beneficiary without a virtual IBAN can leave the mode unset instead
        /// of taking the enum's zero value.
        /// </summary>
        [JsonPropertyName("virtual_iban_mode")]
        public RequeteBeneficiaireIbanVirtuelMode? ModeIbanVirtuel { get; set; } = null;

        [JsonPropertyName("virtual_iban_id")]
        public string? IdentifiantIbanVirtuel { get; set; } = null;

    }
}
