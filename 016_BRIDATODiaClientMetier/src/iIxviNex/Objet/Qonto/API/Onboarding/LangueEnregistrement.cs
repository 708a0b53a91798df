using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    /// <summary>
    /// Lower-case codes travel exactly as written, for example "fr". The upper-case codes used for
    /// nationality and country are separate types.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum LangueEnregistrement
    {
        /// <summary>
        /// Anglais
        /// </summary>
        en,
        /// <summary>
        /// Français
        /// </summary>
        fr,
        /// <summary>
        /// Italien
        /// </summary>
        it,
        /// <summary>
        /// Allemand
        /// </summary>
        de,
        /// <summary>
        /// Espagnol
        /// </summary>
        es,
        /// <summary>
        /// Portugais
        /// </summary>
        pt
    }
}
