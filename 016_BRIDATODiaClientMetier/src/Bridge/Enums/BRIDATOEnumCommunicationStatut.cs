/*
 * Status of communication with Bridge, serialized to JSON as a string through
 * JsonStringEnumConverter. Each member's Description holds a French message for that status.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum BRIDATOEnumCommunicationStatut
    {
        /// <summary>
        /// Valide is 0, so default(BRIDATOEnumCommunicationStatut) is Valide.
        /// </summary>
        [Description("Communication valide")] Valide,
        [Description("La configuration réseau bloque la communication avec Bridge, merci de vous rapprocher de votre administrateur")] ProblemeReseau,
        [Description("L'authentification Bridge est invalide")] ProblemeAuthentification,
        [Description("La configuration Bridge est invalide")] ProblemeConfiguration,
        [Description("Au moins 1 configuration Bridge est absente ou vide dans les paramètres")] ProblemeConfigurationAbsente,
        [Description("L'IBAN du bénéficiaire n'est pas valide, merci de le corriger")] ProblemeIban,
        [Description("Le nom utilisé dans votre profil n'est pas valide, merci de le corriger")] ProblemeNom,
        [Description("Le prénom utilisé dans votre profil n'est pas valide, merci de le corriger")] ProblemePrenom,
        [Description("Le nom de la société bénéficiaire n'est pas valide, merci de le corriger")] ProblemeSocieteBeneficiaire,
        /// <summary>
        /// No member is renamed for JSON, so each one is written under its C# name, for example
        /// "ProblemeInconnu".
        /// </summary>
        [Description("Une erreur est survenue lors de la communication avec Bridge")] ProblemeInconnu
    }
}
