/*
 * Describes a file attached to a registration, holding its metadata and, optionally, its content
 * and the id of its stakeholder.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class Fichier
    {
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        [JsonPropertyName("filename")]
        public string Nom { get; set; }

        /// <summary>
        /// An int, so a JSON size above 2,147,483,647 bytes cannot be deserialized.
        /// </summary>
        [JsonPropertyName("filesize_bytes")]
        public int TailleEnOctets { get; set; }

        [JsonPropertyName("url")]
        public string Url { get; set; }

        [JsonPropertyName("created_at")]
        public DateTime? DateCreation { get; set; }

        [JsonPropertyName("file_type")]
        public BRIDATOEnumTypeFichier Type { get; set; }

        /// <summary>
        /// NotMapped only excludes this from Entity Framework mapping; it is still read and written
        /// as JSON.
        /// </summary>
        [JsonPropertyName("file")]
        [NotMapped]
        public string ContenuFichier { get; set; }

        /// <summary>
        /// Has no JsonPropertyName, so its JSON name comes from the serializer's settings.
        /// </summary>
        [DisplayName("Actionnaire")]
        public virtual Actionnaire Actionnaire { get; set; }

        [JsonPropertyName("stakeholder_id")]
        [NotMapped]
        public string IdentifiantActionnaire { get; set; }
    }
}
