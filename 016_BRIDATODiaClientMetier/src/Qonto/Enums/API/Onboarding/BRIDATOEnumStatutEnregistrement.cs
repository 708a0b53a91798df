using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du statut d'un enregistrement pour l'onboarding de Qonto.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumStatutEnregistrement
{
	/// <summary>
	/// Créé.
	/// </summary>
	created,

	/// <summary>
	/// En attente.
	/// </summary>
	pending,

	/// <summary>
	/// L'utilisateur a commencé.
	/// </summary>
	user_started,

	/// <summary>
	/// Choix du plan.
	/// </summary>
	price_plan_selected,

	/// <summary>
	/// Contrat signé.
	/// </summary>
	contract_signed,

	/// <summary>
	/// Envoyé.
	/// </summary>
	submitted,

	/// <summary>
	/// Dépôt de capital activé.
	/// </summary>
	capital_deposit_activated,

	/// <summary>
	/// Demande de dépôt de capital signée.
	/// </summary>
	capital_deposit_request_signed,

	/// <summary>
	/// Certificat de dépôt de capital signé.
	/// </summary>
	capital_deposit_certificate_signed,

	/// <summary>
	/// Terminé.
	/// </summary>
	completed,
}
