using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureFournisseur;

/// <summary>
/// Enumération du type de facture électronique pour une facture fournisseur.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumFactureFournisseurTypeFactureElectronique
{
	/// <summary>
	/// ZUGFeRD.
	/// </summary>
	zugferd,

	/// <summary>
	/// XRechnung.
	/// </summary>
	xrechnung,
}
