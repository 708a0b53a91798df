/*
 * Models a registration sent to and read from the onboarding API, nesting the partner user,
 * organisation, stakeholders, flow details and optional OAuth settings. The Required attributes
 * are checked only by a DataAnnotations validator, not by System.Text.Json, so a payload missing
 * those fields still deserializes.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class Enregistrement
    {
        /// <summary>
        /// Seeds the defaults a request needs. System.Text.Json calls this constructor before it
        /// assigns the fields present in the JSON, so any field missing from a response keeps its
        /// default here: Statut stays pending rather than becoming null.
        /// </summary>
        public Enregistrement()
        {
            PartnerUser = new();
            Organization = new();
            Actionnaires = new();
            FluxLegal = BRIDATOEnumFluxLegalEnregistrement.company_creation;
            Langue = BRIDATOEnumLangueEnregistrement.fr;
            Statut = BRIDATOEnumStatutEnregistrement.pending;
            Flux = new FluxEnregistrement();
        }

        [JsonPropertyName("id")]
        public string Id { get; set; }

        [Required(ErrorMessage = "Type de flux de création requis")]
        [JsonPropertyName("legal_flow")]
        public BRIDATOEnumFluxLegalEnregistrement? FluxLegal { get; set; }

        [JsonPropertyName("flow")]
        public FluxEnregistrement Flux { get; set; }

        [JsonPropertyName("status")]
        public BRIDATOEnumStatutEnregistrement? Statut { get; set; }

        [JsonPropertyName("redirection_link")]
        public string LienRedirection { get; set; }

        [JsonPropertyName("created_at")]
        public DateTime? DateCreation { get; set; }

        [JsonPropertyName("updated_at")]
        public DateTime? DateMiseAJour { get; set; }

        [Required(ErrorMessage = "Langue requise")]
        [JsonPropertyName("locale")]
        public BRIDATOEnumLangueEnregistrement? Langue { get; set; }

        [JsonPropertyName("company_creation_flow")]
        public string FluxCreationSociete { get; set; }

        [Required(ErrorMessage = "Utilisateur du partenaire requis")]
        [JsonPropertyName("partner_user")]
        public UtilisateurPartenaire PartnerUser { get; set; }

        [Required(ErrorMessage = "Définition de la société requise")]
        [JsonPropertyName("organization")]
        public Organisation Organization { get; set; }

        [JsonPropertyName("stakeholders")]
        public List<Actionnaire> Actionnaires { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays null unless the caller supplies it.
        /// </summary>
        [JsonPropertyName("oauth")]
        public EnregistrementOAuth OAuth { get; set; }
    }
}
