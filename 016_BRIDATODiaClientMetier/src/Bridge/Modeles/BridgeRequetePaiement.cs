/*
 * Maps one payment request read from JSON: status and its reason, user, sender, client and link
 * references, provider id, creation and update times, and the transactions it holds.
 */
using BRIDATO.DiaClient.Metier.Bridge.Enums;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    public class BridgeRequetePaiement
    {
        [JsonPropertyName("id")]
        public string Identifiant { get; set; } = null;

        /// <summary>
        /// Uses the same status enum as each BridgeTransaction, so request and transaction statuses
        /// are compared on one scale.
        /// </summary>
        [JsonPropertyName("status")]
        public BRIDATOEnumStatut? Statut { get; set; } = null;

        [JsonPropertyName("status_reason")]
        public string? MotifStatut { get; set; } = null;

        [JsonPropertyName("user")]
        public BridgeUtilisateur? Utilisateur { get; set; } = null;

        [JsonPropertyName("sender")]
        public BridgeEmetteur? Emetteur { get; set; } = null;

        [JsonPropertyName("client_reference")]
        public string? ReferenceClient { get; set; } = null;

        [JsonPropertyName("payment_link_id")]
        public string? IdentifiantLienPaiement { get; set; } = null;

        /// <summary>
        /// Read as an integer here, while BridgeLienPaiementCreation carries provider_id as a
        /// string.
        /// </summary>
        [JsonPropertyName("provider_id")]
        public int? IdentifiantBanque { get; set; } = null;

        [JsonPropertyName("created_at")]
        public DateTime? DateCreation { get; set; } = null;

        [JsonPropertyName("updated_at")]
        public DateTime? DateMiseAJour { get; set; } = null;

        [JsonPropertyName("transactions")]
        public List<BridgeTransaction>? Transactions { get; set; } = null;

        public BridgeRequetePaiement()
        {
            // Starts as an empty list, so Transactions is non-null unless the JSON supplies an
            // explicit null.
            Transactions = new List<BridgeTransaction>();
        }
    }
}
