namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureFournisseur;

/// <summary>
/// Enumération du filtre de type de document pour une requête de liste de factures fournisseurs.
/// </summary>
public enum BRIDATOEnumFactureFournisseurRequeteTypeDocument
{
	/// <summary>
	/// Les dupliquées.
	/// </summary>
	duplicates,
	/// <summary>
	/// Les documents non comptables.
	/// </summary>
	non_financial_documents,
}
