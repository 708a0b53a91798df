using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business;

/// <summary>
/// Enumération des erreurs d'authentification des coordonnées bancaires d'un bénéficiaire au sein d'un résultat de batch.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTransfertVerificationBeneficiaireErreurCodesErreurs
{
	/// <summary>
	/// Code signifiant que l'erreur n'est pas spécifiée.
	/// Pas de retentative.
	/// </summary>
	SINGLE_REQUEST_ERROR_CODE_ERROR_UNSPECIFIED = 0,

	/// <summary>
	/// Code signifiant que la demande comporte une erreur de format.
	/// Pas de retentative avant au minimum 1 heure.
	/// </summary>
	SINGLE_REQUEST_ERROR_CODE_BAD_REQUEST_ERROR_FORMAT = 1,

	/// <summary>
	/// Code signifiant que la banque est temporairement indisponible.
	/// Pas de retentative avant au minimum 10 minutes.
	/// </summary>
	SINGLE_REQUEST_ERROR_CODE_BAD_REQUEST_ERROR_RESPONDING_BANK_NOT_AVAILABLE = 2,

	/// <summary>
	/// Code signifiant que la banque a renvoyée une erreur.
	/// Pas de retentative avant au minimum 10 minutes.
	/// </summary>
	SINGLE_REQUEST_ERROR_CODE_BAD_GATEWAY_ERROR_RESPONDING_BANK = 3,

	/// <summary>
	/// Code signifiant que la banque a renvoyée une erreur.
	/// Pas de retentative avant au minimum 10 minutes.
	/// </summary>
	SINGLE_REQUEST_ERROR_CODE_BAD_REQUEST_ERROR_RESPONDING_BANK_INVALID_RESPONSE = 4,

	/// <summary>
	/// Code signifiant que la banque est temporairement indisponible.
	/// Pas de retentative avant au minimum 10 minutes.
	/// </summary>
	SINGLE_REQUEST_ERROR_CODE_GATEWAY_TIMEOUT_ERROR_RESPONDING_BANK = 5,

	/// <summary>
	/// Code signifiant qu'une erreur de vérification est survenue.
	/// Pas de retentative avant au minimum 1 heure.
	/// </summary>
	SINGLE_REQUEST_ERROR_CODE_INTERNAL_SERVER_ERROR = 6,
}
