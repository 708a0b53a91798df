/*
 * Holds an SCA poll result text and an optional cancellation time, which is null when absent.
 */
using System;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business
{
	public class TransfertExternePollSCAResultat
	{
		[JsonPropertyName("result")]
		public string Resultat { get; set; }

		[JsonPropertyName("canceled_at")]
		public DateTime? DateAnnulation { get; set; }
	}
}
