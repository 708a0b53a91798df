using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business.FactureClient;

/// <summary>
/// Enumération du type de transaction lié à la collectivité de facture client.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FactureClientOrganisationTypeTransaction
{
	/// <summary>
	/// The names are the JSON strings. goods is 0, so it is also the default value.
	/// </summary>
	goods,
	services,
	goods_and_services,
}
