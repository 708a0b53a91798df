using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureClient;

/// <summary>
/// Enumération du statut de facture client.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumFactureClientStatut
{
	/// <summary>
	/// Le client n'a pas encore été facturé. La facture n'est pas finalisée.
	/// </summary>
	draft,

	/// <summary>
	/// Le client a été facturé. La facture a été finalisée mais le paiement n'a pas encore été reçu.
	/// </summary>
	unpaid,

	/// <summary>
	/// Le client a été facturé. La facture a été finalisée mais le paiement pas été annulé.
	/// </summary>
	canceled,

	/// <summary>
	/// Le client a été facturé. Le paiement de cette facture a été reçu.
	/// </summary>
	paid,
}
