/*
 * Webhook resource kind whose only member, registration, serializes as "registration".
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum TypeRessourceWebhook
    {
        registration
    }
}
