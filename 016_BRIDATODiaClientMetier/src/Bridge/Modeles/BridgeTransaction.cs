/*
 * Maps one bank transaction used in both payment creation and payment request JSON: amount,
 * references, execution date, beneficiary, label, status and currency.
 */
using BRIDATO.DiaClient.Metier.Bridge.Enums;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    /// <summary>
    /// Cette classe représente un Élément de transaction Bancaire (*JSON*, *Base de données*, *Par défaut == null si non utilisé dans la construction*)
    /// </summary>
    public class BridgeTransaction
    {
        [JsonPropertyName("id")]
        public string? Identifiant { get; set; } = null;

        /// <summary>
        /// A decimal keeps the JSON amount's exact decimal digits, with no binary floating-point
        /// rounding.
        /// </summary>
        [JsonPropertyName("amount")]
        public decimal? Montant { get; set; } = null;

        [JsonPropertyName("end_to_end_id")]
        public string? IdentifiantBoutABout { get; set; } = null;

        [JsonPropertyName("client_reference")]
        public string? ReferenceClient { get; set; } = null;

        /// <summary>
        /// Kept as raw text, not parsed as a date, so its format is whatever the JSON carries or
        /// the caller sets.
        /// </summary>
        [JsonPropertyName("execution_date")]
        public string? DateExecution { get; set; } = null;

        [JsonPropertyName("beneficiary")]
        public BridgeBeneficiaire? Beneficiaire { get; set; } = null;

        [JsonPropertyName("label")]
        public string? Libelle { get; set; } = null;

        [JsonPropertyName("status")]
        public BRIDATOEnumStatut? Statut { get; set; } = null;

        /// <summary>
        /// Defaults to EUR, so a new transaction serializes as EUR and JSON without currency reads
        /// as EUR; only an explicit null clears it.
        /// </summary>
        [JsonPropertyName("currency")]
        public RequeteTransactionDevise? Devise { get; set; } = RequeteTransactionDevise.EUR;

    }
}
