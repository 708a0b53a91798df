    /*
     * Maps the organization object of the API's JSON onto C# properties through System.Text.Json
     * property names, so snake_case fields such as legal_name land in French-named properties. It
     * is read wrapped in OrganisationResultat, whose organization field holds one instance, and it
     * carries the organization's bank accounts as CompteBancaire items. The constructor gives the
     * account list an empty start so code can iterate it even when the JSON has no bank_accounts
     * field.
     */
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
    {
        public class Organisation
        {
            [JsonPropertyName("id")]
            public string Identifiant
            {
                get;
                set;
            }
            [JsonPropertyName("name")]
            public string Nom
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
            [JsonPropertyName("legal_name")]
            public string NomLegal
            {
                get;
                set;
            }
            [JsonPropertyName("locale")]
            public string Langue
            {
                get;
                set;
            }
            /// <summary>
            /// Held as float, which keeps about seven significant digits, so a large share capital
            /// may not come back exactly as the API sent it.
            /// </summary>
            [JsonPropertyName("legal_share_capital")]
            public float CapitalLegalPartage
            {
                get;
                set;
            }
            [JsonPropertyName("legal_country")]
            public string PaysLegal
            {
                get;
                set;
            }
            /// <summary>
            /// Kept as the raw JSON string, unlike DateSignatureContrat below, so no date parsing
            /// happens here and the format is whatever the API sends.
            /// </summary>
            [JsonPropertyName("legal_registration_date")]
            public string DateEnregistrementLegal
            {
                get;
                set;
            }
            [JsonPropertyName("legal_form")]
            public string FormeLegale
            {
                get;
                set;
            }
            [JsonPropertyName("legal_address")]
            public string AdresseLegale
            {
                get;
                set;
            }
            [JsonPropertyName("legal_sector")]
            public string CodeAPE
            {
                get;
                set;
            }
            /// <summary>
            /// Nullable, so a missing or null contract_signed_at leaves it null rather than
            /// DateTime.MinValue.
            /// </summary>
            [JsonPropertyName("contract_signed_at")]
            public System.DateTime? DateSignatureContrat
            {
                get;
                set;
            }
            [JsonPropertyName("legal_number")]
            public string SIRET
            {
                get;
                set;
            }
            [JsonPropertyName("bank_accounts")]
            public List<CompteBancaire> ComptesBancaires
            {
                get;
                set;
            }

            /// <summary>
            /// A response without bank_accounts still yields an empty, usable collection; when the
            /// field is present the deserializer assigns the list it reads instead.
            /// </summary>
            public Organisation()
            {
                this.ComptesBancaires = new List<CompteBancaire>();
            }
        }
    }
