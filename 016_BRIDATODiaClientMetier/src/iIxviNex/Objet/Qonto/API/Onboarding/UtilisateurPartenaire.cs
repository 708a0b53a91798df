namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Utilisateur partenaire
    /// </summary>
    public class UtilisateurPartenaire
    {
        /// <summary>
        /// Gets ou sets le prénom
        /// </summary>
        [JsonPropertyName("first_name")]
        public string Prenom { get; set; }

        /// <summary>
        /// Gets ou sets le nom
        /// </summary>
        [JsonPropertyName("last_name")]
        public string Nom { get; set; }

        /// <summary>
        /// Gets ou sets l'adresse courriel
        /// </summary>
        [EmailAddress]
        [JsonPropertyName("email")]
        public string Courriel { get; set; }
    }
}
