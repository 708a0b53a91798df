using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    /// <summary>
    /// Sent as the member name: company_creation for a new company, existing_company for an
    /// existing structure.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum FluxLegalEnregistrement
    {
        /// <summary>
        /// Nouvelle création
        /// </summary>
        company_creation,
        /// <summary>
        /// Structure existante
        /// </summary>
        existing_company
    }
}
