/*
 * Lists the kinds of object a transaction can carry, written and read by their exact PascalCase
 * member names, such as "DirectDebit".
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.Transactions;

/// <summary>
/// Enumération du type d'objet d'une transaction.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumTransactionTypeObjet
{
	/// <summary>
	/// Income is 0, so an unset value reads as Income.
	/// </summary>
	Income,
	Transfer,
	Card,
	DirectDebit,
	DirectDebitCollection,
	DirectDebitHold,
	WalletToWallet,
	Check,
	SwiftIncome,
	PagopaPayment,
	F24Payment,
	BillingTransfer,
	FinancingIncome,
	FinancingInstallment,
	AccountRemuneration,
	Other,
}
