namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// Réponse SCA - Authentification forte de l'utilisateur
    /// </summary>
    public class ReponseSCA
    {
        /// <summary>
        /// Gets ou sets le message
        /// </summary>
        [JsonPropertyName("message")]
        public string Message { get; set; }

        /// <summary>
        /// Gets ou sets le jeton de session
        /// </summary>
        [JsonPropertyName("sca_session_token")]
        public string JetonSession { get; set; }

        /// <summary>
        /// Gets ou sets le code d'erreur
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets ou sets le type d'action
        /// </summary>
        [JsonPropertyName("action_type")]
        public string TypeAction { get; set; }

        /// <summary>
        /// Gets ou sets la charge utile de la demande après SCA
        /// </summary>
        public string ChargeUtile { get; set; }
    }
}
