using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureClient;

/// <summary>
/// Enumération du statut de facture client.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumFactureClientEFactureStatut
{
	/// <summary>
	/// La facturation électronique n'a pas encore été soumise.
	/// </summary>
	pending,

	/// <summary>
	/// La facturation électronique a été soumise.
	/// </summary>
	submitted,

	/// <summary>
	/// La facturation électronique a été refusée.
	/// </summary>
	declined,

	/// <summary>
	/// La facturation électronique a été approuvée.
	/// </summary>
	approved,

	/// <summary>
	/// La facturation électronique n'a pas été envoyée.
	/// </summary>
	not_delivered,
	/// <summary>
	/// Le dépôt de la facturation électronique a échoué.
	/// </summary>
	submission_failed,
}
