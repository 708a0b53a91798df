#region Using Directives

using System.Text.Json.Serialization;

#endregion


namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business.FactureClient
{
    /// <summary>
    /// Classe contenant les informations concernant l'entreprise émettrice d'une facture
    /// </summary>
    public class FactureClientOrganisation : Organisation
    {
        /// <summary>
        /// Propriété récupérant ou mettant à jour l'adresse postale de l'entreprise
        /// </summary>
        [JsonPropertyName("address_line_1")]
        public string Adresse1 { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le complément d'adresse postale de l'entreprise
        /// </summary>
        [JsonPropertyName("address_line_2")]
        public string Adresse2 { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le code postal de l'entreprise
        /// </summary>
        [JsonPropertyName("address_zipcode")]
        public string CodePostal { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour la ville de l'entreprise
        /// </summary>
        [JsonPropertyName("address_city")]
        public string Ville { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le pays de l'entreprise
        /// </summary>
        [JsonPropertyName("address_country")]
        public string Pays { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le nom du responsable de l'entreprise
        /// </summary>
        [JsonPropertyName("company_leadership")]
        public string Dirigeant { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le tribunal compétent
        /// </summary>
        [JsonPropertyName("district_court")]
        public string CoursJustice { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le numéro d'enregistrement commercial
        /// </summary>
        [JsonPropertyName("commercial_register_number")]
        public string NumeroEnregistrementCommercial { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le numéro de taxe à la valeur ajouté (TVA)
        /// </summary>
        [JsonPropertyName("vat_number")]
        public string NumeroTva { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le numéro de taxe
        /// </summary>
        [JsonPropertyName("tax_number")]
        public string NumeroTaxe { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le montant investi au capital de l'entreprise
        /// </summary>
        [JsonPropertyName("legal_capital_share")]
        public Common.Montant MontantCapital { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le type de transaction
        /// </summary>
        [JsonPropertyName("transaction_type")]
        public string TypeTransaction { get; set; }

        /// <summary>
        /// Propriété récupérant le type de transaction
        /// </summary>
        [JsonIgnore]
        public FactureClientOrganisationTypeTransaction? TypeTransactionEnum
        {
            // Computed on every read from the raw string and excluded from JSON, so an unknown
            // value from the service still deserializes and only shows up here as null.
            get
            {
                // Case-sensitive parse: a name differing only in case fails, while a numeric
                // string such as "7" parses even with no matching member.
                if (System.Enum.TryParse(TypeTransaction, out FactureClientOrganisationTypeTransaction resultat))
                {
                    return resultat;
                }

                // A null, empty or unrecognised value gives null instead of throwing.
                return null;
            }
        }

        /// <summary>
        /// Propriété récupérant ou mettant à jour la condition du paiement de la taxe à la valeur ajouté (TVA)
        /// </summary>
        [JsonPropertyName("vat_payment_condition")]
        public string ConditionPaiementTva { get; set; }

        /// <summary>
        /// Propriété récupérant la condition du paiement de la taxe à la valeur ajouté (TVA)
        /// </summary>
        [JsonIgnore]
        public FactureClientOrganisationConditionPaiementTva? ConditionPaiementTvaEnum
        {
            // Same pattern as the transaction type: the raw string stays the serialized field and
            // this enum view is read-only.
            get
            {
                // Case-sensitive, and numeric strings parse even with no matching member.
                if (System.Enum.TryParse(ConditionPaiementTva, out FactureClientOrganisationConditionPaiementTva resultat))
                {
                    return resultat;
                }

                // A null, empty or unrecognised condition gives null.
                return null;
            }
        }
    }
}
