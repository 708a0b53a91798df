namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// Adresse
    /// </summary>
    public class Adresse
    {
        /// <summary>
        /// Gets ou sets du building, numéro et nom de la rue
        /// </summary>
        [JsonPropertyName("line_1")]
        public string Adresse1 { get; set; }

        /// <summary>
        /// Gets ou sets du complément d'information (escalier, étage, etc...)
        /// </summary>
        [JsonPropertyName("line_2")]
        public string Adresse2 { get; set; }

        /// <summary>
        /// Gets ou sets le code postal
        /// </summary>
        [JsonPropertyName("postal_code")]
        public string CodePostal { get; set; }

        /// <summary>
        /// Gets ou sets la ville
        /// </summary>
        [JsonPropertyName("city")]
        public string Ville { get; set; }
        
        /// <summary>
        /// Gets ou sets le pays au format ISO 3166 avec deux caractères (US, FR, GB)
        /// </summary>
        [JsonPropertyName("country")]
        public PaysAdresse? Pays { get; set; }
    }
}
