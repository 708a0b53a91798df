namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Common
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// Erreur
    /// </summary>
    public class Erreur
    {
        /// <summary>
        /// Gets ou sets le code de l'erreur
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets ou sets le dtail de l'erreur
        /// </summary>
        [JsonPropertyName("detail")]
        public string Detail { get; set; }

        /// <summary>
        /// Gets ou sets l'origine de l'erreur
        /// </summary>
        [JsonPropertyName("source")]
        public SourceErreur Source { get; set; }
    }

    /// <summary>
    /// Source erreur
    /// </summary>
    public class SourceErreur
    {
        /// <summary>
        /// Gets ou sets l'origine pointée de l'erreur
        /// </summary>
        [JsonPropertyName("pointer")]
        public string Pointeur { get; set; }
    }
}
