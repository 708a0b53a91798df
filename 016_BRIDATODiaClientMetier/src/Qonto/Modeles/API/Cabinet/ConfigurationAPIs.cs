/*
 * Maps an API configuration with its name, its staging token and two lists of access entries, one
 * for business and one for onboarding.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Cabinet
{
    public class ConfigurationAPIs
    {
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        [JsonPropertyName("name")]
        public string Nom { get; set; }

        [JsonPropertyName("staging_token")]
        public string TokenStaging { get; set; }

        [JsonPropertyName("business_api_access")]
        public List<BusinessApiAccess> BusinessApiAccess { get; set; }

        [JsonPropertyName("onboarding_api_access")]
        public List<OnBoardbingApiAccess> OnBoardingApiAccess { get; set; }

        /// <summary>
        /// Code outside the class cannot call this private constructor, and JsonConstructor points
        /// the serializer at it. Both lists start empty, so absent keys yield empty lists rather
        /// than null.
        /// </summary>
        [JsonConstructor]
        private ConfigurationAPIs()
        {
            this.BusinessApiAccess = new List<BusinessApiAccess>();
            this.OnBoardingApiAccess = new List<OnBoardbingApiAccess>();
        }
    }
}
