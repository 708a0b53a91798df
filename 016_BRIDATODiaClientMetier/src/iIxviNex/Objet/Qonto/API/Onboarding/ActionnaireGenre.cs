using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    /// <summary>
    /// Names are sent exactly as written ("male", "female", "other"), so their lower-case spelling
    /// must be kept.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum ActionnaireGenre
    {
        /// <summary>
        /// Homme
        /// </summary>
        male,
        /// <summary>
        /// Femme
        /// </summary>
        female,
        /// <summary>
        /// Diverse
        /// </summary>
        other
    }
}
