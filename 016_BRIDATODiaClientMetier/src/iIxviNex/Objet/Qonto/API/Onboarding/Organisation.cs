namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Organisation
    /// </summary>
    public class Organisation
    {
        /// <summary>
        /// Gets ou sets l'identifiant de l'organisation
        /// </summary>
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }
        
        /// <summary>
        /// Gets ou sets le type de société
        /// </summary>
        [Required(ErrorMessage = "Type de socéiété requis")]
        [JsonPropertyName("entity_type")]
        public OrganisationEntityType? Type { get; set; }
        
        /// <summary>
        /// Gets ou sets le nom légale de la société
        /// </summary>
        [Required(ErrorMessage = "Nom légal requis")]
        [JsonPropertyName("legal_name")]
        public string NomLegal { get; set; }
        
        /// <summary>
        /// Gets ou sets la forme légale de la société
        /// </summary>
        [Required(ErrorMessage = "Forme légale requise")]
        [JsonPropertyName("legal_form")]
        public OrganisationLegalForm? FormeLegale { get; set; }
        
        /// <summary>
        /// Gets ou sets le numéro de SIRET
        /// </summary>
        [JsonPropertyName("legal_number")]
        public string SIRET { get; set; }
        
        /// <summary>
        /// Gets ou sets le secteur légale, il s'agit du code NAF
        /// </summary>
        [JsonPropertyName("legal_sector")]
        public string SecteurLegal { get; set; }
        
        /// <summary>
        /// Gets ou sets la date d'enregistrement légale
        /// </summary>
        [JsonPropertyName("legal_registration_date")]
        public DateTime? DateEnregistrementLegale { get; set; }
        
        /// <summary>
        /// Gets ou sets le numéro de TVA légale
        /// </summary>
        [JsonPropertyName("legal_vat_number")]
        public string NumeroTVALegal { get; set; }
        
        /// <summary>
        /// Gets ou sets l'adresse de la société
        /// </summary>
        [JsonPropertyName("address")]
        public Adresse Adresse { get; set; } = new ();
        
        /// <summary>
        /// Gets ou sets le montant du capital
        /// </summary>
        [Required(ErrorMessage = "Capital requis")]
        [JsonPropertyName("total_capital_amount")]
        public Montant MontantCapital { get; set; } = new ();
    }
}
