namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Enregistrement
    /// </summary>
    public class Enregistrement
    {
        /// <summary>
        /// Gets ou sets l'identifiant de l'enregistrement
        /// </summary>
        [JsonPropertyName("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets ou sets le type de flux de création
        /// </summary>
        [Required(ErrorMessage = "Type de flux de création requis")]
        [JsonPropertyName("legal_flow")]
        public FluxLegalEnregistrement? FluxLegal { get; set; }
        
        /// <summary>
        /// Gets ou sets le type de flux d'enregistrement 
        /// </summary>
        [JsonPropertyName("flow")]
        public FluxEnregistrement Flux { get; set; }

        /// <summary>
        /// Gets ou sets le statut de l'enregistrement
        /// </summary>
        [JsonPropertyName("status")]
        public StatutEnregistrement? Statut { get; set; }

        /// <summary>
        /// Gets ou sets le lien de redirection
        /// </summary>
        [JsonPropertyName("redirection_link")]
        public string LienRedirection { get; set; }

        /// <summary>
        /// Gets ou sets la date de création de l'enregistrement
        /// </summary>
        [JsonPropertyName("created_at")]
        public DateTime? DateCreation { get; set; }
        
        /// <summary>
        /// Gets ou sets la date de mise à jour de l'enregistrement
        /// </summary>
        [JsonPropertyName("updated_at")]
        public DateTime? DateMiseAJour { get; set; }
        
        /// <summary>
        /// Gets ou sets le soit disant langage utilisé pour communiqué aux utilisateurs (Non utilisé actuellement)
        /// </summary>
        [Required(ErrorMessage = "Langue requise")]
        [JsonPropertyName("locale")]
        public LangueEnregistrement? Langue { get; set; }
        
        /// <summary>
        /// Gets ou sets le flux de création de société (Non utilisé actuellement)
        /// </summary>
        [JsonPropertyName("company_creation_flow")]
        public string FluxCreationSociete { get; set; }
        
        /// <summary>
        /// Gets ou sets l'utilisateur partenaire
        /// </summary>
        [Required(ErrorMessage = "Utilisateur du partenaire requis")]
        [JsonPropertyName("partner_user")]
        public UtilisateurPartenaire PartnerUser { get; set; }
        
        /// <summary>
        /// Gets ou sets la société
        /// </summary>
        [Required(ErrorMessage = "Définition de la société requise")]
        [JsonPropertyName("organization")]
        public Organisation Organization { get; set; }

        /// <summary>
        /// Gets ou sets la liste des actionnaires
        /// </summary>
        [JsonPropertyName("stakeholders")]
        public List<Actionnaire> Actionnaires { get; set; }
        
        /// <summary>
        /// Constructeur
        /// </summary>
        public Enregistrement()
        {
            // Child objects are created up front so callers can set nested fields such as
            // Organization.NomLegal without null checks first. Organisation itself already builds
            // an Adresse and a Montant, so the whole tree exists after construction.
            this.PartnerUser = new ();
            this.Organization = new ();
            this.Actionnaires = new ();
            // These defaults describe a new company creation in French with a pending status. They
            // are overwritten when a response is deserialized, but a new request sends them unless
            // the caller changes them.
            this.FluxLegal = FluxLegalEnregistrement.company_creation;
            this.Langue = LangueEnregistrement.fr;
            this.Statut = StatutEnregistrement.pending;
            // Flux starts with a null Type and a null Casses list, so serializing a new
            // Enregistrement sends a "flow" object whose fields are null, not an absent property.
            this.Flux = new ();
        }
    }

    /// <summary>
    /// Informations requises pour faire un enregistrement d'une société existente
    /// </summary>
    public class EnregistrementSocieteExistante
    {
        /// <summary>
        /// Gets ou sets le type de flux de création 
        /// </summary>
        [JsonPropertyName("legal_flow")]
        public FluxLegalEnregistrement? FluxLegal { get; set; }

        /// <summary>
        /// Gets ou sets le soit disant langage utilisé pour communiqué aux utilisateurs (Non utilisé actuellement)
        /// </summary>
        [Required(ErrorMessage = "Langue requise")]
        [JsonPropertyName("locale")]
        public LangueEnregistrement? Langue { get; set; }

        /// <summary>
        /// Gets ou sets l'utilisateur partenaire
        /// </summary>
        [Required(ErrorMessage = "Utilisateur du partenaire requis")]
        [JsonPropertyName("partner_user")]
        public UtilisateurPartenaire UtilisateurPartenaire { get; set; }

        /// <summary>
        /// Gets ou sets la société
        /// </summary>
        [Required(ErrorMessage = "Définition de la société requise")]
        [JsonPropertyName("organization")]
        public Organisation Organisation { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public EnregistrementSocieteExistante()
        {
            // The existing-company flow sends no stakeholders and no status, only the legal flow,
            // the partner user and the organisation. Langue is not set here, so it stays null
            // until the caller sets it, and it is marked Required.
            this.UtilisateurPartenaire = new ();
            this.FluxLegal = FluxLegalEnregistrement.existing_company;
            this.Organisation = new ();
            // Placeholder values that let an Organisation pass its Required checks: type, legal
            // name, legal form and capital are all mandatory on Organisation. Callers are expected
            // to replace them with the real company data before sending.
            this.Organisation.Type = OrganisationEntityType.company;
            this.Organisation.NomLegal = "Vide";
            this.Organisation.FormeLegale = OrganisationLegalForm.SAS;
            // Capital is a string so the amount's text is sent exactly as written. The Range
            // attribute on Montant reads "10" as a number, which is inside 0.01 to 1e13, so
            // validation passes.
            this.Organisation.MontantCapital.Valeur = "10";
        }
    }

    /// <summary>
    /// Flux d'enregistrement
    /// </summary>
    public class FluxEnregistrement
    {
        /// <summary>
        /// Gets ou sets le flux d'enregistrement
        /// </summary>
        [JsonPropertyName("type")]
        public RegistrationFlowType? Type { get; set; }

        /// <summary>
        /// Gets ou sets les risques encourus avec la réglementation en vigueur
        /// </summary>
        [JsonPropertyName("breakdown")]
        public List<string> Casses { get; set; }
    }

    /// <summary>
    /// Résultats des enregistrements
    /// </summary>
    public class EnregistrementResultat
    {
        /// <summary>
        /// Gets ou sets les enregistrements
        /// </summary>
        [JsonPropertyName("registration")]
        public Enregistrement Enregistrement { get; set; }
    }

    /// <summary>
    /// Résultats des enregistrements
    /// </summary>
    public class EnregistrementResultats : Interfaces.IListeQonto<Enregistrement>
    {
        /// <summary>
        /// Gets ou sets les enregistrements
        /// </summary>
        [JsonPropertyName("registrations")]
        public List<Enregistrement> Enregistrements { get; set; }

        /// <summary>
        /// Gets ou sets la pagination
        /// </summary>
        [JsonPropertyName("meta")]
        public Common.Pagination Pagination { get; set; }

        /// <summary>
        /// Récupère les résultats
        /// </summary>
        /// <returns>Liste résultats</returns>
        public List<Enregistrement> RecupererResultats()
        {
            // Returns the deserialized list as it is. It is null if the response had no
            // "registrations" property, because this class never initialises it.
            return this.Enregistrements;
        }
    }
}
