using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business.FactureClient;

/// <summary>
/// Enumération du type de client de facture client.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FactureClientClientType
{
	/// <summary>
	/// The names are the wire strings, so they must keep their lower case spelling.
	/// </summary>
	individual,
	company,
	freelancer,
}
