using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business;

/// <summary>
/// Enumération des états possibles d'un transfert SEPA.
/// </summary>
/// <remarks>
/// Source : https://api-doc.qonto.com/docs/business-api/64f22236e71d9-sepa-transfer-status-definition.
/// </remarks>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTransfertSEPAStatut
{
	/// <summary>
	/// Le transfert est en attente de vérification.
	/// </summary>
	pending,

	/// <summary>
	/// Le compte débiteur a été débité. Le transfert peut toujours être annulé en cas de transfert programmé (mais pas de transfert immédiat) en cours de traitement.
	/// </summary>
	processing,

	/// <summary>
	/// La transaction a été annulée. Aucune autre action n'est nécessaire.
	/// </summary>
	canceled,

	/// <summary>
	/// La transaction a été refusée. Aucune autre action n'est nécessaire.
	/// </summary>
	declined,

	/// <summary>
	/// Le montant est disponible dans le compte du bénéficiaire.
	/// </summary>
	settled,
}
