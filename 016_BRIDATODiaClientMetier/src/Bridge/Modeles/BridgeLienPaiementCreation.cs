using BRIDATO.DiaClient.Metier.Bridge.Enums;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    /// <summary>
    /// Cette classe permet de représenter un lien de paiement répondant au protocol de la banque Bridge
    /// Cette classe est appliquée lors de la creation du lien
    /// </summary>
    public class BridgeLienPaiementCreation
    {
        /// <summary>
        /// https://doc.bridgeapi.io/payment/payment_request.html#create-a-payment-request
        /// </summary>

        [JsonPropertyName("user")]
        public BridgeUtilisateur? Utilisateur { get; set; } = null;

        /// <summary>
        /// Nullable so the expiry can be left unset when the caller does not supply one.
        /// </summary>
        [JsonPropertyName("expired_date")]
        public DateTime? DateExpiration { get; set; } = null;

        [JsonPropertyName("client_reference")]
        public string? ReferenceClient { get; set; } = null;

        [JsonPropertyName("transactions")]
        public List<BridgeTransaction>? Transactions { get; set; } = null;

        [JsonPropertyName("callback_url")]
        public string? UrlRetour { get; set; } = null;

        /// <summary>
        /// Non-nullable enum, so it is always serialized and falls back to the enum's zero value
        /// when never assigned.
        /// </summary>
        [JsonPropertyName("country")]
        public RequetePaiementPays Pays { get; set; }

        /// <summary>
        /// Sent as a string, unlike the integer "provider_id" read back on a payment request.
        /// </summary>
        [JsonPropertyName("provider_id")]
        public string? IdentifiantProvider { get; set; } = null;


        /// <summary>
        /// Starts with an empty transaction list that callers add to before serializing.
        /// </summary>
        public BridgeLienPaiementCreation()
        {
            Transactions = new List<BridgeTransaction>();
        }
    }
}
