using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du code Pays de l'adresse du client.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumPaysAdresse
{
	/// <summary>
	/// JsonStringEnumMemberName sets the JSON text explicitly; here it matches the member name, so
	/// renaming the member keeps the wire value.
	/// </summary>
	[JsonStringEnumMemberName("EN")]
	EN,
	[JsonStringEnumMemberName("FR")]
	FR,
	[JsonStringEnumMemberName("IT")]
	IT,
	[JsonStringEnumMemberName("DE")]
	DE,
	[JsonStringEnumMemberName("ES")]
	ES,
	[JsonStringEnumMemberName("PT")]
	PT,
}
