using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération pour le type de flux d'enregistrement.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumRegistrationFlowType
{
	/// <summary>
	/// The names are the wire strings. manual is 0, so it is also the default value.
	/// </summary>
	manual,
	seamless,
}
