/*
 * Flow details of a registration: an optional flow type and the "breakdown" strings, a list that
 * is never initialized and so stays null when absent.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class FluxEnregistrement
    {
        [JsonPropertyName("type")]
        public BRIDATOEnumRegistrationFlowType? Type { get; set; }

        [JsonPropertyName("breakdown")]
        public List<string> Casses { get; set; }
    }
}
