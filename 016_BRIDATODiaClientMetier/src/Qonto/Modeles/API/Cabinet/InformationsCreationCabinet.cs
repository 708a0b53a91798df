using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Cabinet
{
	/// <summary>
	/// Data sent to create a firm. Name and logo are enforced by the Required checks.
	/// </summary>
	public class InformationsCreationCabinet
    {
		[JsonPropertyName("name")]
		[Required(ErrorMessage = "Le nom du cabinet est requis")]
		public string Nom { get; set; }

		[JsonPropertyName("logo")]
		[Required(ErrorMessage = "Le logo du cabinet est requis")]
		public string Logo { get; set; }

		/// <summary>
		/// Private setter: the scopes come only from BRIDATOMetierQonto.ListeOAuthScopes. Callers
		/// can still edit the list contents but cannot replace the list.
		/// </summary>
		[JsonPropertyName("scopes")]
		public List<string> Scopes { get; private set; }

		[JsonPropertyName("redirect_uris")]
		public List<string> UrlsRedirection { get; set; }

		public InformationsCreationCabinet()
		{
			// The value is split on single spaces with StringSplitOptions.None, so two consecutive
			// spaces would yield an empty scope entry.
			Scopes = new List<string>(BRIDATOMetierQonto.ListeOAuthScopes.Split(new string[] { " " }, System.StringSplitOptions.None));
		}
	}
}
