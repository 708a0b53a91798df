using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du type de fichier pour l'onboarding de Qonto.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTypeFichier
{
	/// <summary>
	/// Certificat de dépôt du capital de l'organisation.
	/// </summary>
	[EnumMember(Value = "organization-deposit-certificate")]
	CertificatDepotOrganisation,

	/// <summary>
	/// Preuve d'adresse de l'organisation.
	/// </summary>
	[EnumMember(Value = "organization-proof-of-address")]
	PreuveAdresseOrganisation,

	/// <summary>
	/// Statut de l'organisation.
	/// </summary>
	[Display(Name = "")]
	[EnumMember(Value = "organization-by-laws")]
	LoisOrganisation,

	/// <summary>
	/// JsonStringEnumConverter writes the member name; the EnumMember values only apply to
	/// serializers that read DataContract attributes.
	/// </summary>
	[Display(Name = "")]
	[EnumMember(Value = "organization-kbis")]
	KBisOrganisation,

	/// <summary>
	/// Preuve d'identité de l'actionnnaire.
	/// </summary>
	[Display(Name = "")]
	[EnumMember(Value = "stakeholder-proof-of-identity")]
	PreuveIdentiteActionnaire,

	/// <summary>
	/// Titre de séjour de l'actionnnaire.
	/// </summary>
	[Display(Name = "")]
	[EnumMember(Value = "stakeholder-residence-permit")]
	PermisResidenceActionnaire,
}
