using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;

/// <summary>
/// Enumération du type d'évènements d'enregistrements d'onboarding.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTypeEvenement
{
	/// <summary>
	/// Enregistrement en attente.
	/// </summary>
	[EnumMember(Value = "registrations.pending")]
	[JsonStringEnumMemberName("registrations.pending")]
	RegistrationsPending,

	/// <summary>
	/// Enregistrement terminé.
	/// </summary>
	[EnumMember(Value = "registrations.completed")]
	[JsonStringEnumMemberName("registrations.completed")]
	RegistrationsCompleted,

	/// <summary>
	/// Enregistrement, certificat de dépôt de capital signé.
	/// </summary>
	[EnumMember(Value = "registrations.capital_deposit_certificate_signed")]
	[JsonStringEnumMemberName("registrations.capital_deposit_certificate_signed")]
	RegistrationsCapitalDepositCertificateSigned,

	/// <summary>
	/// Enregistrement, demande de dépôt de capital signé.
	/// </summary>
	[EnumMember(Value = "registrations.capital_deposit_request_signed")]
	[JsonStringEnumMemberName("registrations.capital_deposit_request_signed")]
	RegistrationsCapitalDepositRequestSigned,

	/// <summary>
	/// Enregistrement, dépôt de capital activé.
	/// </summary>
	[EnumMember(Value = "registrations.capital_deposit_activated")]
	[JsonStringEnumMemberName("registrations.capital_deposit_activated")]
	RegistrationsCapitalDepositActivated,

	/// <summary>
	/// Enregistrement, l'utilisateur à commencé.
	/// </summary>
	[EnumMember(Value = "registrations.user_started")]
	[JsonStringEnumMemberName("registrations.user_started")]
	RegistrationUserStarted,

	/// <summary>
	/// Enregistrement, contrat signé.
	/// </summary>
	[EnumMember(Value = "registrations.contract_signed")]
	[JsonStringEnumMemberName("registrations.contract_signed")]
	RegistrationContractSigned,
}
