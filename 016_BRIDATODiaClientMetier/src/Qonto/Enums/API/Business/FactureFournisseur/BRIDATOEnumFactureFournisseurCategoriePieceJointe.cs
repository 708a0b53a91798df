using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureFournisseur;

/// <summary>
/// Enumération de la catégorie de pièce jointe d'une facture fournisseur.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumFactureFournisseurCategoriePieceJointe
{
	/// <summary>
	/// Facture.
	/// </summary>
	INVOICE,

	/// <summary>
	/// Reçu de remboursement de dépenses.
	/// </summary>
	EXPENSE_RECEIPT,

	/// <summary>
	/// Reçu de carte bancaire.
	/// </summary>
	CARD_RECEIPT,

	/// <summary>
	/// Reçu de carte de crédit.
	/// </summary>
	CREDIT_CARD_RECEIPT,

	/// <summary>
	/// Note de crédit.
	/// </summary>
	CREDIT_NOTE,

	/// <summary>
	/// Autre document comptable.
	/// </summary>
	OTHER_FINANCIAL_DOCUMENT,

	/// <summary>
	/// Autre document non comptable.
	/// </summary>
	OTHER_NON_FINANCIAL_DOCUMENT,

	/// <summary>
	/// Inconnu.
	/// </summary>
	UNKNOWN,
}
