    /*
     * Describes one external transfer as the API returns it, mapping each snake_case JSON field to
     * a property so System.Text.Json can read it. Instances arrive inside TransfertExterneResultat
     * for a single transfer and inside TransfertExterneResultats or
     * TransfertExterneResultatRequete for lists. Amounts, the rate and the scheduled date stay raw
     * strings, while timestamps, status and decline reason are nullable so absent fields read as
     * null. Both currencies default to EUR and the attachment list starts empty when the JSON
     * leaves them out.
     */
    using BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json.Serialization;
    using BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Common;
    using System.Text.Json;

    namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
    {
        public class TransfertExterne
        {
            [JsonPropertyName("id")]
            public string Identifiant
            {
                get;
                set;
            }
            [JsonPropertyName("slug")]
            public string Slug
            {
                get;
                set;
            }
            [JsonPropertyName("debit_iban")]
            public string IbanDebiteur
            {
                get;
                set;
            }
            /// <summary>
            /// Amounts are kept as strings, both the decimal form and the cents form, so the caller
            /// chooses how to parse them and nothing is rounded during deserialization.
            /// </summary>
            [JsonPropertyName("debit_amount")]
            public string MontantDebiteur
            {
                get;
                set;
            }
            [JsonPropertyName("debit_amount_cents")]
            public string MontantDebiteurCents
            {
                get;
                set;
            }
            [JsonPropertyName("beneficiary_id")]
            public string IdentifiantBeneficiaire
            {
                get;
                set;
            }
            [JsonPropertyName("initiator_id")]
            public string IdentifiantInitiateur
            {
                get;
                set;
            }
            [JsonPropertyName("credit_amount")]
            public string MontantCrediteur
            {
                get;
                set;
            }
            [JsonPropertyName("credit_amount_cents")]
            public string MontantCrediteurCents
            {
                get;
                set;
            }
            /// <summary>
            /// Relates the debit and credit amounts when the two currencies differ; it is a string
            /// as well, so it must be parsed before any calculation.
            /// </summary>
            [JsonPropertyName("rate_applied")]
            public string TauxApplique
            {
                get;
                set;
            }
            [JsonPropertyName("payment_purpose")]
            public string ObjectifPaiement
            {
                get;
                set;
            }
            /// <summary>
            /// Required is only checked by DataAnnotations validation such as
            /// Validator.ValidateObject; System.Text.Json ignores it, so a response without a
            /// reference still deserializes and leaves this null.
            /// </summary>
            [JsonPropertyName("reference")]
            [Required]
            public string Reference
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
            /// <summary>
            /// Nullable enums, so a transfer that was not declined, or a response without a status,
            /// gives null instead of the enum's first member.
            /// </summary>
            [JsonPropertyName("declined_reason")]
            public TransfertExterneRaisonDecline? RaisonDecline
            {
                get;
                set;
            }
            [JsonPropertyName("status")]
            public TransfertExterneStatus? Statut
            {
                get;
                set;
            }
            [JsonPropertyName("scheduled_date")]
            public string DatePlanifiee
            {
                get;
                set;
            }
            /// <summary>
            /// DateCompletion and DateTraitement below are nullable too, so each stays null until
            /// the API reports that step and callers need to check HasValue.
            /// </summary>
            [JsonPropertyName("created_at")]
            public DateTime? DateCreation
            {
                get;
                set;
            }
            [JsonPropertyName("completed_at")]
            public DateTime? DateCompletion
            {
                get;
                set;
            }
            [JsonPropertyName("processed_at")]
            public DateTime? DateTraitement
            {
                get;
                set;
            }
            [JsonPropertyName("transaction_id")]
            public string IdentifiantTransaction
            {
                get;
                set;
            }
            /// <summary>
            /// StringLength(3) sets only a maximum here, so validation also accepts shorter codes;
            /// the EUR default applies only when the JSON omits the field, because an explicit null
            /// overwrites it.
            /// </summary>
            [JsonPropertyName("debit_currency")]
            [StringLength(3, ErrorMessage = "La devise doit être sur 3 lettres")]
            public string DeviseDebiteur { get; set; } = "EUR";
            [JsonPropertyName("credit_currency")]
            [StringLength(3, ErrorMessage = "La devise doit être sur 3 lettres")]
            public string DeviseCrediteur { get; set; } = "EUR";
            [JsonPropertyName("idempotency_key")]
            public string CleIdempotente { get; set; }
            [JsonPropertyName("attachment_ids")]
            public List<string> IdentifiantsPiecesJointes { get; set; }

            /// <summary>
            /// Starting with an empty attachment list lets callers add to it or iterate it without
            /// a null check when the response has no attachment_ids.
            /// </summary>
            public TransfertExterne()
            {
                this.IdentifiantsPiecesJointes = new List<string>();
            }
        }
    }
