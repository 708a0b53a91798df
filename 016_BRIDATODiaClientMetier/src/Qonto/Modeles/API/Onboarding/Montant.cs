/*
 * Money amount whose value is kept as a string, defaulting to "0.01" EUR.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class Montant
    {
        /// <summary>
        /// The bounds are doubles, so the validator converts the string to a number before
        /// comparing; the default 0.01 is the smallest value accepted.
        /// </summary>
        [Range(0.01, 10000000000000.00, ErrorMessage = "La valeur doit être supérieur à 0")]
        [Required(ErrorMessage = "Montant requis")]
        [JsonPropertyName("value")]
        public string Valeur { get; set; } = "0.01";

        [JsonPropertyName("currency")]
        public string Devise { get; set; } = "EUR";
    }
}
