namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
{
    using System;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Reponse OAuth
    /// </summary>
    public class ReponseOAuth
    {
        /// <summary>
        /// Gets ou sets le jeton d'accès
        /// </summary>
        [JsonPropertyName("access_token")]
        public string JetonAcces { get; set; }

        /// <summary>
        /// Gets ou sets l'expiration du jeton d'accès
        /// </summary>
        [JsonPropertyName("expires_in")]
        public int ExpireDans { get; set; }

        /// <summary>
        /// Gets ou sets l'identifiant du jeton
        /// </summary>
        [JsonPropertyName("id_token")]
        public string IdentifiantJeton { get; set; }

        /// <summary>
        /// Gets ou sets le jeton de rafraichissement, il permet d'obtenir un nouveau jeton d'accès après expiration
        /// </summary>
        [JsonPropertyName("refresh_token")]
        public string JetonRafraichissement { get; set; }

        /// <summary>
        /// Gets ou sets le scope de l'accès
        /// </summary>
        [JsonPropertyName("scope")]
        public string Portee { get; set; }

        /// <summary>
        /// Gets ou sets le type de jeton
        /// </summary>
        /// <remarks>
        /// Ex : Bearer
        /// </remarks>
        [JsonPropertyName("token_type")]
        public string TypeJeton { get; set; }

        /// <summary>
        /// Gets ou sets la date d'émission du jeton
        /// </summary>
        [JsonIgnore]
        public DateTime? DateEmission { get; set; }
    }
}
