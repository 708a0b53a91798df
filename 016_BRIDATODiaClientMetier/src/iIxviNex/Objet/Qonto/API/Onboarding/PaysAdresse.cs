/*
 * Address country codes, serialized as two-letter text.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum PaysAdresse
    {
        /// <summary>
        /// Each explicit JsonStringEnumMemberName equals its member name, so renaming a member
        /// leaves the JSON text unchanged.
        /// </summary>
        [JsonStringEnumMemberName("EN")]
        EN,
        [JsonStringEnumMemberName("FR")]
        FR,
        [JsonStringEnumMemberName("IT")]
        IT,
        [JsonStringEnumMemberName("DE")]
        DE,
        [JsonStringEnumMemberName("ES")]
        ES,
        [JsonStringEnumMemberName("PT")]
        PT
    }
}
