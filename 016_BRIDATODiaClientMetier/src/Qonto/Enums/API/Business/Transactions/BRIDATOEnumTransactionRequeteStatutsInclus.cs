namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.Transactions;

/// <summary>
/// Enumération des statuts inclus dans la requête de liste des transactions.
/// </summary>
public enum BRIDATOEnumTransactionRequeteStatutsInclus
{
	/// <summary>
	/// En attente.
	/// </summary>
	pending,
	/// <summary>
	/// Refusé/Annulé.
	/// </summary>
	declined,
	/// <summary>
	/// Confirmée.
	/// </summary>
	completed,
}
