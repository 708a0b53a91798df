/*
 * Legal forms of the organisation, written as their upper-case names.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum OrganisationLegalForm
    {
        SAS,
        SASU,
        SARL,
        EURL,
        SELARL,
        SNC,
        SCI,
        GMBH,
        GGMBH,
        /// <summary>
        /// Underscores stay in the JSON text, so GMBH_CO_KG is sent as "GMBH_CO_KG".
        /// </summary>
        GMBH_CO_KG,
        GMBH_CO_OHG,
        UG,
        KG,
        AG,
        OHG,
        EK,
        GBR,
        KGAA,
        AG_CO_KG,
        AG_CO_OHG,
        UG_CO_KG,
        EU,
        FB
    }
}
