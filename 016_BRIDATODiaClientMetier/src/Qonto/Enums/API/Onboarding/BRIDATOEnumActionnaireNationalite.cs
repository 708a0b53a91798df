using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération de la nationalité d'un actionnaire.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumActionnaireNationalite
{
	/// <summary>
	/// US.
	/// </summary>
	EN,

	/// <summary>
	/// FR.
	/// </summary>
	FR,

	/// <summary>
	/// IT.
	/// </summary>
	IT,

	/// <summary>
	/// DE.
	/// </summary>
	DE,

	/// <summary>
	/// ES.
	/// </summary>
	ES,

	/// <summary>
	/// PT.
	/// </summary>
	PT,
}
