/*
 * Maps a JSON object holding an id and a url, each left null when the JSON lacks it.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    public class BridgeLienPaiementReponseCreation
    {
        [JsonPropertyName("id")]
        public string? Identifiant { get; set; } = null;

        [JsonPropertyName("url")]
        public string? Url { get; set; } = null;

    }
}
