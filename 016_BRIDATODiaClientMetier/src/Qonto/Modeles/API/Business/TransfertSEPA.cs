/*
 * Maps one SEPA transfer with its beneficiary, statuses and timestamps. It derives from
 * BridgeTransfertInformations, so an instance can be used wherever that base type is expected.
 */
using System;
using System.Text.Json.Serialization;
using BRIDATO.DiaClient.Metier.Bridge.Modeles;
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business
{
	public class TransfertSEPA : BridgeTransfertInformations
	{
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        [JsonPropertyName("client_transfer_id")]
        public string IdentifiantClient { get; set; }

        [JsonPropertyName("initiator_id")]
        public string IdentifiantInitiateur { get; set; }

        [JsonPropertyName("bank_account_id")]
        public string IdentifiantCompteBancaire { get; set; }

        /// <summary>
        /// Whole cents, e.g. 1250 is 12.50 in Devise.
        /// </summary>
        [JsonPropertyName("amount_cents")]
        public int MontantEnCentimes { get; set; }

        [JsonPropertyName("currency")]
        public string Devise { get; set; }

        /// <summary>
        /// Nullable, so an absent or null status leaves it null rather than the enum's zero value.
        /// </summary>
        [JsonPropertyName("status")]
        public BRIDATOEnumTransfertSEPAStatut? Statut { get; set; }

        [JsonPropertyName("beneficiary_id")]
        public string IdentifiantBeneficiaire { get; set; }

        [JsonPropertyName("beneficiary")]
        public TransfertSEPABeneficiaire Beneficiaire { get; set; }

        [JsonPropertyName("declined_reason")]
        public BRIDATOEnumTransfertSEPARaisonDecline? RaisonDecline { get; set; }

        [JsonPropertyName("created_at")]
        public DateTime? DateCreation { get; set; }

        [JsonPropertyName("updated_at")]
        public DateTime? DateMiseAJour { get; set; }

        [JsonPropertyName("processed_at")]
        public DateTime? DateTraitement { get; set; }

        [JsonPropertyName("completed_at")]
        public DateTime? DateCompletion { get; set; }

        [JsonPropertyName("transaction_id")]
        public string IdentifiantTransaction { get; set; }

        [JsonPropertyName("recurring_transfer_id")]
        public string IdentifiantTransfertRecurrent { get; set; }

        public TransfertSEPA()
		{
            // Each new instance gets a fresh GUID in the 36-character hyphenated form of
            // 8-4-4-4-12 hex digits. During deserialization the constructor runs first, so a
            // client_transfer_id in the JSON overwrites this GUID; only an absent key keeps the
            // generated one.
            this.IdentifiantClient = Guid.NewGuid().ToString();
		}
	}
}
