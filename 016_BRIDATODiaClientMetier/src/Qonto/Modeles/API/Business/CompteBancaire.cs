/*
 * Maps one bank account as it appears in the API's JSON, with each property bound to its
 * snake_case key by JsonPropertyName; accounts arrive as the elements of
 * Organisation.ComptesBancaires.
 */
using System;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business
{
	public class CompteBancaire
    {
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("slug")]
		public string Slug { get; set; }

		[JsonPropertyName("iban")]
		public string Iban { get; set; }

		[JsonPropertyName("bic")]
		public string Bic { get; set; }

		[JsonPropertyName("currency")]
		public string Devise { get; set; }

		[JsonPropertyName("balance")]
		public float Balance { get; set; }

		/// <summary>
		/// Whole-number count of cents, so a balance of 1234.56 would arrive here as 123456.
		/// </summary>
		[JsonPropertyName("balance_cents")]
		public int BalanceCents { get; set; }

		[JsonPropertyName("authorized_balance")]
		public float BalanceAutorisee { get; set; }

		[JsonPropertyName("authorized_balance_cents")]
		public long BalanceAutoriseeCents { get; set; }

		[JsonPropertyName("name")]
		public string Nom { get; set; }

		/// <summary>
		/// Null when updated_at is missing or null in the JSON.
		/// </summary>
		[JsonPropertyName("updated_at")]
		public DateTime? DateMiseAJour { get; set; }

		[JsonPropertyName("status")]
		public string Statut { get; set; }

		/// <summary>
		/// Plain bools fall back to false when their key is absent.
		/// </summary>
		[JsonPropertyName("main")]
		public bool Principal { get; set; }

		[JsonPropertyName("is_external_account")]
		public bool EstCompteExterne { get; set; }

		[JsonPropertyName("account_number")]
		public string NumeroCompte { get; set; }
	}
}
