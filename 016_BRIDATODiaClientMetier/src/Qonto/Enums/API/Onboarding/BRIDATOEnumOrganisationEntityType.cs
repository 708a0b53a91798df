using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du type d'entité d'une organisation.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumOrganisationEntityType
{
	/// <summary>
	/// Société.
	/// </summary>
	company,

	/// <summary>
	/// Entreprise individuelle/Autoentreprise.
	/// </summary>
	freelancer,
}
