namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Hérité de <see cref="System.Object"/>
    /// Représente un actionnaire
    /// </summary>
    public class Actionnaire
    {
        /// <summary>
        /// Gets ou sets l'identifiant de l'actionnaire
        /// </summary>
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }
        
        /// <summary>
        /// Gets ou sets le montant du capital de l'actionnaire
        /// </summary>
        [JsonPropertyName("capital_amount")]
        public Montant MontantCapital { get; set; }
        
        /// <summary>
        /// Gets ou sets si l'actionnaire est le propriétaire
        /// </summary>
        [JsonPropertyName("is_owner")]
        public bool EstProprietaire { get; set; }
        
        /// <summary>
        /// Gets ou sets le prénom de l'actionnaire
        /// </summary>
        [JsonPropertyName("first_name")]
        public string Prenom { get; set; }
        
        /// <summary>
        /// Gets ou sets le nom de l'actionnnaire
        /// </summary>
        [JsonPropertyName("last_name")]
        public string Nom { get; set; }
        
        /// <summary>
        /// Gets ou sets le courriel de l'actionnaire
        /// </summary>
        [JsonPropertyName("email")]
        public string Courriel { get; set; }
        
        /// <summary>
        /// Gets ou sets le genre
        /// </summary>
        [Required(ErrorMessage = "Genre requis")]
        [JsonPropertyName("gender")]
        public ActionnaireGenre? Genre { get; set; }
        
        /// <summary>
        /// Gets ou sets le numéro de téléphone de l'actionnaire
        /// </summary>
        [JsonPropertyName("phone_number")]
        public string NumeroTelephone { get; set; }
        
        /// <summary>
        /// Gets ou sets la nationalité de l'actionnnaire
        /// </summary>
        [JsonPropertyName("nationality")]
        public ActionnaireNationalite? Nationalite { get; set; }
        
        /// <summary>
        /// Gets ou sets la date de naissance de l'actionnaire
        /// </summary>
        [JsonPropertyName("birth_date")]
        public DateTime? DateNaissance { get; set; }
        
        /// <summary>
        /// Gets ou sets l'adresse de naissance de l'actionnaire
        /// </summary>
        [JsonPropertyName("birth_address")]
        public Adresse AdresseNaissance { get; set; }
        
        /// <summary>
        /// Gets ou sets l'adresse de résidence de l'actionnaire
        /// </summary>
        [JsonPropertyName("residence_address")]
        public Adresse AdresseResidence { get; set; }
        
        /// <summary>
        /// Gets ou sets le type d'actionnaire
        /// </summary>
        [JsonPropertyName("shareholding_type")]
        public ActionnaireType? Type { get; set; }
        
        /// <summary>
        /// Constructeur
        /// </summary>
        public Actionnaire()
        {
            // Both addresses and the capital amount are created here so they can be filled field
            // by field. On serialization they appear as objects with null members, not as absent
            // properties, unless the caller replaces them.
            this.AdresseNaissance = new ();
            this.AdresseResidence = new ();
            this.MontantCapital = new ();
            // A stakeholder defaults to a physical person. Deserialization overwrites this only
            // when the payload carries "shareholding_type", so if that property is missing the
            // value stays physical rather than null.
            this.Type = ActionnaireType.physical;
        }
    }
}
