/*
 * Postal address exchanged as JSON with the onboarding API, each property bound to a snake_case
 * field name; nothing here validates its content.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class Adresse
    {
        [JsonPropertyName("line_1")]
        public string Adresse1 { get; set; }

        [JsonPropertyName("line_2")]
        public string Adresse2 { get; set; }

        [JsonPropertyName("postal_code")]
        public string CodePostal { get; set; }

        [JsonPropertyName("city")]
        public string Ville { get; set; }

        /// <summary>
        /// Nullable, so an absent country stays null rather than taking the enum's default value.
        /// </summary>
        [JsonPropertyName("country")]
        public BRIDATOEnumPaysAdresse? Pays { get; set; }
    }
}
