/*
 * Maps one error entry: a code, a detail text and a nested SourceErreur that holds the pointer
 * string.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common
{
    public class Erreur
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("detail")]
        public string Detail { get; set; }

        [JsonPropertyName("source")]
        public SourceErreur Source { get; set; }
    }
}
