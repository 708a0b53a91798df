using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureClient;

/// <summary>
/// Enumération du type de facture client.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumFactureClientType
{
	/// <summary>
	/// Standard.
	/// </summary>
	standard,

	/// <summary>
	/// Acompte.
	/// </summary>
	deposit,

	/// <summary>
	/// Solde.
	/// </summary>
	balance,
}
