using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération pour la langue de l'enregistrement.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumLangueEnregistrement
{
	/// <summary>
	/// Anglais.
	/// </summary>
	en,

	/// <summary>
	/// Français.
	/// </summary>
	fr,

	/// <summary>
	/// Italien.
	/// </summary>
	it,

	/// <summary>
	/// Allemand.
	/// </summary>
	de,

	/// <summary>
	/// Espagnol.
	/// </summary>
	es,

	/// <summary>
	/// Portuguais.
	/// </summary>
	pt,
}
