using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    /// <summary>
    /// Représentation d'un objet final que doit du Json contenant les informations utile au paiement envoyé à Bridge
    /// *Code placé dans la partie modèle,  permet de représenter les eléments strictement nécessaire au paiement via BridgeApi*
    /// *Les informations sont formatés de manière à ce que les autres parties de l'application puisse s'en passer*
    /// </summary>
    public class BridgeTransfertInformations
    {
        /// <summary>
        /// JsonIgnore keeps this value local: it is neither written to nor read from the payload.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public string? IbanCompteBancaire { get; set; } = null;

        /// <summary>
        /// Amount travels as a preformatted string, unlike the decimal on BridgeTransaction.
        /// </summary>
        [JsonPropertyName("amount")]
        public string? Montant { get; set; } = null;

        [JsonPropertyName("beneficiary")]
        public BridgeTransfertInformationsBeneficiaire? Beneficiaire { get; set; } = null;

        /// <summary>
        /// Required is only checked by DataAnnotations validation. Serialization alone does not
        /// reject a null reference.
        /// </summary>
        [JsonPropertyName("reference")]
        [Required]
        public string Reference { get; set; } = null;

        /// <summary>
        /// Local-only link to the due item, excluded from the JSON like the account IBAN.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public string? ReferenceEcheance { get; set; } = null;

        [JsonPropertyName("note")]
        public string? Note { get; set; } = null;

        [JsonPropertyName("scheduled_date")]
        public string? DatePlanifiee { get; set; } = null;
    }
}
