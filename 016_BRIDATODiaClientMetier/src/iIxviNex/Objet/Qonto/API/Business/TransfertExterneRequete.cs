    /*
     * Builds the body sent to the API to create an external transfer, with DataAnnotations rules
     * that callers can check before serializing it. ReferenceEcheance and ModeSCA carry
     * JsonIgnore, so they travel only inside the program and never reach the JSON. Optional fields
     * marked WhenWritingNull drop out of the body when unset, and both currencies start as EUR.
     */
    using System.ComponentModel.DataAnnotations;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
    {
        public class TransfertExterneRequete
        {
            [Required(ErrorMessage = "IBAN à débiter requis")]
            [JsonPropertyName("debit_iban")]
            public string IbanCompteDebiteur
            {
                get;
                set;
            }
            [Required(ErrorMessage = "IBAN à créditer requis")]
            [JsonPropertyName("credit_iban")]
            public string IbanCompteCrediteur
            {
                get;
                set;
            }
            [Required(ErrorMessage = "Nom du bénéficiare requis")]
            [JsonPropertyName("credit_account_name")]
            public string NomCompteCrediteur
            {
                get;
                set;
            }
            /// <summary>
            /// Validation rejects more than 140 characters; a null reference passes, since
            /// StringLength treats null as valid.
            /// </summary>
            [JsonPropertyName("reference")]
            [StringLength(140, ErrorMessage = "La référence ne peut excéder 140 caractères")]
            public string Reference
            {
                get;
                set;
            }
            [JsonIgnore]
            public string ReferenceEcheance
            {
                get;
                set;
            }
            [JsonPropertyName("note")]
            public string Note
            {
                get;
                set;
            }
            [JsonPropertyName("scheduled_date")]
            [JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
            public string DatePlanification
            {
                get;
                set;
            }
            /// <summary>
            /// MinimumLength = 3 with the maximum of 3 means validation accepts exactly three
            /// characters, stricter than TransfertExterne, which sets only a maximum.
            /// </summary>
            [JsonPropertyName("currency")]
            [StringLength(3, ErrorMessage = "La devise doit être sur 3 lettres", MinimumLength = 3)]
            public string Devise { get; set; } = "EUR";
            /// <summary>
            /// Serialized as a JSON string, so a value such as "12.50" is sent exactly as written
            /// with no floating-point rounding.
            /// </summary>
            [Required(ErrorMessage = "Montant requis")]
            [JsonPropertyName("amount")]
            public string Montant
            {
                get;
                set;
            }
            [JsonPropertyName("credit_account_currency")]
            [StringLength(3, ErrorMessage = "La devise doit être sur 3 lettres", MinimumLength = 3)]
            public string DeviseCompteCrediteur { get; set; } = "EUR";
            [JsonPropertyName("idempotency_key")]
            public string CleIdempotente { get; set; }
            /// <summary>
            /// Not created in the constructor, so it stays null and is left out of the body unless
            /// the caller assigns a list.
            /// </summary>
            [JsonPropertyName("attachment_ids")]
            [JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
            public List<string> IdentifiantsPiecesJointes { get; set; }

            /// <summary>
            /// Required on a nullable enum makes validation fail while it is null, so the caller
            /// must choose a mode even though the value is never serialized.
            /// </summary>
            [Required(ErrorMessage = "Type de validation requis")]
            [JsonIgnore]
            public TransfertExterneModeSCA? ModeSCA
            {
                get; set;
            }

            /// <summary>
            /// Sets both currencies to EUR again, matching the property initializers, so a freshly
            /// built request is in euros on both sides.
            /// </summary>
            public TransfertExterneRequete()
            {
                Devise = "EUR";
                DeviseCompteCrediteur = "EUR";
            }
        }
    }
