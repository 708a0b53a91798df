/*
 * Stakeholder kind with a single member, so the string converter only ever produces "physical".
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum ActionnaireType
    {
        /// <summary>
        /// Personne physique
        /// </summary>
        physical
    }
}
