/*
 * Maps one event entry: a status code, a reason, a reason message and a timestamp. All are strings
 * except the timestamp, which stays null when missing or null.
 */
using System;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common
{
    public class FactureEFactureEvenements
    {
        [JsonPropertyName("status_code")]
        public string CodeStatut { get; set; }
        
        [JsonPropertyName("reason")]
        public string Motif { get; set; }

        [JsonPropertyName("reason_message")]
        public string MessageMotif { get; set; }

        [JsonPropertyName("timestamp")]
        public DateTime? Date { get; set; }
    }
}
