using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureFournisseur;

/// <summary>
/// Enumération du type de source d'une facture fournisseur.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumFactureFournisseurTypeSource
{
	/// <summary>
	/// Email.
	/// </summary>
	email,

	/// <summary>
	/// Facturation électronique.
	/// </summary>
	e_invoicing,

	/// <summary>
	/// Téléversement direct.
	/// </summary>
	direct_upload,
}
