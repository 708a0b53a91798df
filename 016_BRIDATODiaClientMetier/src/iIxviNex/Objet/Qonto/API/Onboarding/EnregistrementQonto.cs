/*
 * Groups three enumerations for registration onboarding: uploaded file kinds, registration status
 * and event type. Each uses JsonStringEnumConverter, and the wire text comes either from the
 * member name or from an explicit attribute. Renaming a member therefore changes the JSON only
 * where no attribute sets the text.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    /// <summary>
    /// Each file kind carries its hyphenated wire text in EnumMember, which serializers that read
    /// EnumMemberAttribute, such as DataContractSerializer, use instead of the C# name.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum TypeFichier
    {
        [System.Runtime.Serialization.EnumMember(Value = "organization-deposit-certificate")]
        CertificatDepotOrganisation,
        [System.Runtime.Serialization.EnumMember(Value = "organization-proof-of-address")]
        PreuveAdresseOrganisation,
        [System.Runtime.Serialization.EnumMember(Value = "organization-by-laws")]
        [System.ComponentModel.DataAnnotations.Display(Name = "")]
        LoisOrganisation,
        [System.Runtime.Serialization.EnumMember(Value = "organization-kbis")]
        [System.ComponentModel.DataAnnotations.Display(Name = "")]
        KBisOrganisation,
        [System.Runtime.Serialization.EnumMember(Value = "stakeholder-proof-of-identity")]
        [System.ComponentModel.DataAnnotations.Display(Name = "")]
        PreuveIdentiteActionnaire,
        [System.Runtime.Serialization.EnumMember(Value = "stakeholder-residence-permit")]
        [System.ComponentModel.DataAnnotations.Display(Name = "")]
        PermisResidenceActionnaire
    }

    /// <summary>
    /// Registration statuses serialize as their snake_case names, for example
    /// "capital_deposit_activated". Underlying values follow declaration order, from created = 0 to
    /// completed = 9, so inserting a member shifts every later number for anything stored as an
    /// integer.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum StatutEnregistrement
    {
        created,
        pending,
        user_started,
        price_plan_selected,
        contract_signed,
        submitted,
        capital_deposit_activated,
        capital_deposit_request_signed,
        capital_deposit_certificate_signed,
        completed
    }

    /// <summary>
    /// Event types carry both EnumMember and JsonStringEnumMemberName, so both serializer families
    /// read and write the dotted text; for example, RegistrationsPending becomes
    /// "registrations.pending". TypeEvenementWebhook maps four of the same strings.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum TypeEvenement
    {
        [System.Runtime.Serialization.EnumMember(Value = "registrations.pending")]
        [JsonStringEnumMemberName("registrations.pending")]
        RegistrationsPending,
        [System.Runtime.Serialization.EnumMember(Value = "registrations.completed")]
        [JsonStringEnumMemberName("registrations.completed")]
        RegistrationsCompleted,
        [System.Runtime.Serialization.EnumMember(Value = "registrations.capital_deposit_certificate_signed")]
        [JsonStringEnumMemberName("registrations.capital_deposit_certificate_signed")]
        RegistrationsCapitalDepositCertificateSigned,
        [System.Runtime.Serialization.EnumMember(Value = "registrations.capital_deposit_request_signed")]
        [JsonStringEnumMemberName("registrations.capital_deposit_request_signed")]
        RegistrationsCapitalDepositRequestSigned,
        [System.Runtime.Serialization.EnumMember(Value = "registrations.capital_deposit_activated")]
        [JsonStringEnumMemberName("registrations.capital_deposit_activated")]
        RegistrationsCapitalDepositActivated,
        /// <summary>
        /// The text keeps the plural "registrations." prefix even though the member name is
        /// RegistrationUserStarted, because the attribute, not the name, decides the JSON.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "registrations.user_started")]
        [JsonStringEnumMemberName("registrations.user_started")]
        RegistrationUserStarted,
        [System.Runtime.Serialization.EnumMember(Value = "registrations.contract_signed")]
        [JsonStringEnumMemberName("registrations.contract_signed")]
        RegistrationContractSigned,
    }
}
