/*
 * Payment statuses written to JSON as four-letter codes through JsonStringEnumMemberName. For
 * example, Rejete is written as "RJCT", not as its ordinal 4.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum BRIDATOEnumStatut
    {
        [JsonStringEnumMemberName("CREA")] Cree,
        [JsonStringEnumMemberName("ACTC")] CreeBanque,
        [JsonStringEnumMemberName("PDNG")] ConfirmeEnAttenteExecution,
        [JsonStringEnumMemberName("ACSC")] Execute,
        [JsonStringEnumMemberName("RJCT")] Rejete,
        [JsonStringEnumMemberName("PART")] Partiel
    }
}
