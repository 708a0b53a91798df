namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Montant
    /// </summary>
    public class Montant
    {
        /// <summary>
        /// Gets ou sets la valeur du montant
        /// </summary>
        [Range(0.01, 1e13, ErrorMessage = "La valeur doit être supérieur à 0")]
        [Required(ErrorMessage = "Montant requis")]
        [JsonPropertyName("value")]
        public string Valeur { get; set; } = "0.01";

        /// <summary>
        /// Gets ou sets le type de devise au format ISO 4217 (EUR, GBP, USD)
        /// </summary>
        [JsonPropertyName("currency")]
        public string Devise { get; set; } = "EUR";
    }
}
