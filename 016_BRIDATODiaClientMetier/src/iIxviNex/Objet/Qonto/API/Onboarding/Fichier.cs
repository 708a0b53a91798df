namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Fichier
    /// </summary>
    public class Fichier
    {
        /// <summary>
        /// Gets ou sets l'identifiant du fichier
        /// </summary>
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        /// <summary>
        /// Gets ou sets le nom du fichier
        /// </summary>
        [JsonPropertyName("filename")]
        public string Nom { get; set; }

        /// <summary>
        /// Gets ou sets la taille du fichier en octets
        /// </summary>
        [JsonPropertyName("filesize_bytes")]
        public int TailleEnOctets { get; set; }

        /// <summary>
        /// Gets ou sets l'url du fichier
        /// </summary>
        [JsonPropertyName("url")]
        public string Url { get; set; }

        /// <summary>
        /// Gets ou sets la date de création
        /// </summary>
        [JsonPropertyName("created_at")]
        public DateTime? DateCreation { get; set; }

        /// <summary>
        /// Gets ou sets le type de fichier
        /// </summary>
        [JsonPropertyName("file_type")]
        public TypeFichier Type { get; set; }

        /// <summary>
        /// Gets ou sets le contenu du fichier en base64
        /// </summary>
        [JsonPropertyName("file")]
        [NotMapped]
        public string ContenuFichier { get; set; }

        /// <summary>
        /// Gets ou sets l'actionnaire
        /// </summary>
        [DisplayName("Actionnaire")]
        public virtual Actionnaire Actionnaire { get; set; }

        /// <summary>
        /// Gets ou sets l'identifiant de l'actionnaire
        /// </summary>
        [JsonPropertyName("stakeholder_id")]
        [NotMapped]
        public string IdentifiantActionnaire { get; set; }
    }

    /// <summary>
    /// Résultats d'un fichier
    /// </summary>
    public class FichierResultat
    {
        /// <summary>
        /// Gets ou sets le fichier
        /// </summary>
        [JsonPropertyName("registration_file")]
        public Fichier Fichier { get; set; }
    }

    /// <summary>
    /// Résultats des fichiers
    /// </summary>
    public class FichierResultats : Interfaces.IListeQonto<Fichier>
    {
        /// <summary>
        /// Gets ou sets la liste des fichiers
        /// </summary>
        [JsonPropertyName("registration_files")]
        public List<Fichier> Fichiers { get; set; }

        /// <summary>
        /// Gets ou sets la pagination
        /// </summary>
        [JsonPropertyName("meta")]
        public Common.Pagination Pagination { get; set; }

        /// <summary>
        /// Récupère les résultats
        /// </summary>
        /// <returns>Liste résultats</returns>
        public List<Fichier> RecupererResultats()
        {
            // Returns the list held by this object, not a copy. It stays null when the response
            // has no "registration_files" property, because the list is never initialised. Callers
            // of IListeQonto must therefore handle null as well as an empty list.
            return this.Fichiers;
        }
    }
}
