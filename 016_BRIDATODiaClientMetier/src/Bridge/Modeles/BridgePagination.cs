/*
 * Maps the pagination object; ProchaineUrl stays null when the JSON omits next_uri.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    public class BridgePagination
    {
        [JsonPropertyName("next_uri")]
        public string ProchaineUrl { get; set; } = null;
    }
}
