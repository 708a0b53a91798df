namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.Transactions;

/// <summary>
/// Enumération des types d'opérations dans la requête de liste des transactions.
/// </summary>
public enum BRIDATOEnumTransactionRequeteTypeOperation
{
	/// <summary>
	///  Carte bancaire.
	/// </summary>
	card,
	/// <summary>
	///  Transfert.
	/// </summary>
	transfer,
	/// <summary>
	///  Entrée d'argent.
	/// </summary>
	income,
	/// <summary>
	///  Rémunération du compte.
	/// </summary>
	account_remuneration,
}
