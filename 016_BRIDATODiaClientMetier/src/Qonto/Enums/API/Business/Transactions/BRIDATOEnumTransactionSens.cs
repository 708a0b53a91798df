using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.Transactions;

/// <summary>
/// Enumération du sens d'une transaction.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTransactionSens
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
