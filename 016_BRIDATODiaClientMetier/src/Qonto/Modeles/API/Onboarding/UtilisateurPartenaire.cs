/*
 * Identity of the partner user in a registration.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class UtilisateurPartenaire
    {
        [JsonPropertyName("first_name")]
        public string Prenom { get; set; }

        [JsonPropertyName("last_name")]
        public string Nom { get; set; }

        /// <summary>
        /// EmailAddress accepts null and nothing here is Required, so a missing email still
        /// validates.
        /// </summary>
        [EmailAddress]
        [JsonPropertyName("email")]
        public string Courriel { get; set; }
    }
}
