namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto
{
    /// <summary>
    /// Paramètre de configuration des APIs
    /// </summary>
    public class ParametreConfigurationAPIs
    {
        /// <summary>
        /// Gets ou sets le token staging
        /// </summary>
        public string TokenStaging { get; set; }

        /// <summary>
        /// Gets ou sets le secret de l'identifiant BusinessAPI
        /// </summary>
        public string BusinessApiSecret { get; set; }

        /// <summary>
        /// Gets ou sets l'identifiant de la BusinessAPI
        /// </summary>
        public string BusinessApiId { get; set; }

        /// <summary>
        /// Gets ou sets le token de l'API Onboarding
        /// </summary>
        public string OnBoardingApiJeton { get; set; }

        /// <summary>
        /// Gets ou sets l'identifiant de l'API OnBoarding
        /// </summary>
        public string OnBoardingApiId { get; set; }
    }
}
