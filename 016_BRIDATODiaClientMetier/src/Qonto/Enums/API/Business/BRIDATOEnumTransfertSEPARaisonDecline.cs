using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business;

/// <summary>
/// Enumération des raisons possibles du rejet d'un transfert SEPA.
/// </summary>
/// <remarks>
/// Source : https://api-doc.qonto.com/docs/business-api/21a9e3ec433f0-declining-reason.
/// </remarks>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTransfertSEPARaisonDecline
{
	/// <summary>
	///  Les détails du bénéficiaire fournis dans la requête ne correspondent pas aux informations du compte IBAN du bénéficiaire. Vérifier le compte IBAN du bénéficiaire ou le bon format du code BIC.
	/// </summary>
	beneficiary_bic_invalid,

	/// <summary>
	/// Le compte IBAN n'est pas un compte IBAN SEPA.
	/// </summary>
	beneficiary_iban_invalid,

	/// <summary>
	/// Le compte IBAN du bénéficiaire est clos.
	/// </summary>
	beneficiary_status,

	/// <summary>
	/// Les détails du bénéficiaire ne correspondent pas aux informations bancaires du bénéficiaire. Vérifier les détails du bénéficiaire ou le bon format du code BIC et/ou du compte IBAN.
	/// </summary>
	beneficiary_network_rules_error,

	/// <summary>
	/// Des erreurs internes ou des raisons non révélées ont entraîné le refus du transfert.
	/// </summary>
	organisation_compliance_reasons,

	/// <summary>
	/// Le compte a des fonds insuffisants pour initier le transfert. Vérifier le type de fonds.
	/// </summary>
	debit_account_insufficient_funds,

	/// <summary>
	/// Des erreurs de traitement du transfert ont entraîné le rejet de ce dernier. Réessayer ultérieurement.
	/// </summary>
	qonto_processing_failed
}
