/*
 * Nationality codes for a stakeholder, written and read as the member names, for example "FR".
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum ActionnaireNationalite
    {
        EN,
        FR,
        IT,
        DE,
        ES,
        PT
    }
}
