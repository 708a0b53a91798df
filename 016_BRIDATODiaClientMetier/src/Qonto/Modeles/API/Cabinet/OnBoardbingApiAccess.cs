/*
 * Maps one onboarding API access entry listed in ConfigurationAPIs: its id, token and environment,
 * all strings.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Cabinet
{
	public class OnBoardbingApiAccess
    {
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("token")]
		public string Token { get; set; }

		[JsonPropertyName("environment")]
		public string Environnement { get; set; }
	}
}
