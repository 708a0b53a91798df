/*
 * OAuth options attached to a registration, bound to the API's snake_case fields.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class EnregistrementOAuth
    {
        /// <summary>
        /// Plain bool, so it is sent as false whenever the caller leaves it unset.
        /// </summary>
        [JsonPropertyName("generate_tokens")]
        public bool GenererJeton { get; set; }

        [JsonPropertyName("client_id")]
        public string IdentifiantClient { get; set; }

        [JsonPropertyName("scopes")]
        public string Scopes { get; set; }

        [JsonPropertyName("state")]
        public string Statut { get; set; }

        [JsonPropertyName("redirect_uri")]
        public string UrlRedirection { get; set; }
    }
}
