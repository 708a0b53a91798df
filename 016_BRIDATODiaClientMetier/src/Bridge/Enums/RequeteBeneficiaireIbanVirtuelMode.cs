/*
 * Beneficiary virtual IBAN mode, written to JSON as "ondemand" or "auto" rather than the C# names.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum RequeteBeneficiaireIbanVirtuelMode
    {
        [JsonStringEnumMemberName("ondemand")] ALaDemande,
        [JsonStringEnumMemberName("auto")] Automatique,
    }
}
