namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.Transactions;

/// <summary>
/// Enumération des éléments internes aux transaction inclus dans le réponse à une requête de liste des transactions.
/// </summary>
public enum BRIDATOEnumTransactionRequeteElementsInclus
{
	/// <summary>
	/// Détails de la TVA.
	/// </summary>
	vat_details,
	/// <summary>
	/// Les étiquettes.
	/// </summary>
	labels,
	/// <summary>
	/// Les pièces-jointes.
	/// </summary>
	attachments,
}
