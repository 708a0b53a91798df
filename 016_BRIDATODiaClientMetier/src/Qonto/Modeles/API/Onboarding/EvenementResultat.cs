/*
 * Envelope for a single-event response; Evenement stays null when the "event" field is missing.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class EvenementResultat
    {
        [JsonPropertyName("event")]
        public Evenement Evenement { get; set; }
    }
}
