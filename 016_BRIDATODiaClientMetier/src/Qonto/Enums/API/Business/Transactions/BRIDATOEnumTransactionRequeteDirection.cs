namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.Transactions;

/// <summary>
/// Enumération des directions de mouvement de la requête de liste de transactions.
/// </summary>
public enum BRIDATOEnumTransactionRequeteDirection
{
	/// <summary>
	/// Crédit.
	/// </summary>
	credit,
	/// <summary>
	/// Débit.
	/// </summary>
	debit,
}
