namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Cabinet
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Informations pour la création d'un cabinet
    /// </summary>
    public class InformationsCreationCabinet
    {
        /// <summary>
        /// Gets ou sets le nom du cabinet
        /// </summary>
        [Required(ErrorMessage = "Le nom du cabinet est requis")]
        [JsonPropertyName("name")]
        public string Nom { get; set; }

        /// <summary>
        /// Gets ou sets le logo du cabinet rapporté en encodage B64 (Taille minimale 40 x 40 px)
        /// </summary>
        [Required(ErrorMessage = "Le logo du cabinet est requis")]
        [JsonPropertyName("logo")]
        public string Logo { get; set; }

        /// <summary>
        /// Gets les scopes standards d'un cabinet
        /// </summary>
        [JsonPropertyName("scopes")]
        public List<string> Scopes { get; private set; }

        /// <summary>
        /// Gets ou sets les urls de redirection pour les authentifications OAuth
        /// </summary>
        [JsonPropertyName("redirect_uris")]
        public List<string> UrlsRedirection { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public InformationsCreationCabinet()
        {
            // The standard firm scopes are fixed here, and the setter is private, so callers
            // cannot replace the list from outside. The list itself can still be modified in
            // place. The scopes are sent as the "scopes" array when the firm is created.
            this.Scopes = new List<string>()
            {
                "offline_access",
                "organization.read",
                "payment.write",
                "request_transfers.write",
            };
        }
    }
}
