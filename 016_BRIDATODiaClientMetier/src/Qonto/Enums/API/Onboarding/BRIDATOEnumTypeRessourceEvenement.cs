using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du type de ressource pour les évènements liées à l'onboarding.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTypeRessourceEvenement
{
	/// <summary>
	/// Enregistrement.
	/// </summary>
	registration,
}
