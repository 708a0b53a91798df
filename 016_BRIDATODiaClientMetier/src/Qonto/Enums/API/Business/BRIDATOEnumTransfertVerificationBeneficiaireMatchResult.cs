using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business;

/// <summary>
/// Enumération des résultats de comparaison des coordonnées bancaires d'un bénéficiaire.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTransfertVerificationBeneficiaireMatchResult
{
	/// <summary>
	/// Résultat signifiant que le nom, l'IBAN et le BIC correspondent.
	/// </summary>
	MATCH_RESULT_MATCH = 0,

	/// <summary>
	/// Résultat signifiant que le nom, l'IBAN ou le BIC ne correspondent pas.
	/// </summary>
	MATCH_RESULT_NO_MATCH = 1,

	/// <summary>
	/// Résultat signifiant que le nom est proche, et le BIC et UBAN correspondent.
	/// </summary>
	MATCH_RESULT_CLOSE_MATCH = 2,

	/// <summary>
	/// Résultat signifiant que l'IBAN et le BIC sont inconnus.
	/// Cela peut se produire car la banque ne participe pas à SEPA Verification of Payee,
	/// ou renvoie une erreur, ou un refus, ou reviens avec un résultat anormal.
	/// </summary>
	MATCH_RESULT_NOT_POSSIBLE = 3,

	/// <summary>
	/// Résultat pour REFUSED_REASON_BENEFICIARY_NAME_EMPTY.
	/// </summary>
	MATCH_RESULT_UNSPECIFIED = 4,
}
