using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business.FactureClient;

/// <summary>
/// Enumération du type de TVA lié au conditions de paiement d'une collectivité de facture client.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FactureClientOrganisationConditionPaiementTva
{
	/// <summary>
	/// The names are the exact snake_case JSON strings, for example "compensated_for_sales".
	/// </summary>
	on_receipts,
	compensated_for_sales,
	exempt,
}
