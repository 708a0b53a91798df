/*
 * Maps an OAuth token response. DateExpiration is marked JsonIgnore, so it is neither read from
 * nor written to JSON and has to be set in code.
 */
using System;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business
{
	public class ReponseOAuth
	{
		[JsonPropertyName("access_token")]
		public string JetonAcces { get; set; }

		/// <summary>
		/// Token lifetime in seconds, e.g. 3600 for one hour.
		/// </summary>
		[JsonPropertyName("expires_in")]
		public int ExpireDans { get; set; }

		[JsonPropertyName("id_token")]
		public string IdentifiantJeton { get; set; }

		[JsonPropertyName("refresh_token")]
		public string JetonRafraichissement { get; set; }

		[JsonPropertyName("scope")]
		public string Portee { get; set; }

		[JsonPropertyName("token_type")]
		public string TypeJeton { get; set; }

		[JsonIgnore]
		public DateTime DateExpiration { get; set; }
	}
}
