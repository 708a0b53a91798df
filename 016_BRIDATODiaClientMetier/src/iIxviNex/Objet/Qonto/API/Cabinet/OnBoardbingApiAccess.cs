namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Cabinet
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// OnBoarding
    /// </summary>
    public class OnBoardbingApiAccess
    {
        /// <summary>
        /// Gets ou sets l'identifiant
        /// </summary>
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }
        
        /// <summary>
        /// Gets ou sets le token
        /// </summary>
        [JsonPropertyName("token")]
        public string Token { get; set; }
        
        /// <summary>
        /// Gets ou sets l'environnement
        /// Ex : sandbox ou prod
        /// </summary>
        [JsonPropertyName("environment")]
        public string Environnement { get; set; }
    }
}
