using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération pour la forme juridique de l'entreprise.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumOrganisationLegalForm
{
	/// <summary>
	/// Each name is serialized exactly as written, in upper case, for example "GMBH_CO_KG".
	/// </summary>
	SAS,
	SASU,
	SARL,
	EURL,
	SELARL,
	SNC,
	SCI,
	GMBH,
	GGMBH,
	GMBH_CO_KG,
	GMBH_CO_OHG,
	UG,
	KG,
	AG,
	OHG,
	EK,
	GBR,
	KGAA,
	AG_CO_KG,
	AG_CO_OHG,
	UG_CO_KG,
	EU,
	FB,
}
