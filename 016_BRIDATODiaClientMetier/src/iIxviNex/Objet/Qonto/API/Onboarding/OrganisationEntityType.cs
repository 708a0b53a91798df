/*
 * Organisation kind, serialized by the string converter as "company" or "freelancer".
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum OrganisationEntityType
    {
        
        company,
        
        freelancer
    }
}
