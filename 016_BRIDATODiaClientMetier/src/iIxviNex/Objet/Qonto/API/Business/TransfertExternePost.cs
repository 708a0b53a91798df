/*
 * Enumerations for an outgoing transfer: the strong-authentication mode, the decline reason and
 * the status. The last two are exchanged as their member names through JsonStringEnumConverter.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
{
    /// <summary>
    /// This enum has no converter attribute, so System.Text.Json writes it as 0 or 1 by default.
    /// </summary>
    public enum TransfertExterneModeSCA
    {
        PairedDevice,
        PassKey
    }

    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum TransfertExterneRaisonDecline
    {
        beneficiary_bic_invalid,
        beneficiary_iban_invalid,
        beneficiary_status,
        beneficiary_network_rules_error,
        organisation_compliance_reasons,
        debit_account_insufficient_funds,
        qonto_processing_failed,
    }

    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum TransfertExterneStatus
    {
        pending,
        processing,
        canceled,
        declined,
        settled
    }
}
