using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du type d'un actionnaire.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumActionnaireType
{
	/// <summary>
	/// Personne physique.
	/// </summary>
	physical,
}
