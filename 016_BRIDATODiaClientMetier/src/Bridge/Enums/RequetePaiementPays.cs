/*
 * Country codes written to JSON as the lower-case member names themselves, such as "fr".
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum RequetePaiementPays
    {
        fr,
        es,
        de,
        gb
    }
}
