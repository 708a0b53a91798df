using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du type d'évènements pour les webhooks d'onboarding.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTypeEvenementWebhook
{
	/// <summary>
	/// En attente.
	/// </summary>
	[JsonStringEnumMemberName("registrations.pending")]
	pending,

	/// <summary>
	/// L'utilisateur a commencé.
	/// </summary>
	[JsonStringEnumMemberName("registrations.user_started")]
	user_started,

	/// <summary>
	/// Contrat signé.
	/// </summary>
	[JsonStringEnumMemberName("registrations.contract_signed")]
	contract_signed,

	/// <summary>
	/// Terminé.
	/// </summary>
	[JsonStringEnumMemberName("registrations.completed")]
	completed,
}
