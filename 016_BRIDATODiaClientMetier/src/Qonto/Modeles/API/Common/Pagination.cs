/*
 * Maps the paging metadata of a list reply: current page, next and previous page, total pages,
 * total count and page size.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common
{
    public class Pagination
    {
		[JsonPropertyName("current_page")]
		public int PageCourante { get; set; }

		/// <summary>
		/// Nullable, so an absent or null value stays null instead of reading as page 0.
		/// </summary>
		[JsonPropertyName("next_page")]
		public int? PageSuivante { get; set; }

		[JsonPropertyName("prev_page")]
		public int? PagePrecedente { get; set; }

		[JsonPropertyName("total_pages")]
		public int NombreTotalPages { get; set; }

		[JsonPropertyName("total_count")]
		public int NombreTotal { get; set; }

		[JsonPropertyName("per_page")]
		public int ParPage { get; set; }
    }
}
