/*
 * Maps the JSON sender object; iban and name stay null whenever the payload omits them.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    public class BridgeEmetteur
    {
        [JsonPropertyName("iban")]
        public string? Iban { get; set; } = null;

        [JsonPropertyName("name")]
        public string? Nom { get; set; } = null;
    }
}
