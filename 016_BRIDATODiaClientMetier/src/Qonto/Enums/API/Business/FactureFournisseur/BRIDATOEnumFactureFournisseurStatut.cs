using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureFournisseur;

/// <summary>
/// Enumération du statut de facture fournisseur.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumFactureFournisseurStatut
{
	/// <summary>
	/// A vérifier.
	/// </summary>
	to_review,

	/// <summary>
	/// A payer.
	/// </summary>
	to_pay,

	/// <summary>
	/// A approuver.
	/// </summary>
	to_approve,

	/// <summary>
	/// En attente de payment.
	/// </summary>
	awaiting_payment,

	/// <summary>
	/// En attente.
	/// </summary>
	pending,

	/// <summary>
	/// Planifiée.
	/// </summary>
	scheduled,

	/// <summary>
	/// Payée.
	/// </summary>
	paid,

	/// <summary>
	/// Archivée.
	/// </summary>
	archived,

	/// <summary>
	/// Rejetée.
	/// </summary>
	rejected,

	/// <summary>
	/// Ecartée.
	/// </summary>
	discarded,
}
