namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Cabinet
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// BusinessApiAccess
    /// </summary>
    public class BusinessApiAccess
    {
        /// <summary>
        /// Gets ou sets l'identifiant
        /// </summary>
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }
        
        /// <summary>
        /// Gets ou sets le secret
        /// </summary>
        [JsonPropertyName("secret")]
        public string Secret { get; set; }
        
        /// <summary>
        /// Gets ou sets l'environnement
        /// Ex : sandbox ou prod
        /// </summary>
        [JsonPropertyName("environment")]
        public string Environnement { get; set; }
    }
}
