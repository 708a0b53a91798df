/*
 * Pairs an amount, held as a string rather than a number, with its currency.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common
{
	public class Montant
	{
		[JsonPropertyName("value")]
		public string Valeur { get; set; }

		[JsonPropertyName("currency")]
		public string Devise { get; set; }
	}
}
