/*
 * Error response body whose "errors" array deserializes into Erreur items; null if the field is
 * absent.
 */
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class Casse
    {
        [JsonPropertyName("errors")]
        public List<Erreur> Errors { get; set; }
    }
}
