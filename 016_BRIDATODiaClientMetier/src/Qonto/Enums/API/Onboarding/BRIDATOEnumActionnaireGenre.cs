using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du genre d'un actionnaire.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumActionnaireGenre
{
	/// <summary>
	/// Masculin.
	/// </summary>
	male,

	/// <summary>
	/// Féminin.
	/// </summary>
	female,

	/// <summary>
	/// Autre.
	/// </summary>
	other,
}
