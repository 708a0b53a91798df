/*
 * Lists transaction operation types, written and read by their snake_case member names, such as
 * "direct_debit".
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.Transactions;

/// <summary>
/// Enumération du type d'opération.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTransactionTypeOperation
{
	/// <summary>
	/// As the first member, income is 0, the default value of this enum.
	/// </summary>
	income,
	transfer,
	card,
	direct_debit,
	direct_debit_collection,
	direct_debit_hold,
	qonto_fee,
	cheque,
	recall,
	swift_income,
	pay_later,
	financing_installment,
	account_remuneration,
	other,
}
