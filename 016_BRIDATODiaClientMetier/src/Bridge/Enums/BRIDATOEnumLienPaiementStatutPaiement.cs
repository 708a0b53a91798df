/*
 * Payment link states, converted to and from JSON as the lower-case strings set by
 * JsonStringEnumMemberName; for example, "completed" maps to Complete.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum BRIDATOEnumLienPaiementStatutPaiement
    {
        [JsonStringEnumMemberName("valid")] Valide,        
        [JsonStringEnumMemberName("completed")] Complete,
        [JsonStringEnumMemberName("expired")] Expire,
        [JsonStringEnumMemberName("revoked")] Revoque,
    }
}
