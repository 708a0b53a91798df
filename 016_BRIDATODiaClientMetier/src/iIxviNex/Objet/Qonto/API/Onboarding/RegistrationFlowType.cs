/*
 * Registration flow kind, exchanged as the text "manual" or "seamless".
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum RegistrationFlowType
    {
        manual,
        seamless
    }
}
