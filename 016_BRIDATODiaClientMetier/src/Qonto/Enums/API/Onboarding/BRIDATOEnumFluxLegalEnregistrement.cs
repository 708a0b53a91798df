using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du flux légal pour la création d'un enregistrement d'onboarding.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumFluxLegalEnregistrement
{
	/// <summary>
	/// Création d'entreprise.
	/// </summary>
	company_creation,

	/// <summary>
	/// Entreprise existante.
	/// </summary>
	existing_company,
}
