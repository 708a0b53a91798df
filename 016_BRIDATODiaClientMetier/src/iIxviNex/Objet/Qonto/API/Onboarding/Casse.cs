namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Casse
    /// </summary>
    public class Casse
    {
        /// <summary>
        /// Gets ou sets les erreurs figurant dans l'information de la casse
        /// </summary>
        [JsonPropertyName("errors")]
        public List<Common.Erreur> Errors { get; set; }
    }
}
