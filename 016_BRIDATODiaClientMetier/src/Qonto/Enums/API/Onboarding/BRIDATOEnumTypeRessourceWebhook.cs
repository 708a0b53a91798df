using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du type de ressource pour les webhooks d'onboarding.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTypeRessourceWebhook
{
	/// <summary>
	/// Enregistrement.
	/// </summary>
	registration,
}
