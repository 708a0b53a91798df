namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Cabinet
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Informations d'un cabinet pour l'enregistrement
    /// </summary>
    public class ConfigurationAPIs
    {
        /// <summary>
        /// Gets ou sets le nom du cabinet
        /// </summary>
        [JsonPropertyName("name")]
        public string Nom { get; set; }

        /// <summary>
        /// Gets ou sets le token staging
        /// </summary>
        [JsonPropertyName("staging_token")]
        public string TokenStaging { get; set; }

        /// <summary>
        /// Gets ou sets la liste des applications registrées des Business APIs
        /// </summary>
        [JsonPropertyName("business_api_access")]
        public List<BusinessApiAccess> BusinessApiAccess { get; set; }

        /// <summary>
        /// Gets ou sets la liste des applications registrées des Onboarding APIs
        /// </summary>
        [JsonPropertyName("onboarding_api_access")]
        public List<OnBoardbingApiAccess> OnBoardingApiAccess { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        [JsonConstructor]
        private ConfigurationAPIs()
        {
            // The JSON constructor starts both lists empty, so a response without the access
            // arrays gives empty lists rather than null. If the payload explicitly contains null,
            // the property is set to null and the empty list is replaced. The constructor is
            // private, so instances come only from deserialization.
            this.BusinessApiAccess = new ();
            this.OnBoardingApiAccess = new ();
        }
    }
}
