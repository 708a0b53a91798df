using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureFournisseur;

/// <summary>
/// Enumération du type de source d'une facture fournisseur.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumFactureFournisseurSource
{
	/// <summary>
	/// Factue électronique avec transfert par email.
	/// </summary>
	email_forward,

	/// <summary>
	/// Facturation électronique.
	/// </summary>
	e_invoicing,

	/// <summary>
	/// Téléversement direct.
	/// </summary>
	supplier_invoices,

	/// <summary>
	/// Paiement facture fournisseur.
	/// </summary>
	pay_by_invoice,

	/// <summary>
	/// Intégration.
	/// </summary>
	integration,

	/// <summary>
	/// Régate.
	/// </summary>
	regate,

	/// <summary>
	/// Téléversement générique.
	/// </summary>
	generic_upload,

	/// <summary>
	/// Paiement différé.
	/// </summary>
	pay_later,
}
