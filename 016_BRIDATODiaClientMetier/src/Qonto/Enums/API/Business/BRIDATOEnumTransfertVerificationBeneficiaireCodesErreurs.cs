using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business;

/// <summary>
/// Enumération des erreurs d'authentification des coordonnées bancaires d'un bénéficiaire.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTransfertVerificationBeneficiaireCodesErreurs
{
	/// <summary>
	/// Code signifiant que l'erreur n'est pas spécifiée.
	/// </summary>
	ERROR_UNSPECIFIED = 0,

	/// <summary>
	/// Code signifiant qu'une erreur de vérification est survenue.
	/// Pas de retentative avant au minimum 1 heure.
	/// </summary>
	BAD_REQUEST_ERROR_FORMAT = 1,

	/// <summary>
	/// Code signifiant que la banque est temporairement indisponible.
	/// Pas de retentative avant au minimum 10 minutes.
	/// </summary>
	BAD_REQUEST_ERROR_RESPONDING_BANK_NOT_AVAILABLE = 2,

	/// <summary>
	/// Code signifiant que la banque a renvoyée une erreur.
	/// Pas de retentative avant au minimum 10 minutes.
	/// </summary>
	BAD_REQUEST_ERROR_5XX_RESPONDING_BANK = 3,

	/// <summary>
	/// Code signifiant que la banque a renvoyée une erreur.
	/// Pas de retentative avant au minimum 10 minutes.
	/// </summary>
	BAD_REQUEST_ERROR_RESPONDING_BANK_INVALID_RESPONSE = 4,

	/// <summary>
	/// Code signifiant qu'une erreur de vérification est survenue.
	/// Pas de retentative avant au minimum 1 heure.
	/// </summary>
	INTERNAL_SERVER_ERROR_4XX_RESPONDING_BANK = 5,

	/// <summary>
	/// Code signifiant que la banque est temporairement indisponible.
	/// Pas de retentative avant au minimum 10 minutes.
	/// </summary>
	GATEWAY_TIMEOUT_ERROR_RESPONDING_BANK = 6,
}
