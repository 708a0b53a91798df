/*
 * Webhook event kinds whose short member names map to dotted JSON text through
 * JsonStringEnumMemberName.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum TypeEvenementWebhook
    {
        /// <summary>
        /// Reading "registrations.pending" yields pending here; the same text maps to
        /// RegistrationsPending in TypeEvenement.
        /// </summary>
        [JsonStringEnumMemberName("registrations.pending")]
        pending,
        [JsonStringEnumMemberName("registrations.user_started")]
        user_started,
        [JsonStringEnumMemberName("registrations.contract_signed")]
        contract_signed,
        [JsonStringEnumMemberName("registrations.completed")]
        completed
    }
}
