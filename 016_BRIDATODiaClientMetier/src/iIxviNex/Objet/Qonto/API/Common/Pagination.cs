namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Common
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// Classe de pagination
    /// </summary>
    public class Pagination
    {
        /// <summary>
        /// Gets ou sets la page courante
        /// </summary>
        [JsonPropertyName("current_page")]
        public int PageCourante { get; set; }

        /// <summary>
        /// Gets ou sets la page suivante
        /// </summary>
        [JsonPropertyName("next_page")]
        public int? PageSuivante { get; set; }

        /// <summary>
        /// Gets ou sets la page précédente
        /// </summary>
        [JsonPropertyName("prev_page")]
        public int? PagePrecedente { get; set; }

        /// <summary>
        /// Gets ou sets le nombre total de pages
        /// </summary>
        [JsonPropertyName("total_pages")]
        public int NombreTotalPages { get; set; }

        /// <summary>
        /// Gets ou sets le nombre total de résultats
        /// </summary>
        [JsonPropertyName("total_count")]
        public int NombreTotal { get; set; }

        /// <summary>
        /// Gets ou sets le nombre de résultat par page
        /// </summary>
        [JsonPropertyName("per_page")]
        public int ParPage { get; set; }
    }
}
