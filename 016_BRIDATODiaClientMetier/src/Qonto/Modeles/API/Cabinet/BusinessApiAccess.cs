/*
 * Maps one business API access entry of the configuration: its id, secret and environment, all
 * strings.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Cabinet
{
	public class BusinessApiAccess
    {
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("secret")]
		public string Secret { get; set; }

		[JsonPropertyName("environment")]
		public string Environnement { get; set; }
	}
}
