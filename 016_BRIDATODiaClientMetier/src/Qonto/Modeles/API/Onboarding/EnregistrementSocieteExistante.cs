/*
 * Request body for registering a company that already exists: a slimmer counterpart of
 * Enregistrement carrying only the flow, locale, partner user, organisation and OAuth.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class EnregistrementSocieteExistante
    {
        /// <summary>
        /// Pre-fills the organisation with fixed values (name "Vide", SAS, capital "10") so its
        /// Required and Range checks pass. Setting MontantCapital.Valeur depends on Organisation
        /// creating MontantCapital in its own initializer; otherwise this line would throw. Langue
        /// is left null and must be set before validation succeeds.
        /// </summary>
        public EnregistrementSocieteExistante()
        {
            this.UtilisateurPartenaire = new();
            FluxLegal = BRIDATOEnumFluxLegalEnregistrement.existing_company;
            this.Organisation = new();
            this.Organisation.Type = BRIDATOEnumOrganisationEntityType.company;
            this.Organisation.NomLegal = "Vide";
            this.Organisation.FormeLegale = BRIDATOEnumOrganisationLegalForm.SAS;
            this.Organisation.MontantCapital.Valeur = "10";
        }

        [JsonPropertyName("legal_flow")]
        public BRIDATOEnumFluxLegalEnregistrement? FluxLegal { get; set; }

        [Required(ErrorMessage = "Langue requise")]
        [JsonPropertyName("locale")]
        public BRIDATOEnumLangueEnregistrement? Langue { get; set; }

        [Required(ErrorMessage = "Utilisateur du partenaire requis")]
        [JsonPropertyName("partner_user")]
        public UtilisateurPartenaire UtilisateurPartenaire { get; set; }

        [Required(ErrorMessage = "Définition de la société requise")]
        [JsonPropertyName("organization")]
        public Organisation Organisation { get; set; }

        [JsonPropertyName("oauth")]
        public EnregistrementOAuth OAuth { get; set; }
    }
}
