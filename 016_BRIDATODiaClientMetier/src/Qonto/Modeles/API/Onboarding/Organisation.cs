/*
 * Company description inside a registration. Required attributes mark the fields the validator
 * insists on, while the address and capital amount start as new objects.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class Organisation
    {
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        /// <summary>
        /// Required on a nullable enum fails only when the value is null.
        /// </summary>
        [Required(ErrorMessage = "Type de socéiété requis")]
        [JsonPropertyName("entity_type")]
        public BRIDATOEnumOrganisationEntityType? Type { get; set; }

        /// <summary>
        /// By default, Required rejects null, empty and whitespace-only strings.
        /// </summary>
        [Required(ErrorMessage = "Nom légal requis")]
        [JsonPropertyName("legal_name")]
        public string NomLegal { get; set; }

        [Required(ErrorMessage = "Forme légale requise")]
        [JsonPropertyName("legal_form")]
        public BRIDATOEnumOrganisationLegalForm? FormeLegale { get; set; }

        [JsonPropertyName("legal_number")]
        public string SIRET { get; set; }

        [JsonPropertyName("legal_sector")]
        public string SecteurLegal { get; set; }

        [JsonPropertyName("legal_registration_date")]
        public DateTime? DateEnregistrementLegale { get; set; }

        [JsonPropertyName("legal_vat_number")]
        public string NumeroTVALegal { get; set; }

        /// <summary>
        /// Initialized here so callers such as EnregistrementSocieteExistante can set nested values
        /// without a null check.
        /// </summary>
        [JsonPropertyName("address")]
        public Adresse Adresse { get; set; } = new();

        [Required(ErrorMessage = "Capital requis")]
        [JsonPropertyName("total_capital_amount")]
        public Montant MontantCapital { get; set; } = new();
    }
}
