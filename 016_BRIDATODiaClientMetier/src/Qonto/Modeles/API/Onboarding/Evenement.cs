/*
 * Event record from the onboarding API that links an event type to the resource it concerns, by
 * resource type and id.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class Evenement
    {
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        /// <summary>
        /// Every field here is nullable or a reference, so any field missing from the JSON is left
        /// null.
        /// </summary>
        [JsonPropertyName("resource_type")]
        public BRIDATOEnumTypeRessourceEvenement? TypeRessourceEvenement { get; set; }

        [JsonPropertyName("resource_id")]
        public string IdentifiantRessource { get; set; }

        [JsonPropertyName("created_at")]
        public DateTime? DateCreation { get; set; }

        [JsonPropertyName("event_type")]
        public BRIDATOEnumTypeEvenement? Type { get; set; }
    }
}
