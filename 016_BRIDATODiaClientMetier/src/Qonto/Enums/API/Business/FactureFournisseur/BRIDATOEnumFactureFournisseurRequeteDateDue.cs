namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureFournisseur;

/// <summary>
/// Enumération du filtre de date limite pour une requête de liste de factures fournisseurs.
/// </summary>
public enum BRIDATOEnumFactureFournisseurRequeteDateDue
{
	/// <summary>
	/// Les factures dont la date limite est dans le passé ou égale à aujourd'hui.
	/// </summary>
	past_and_today,
	/// <summary>
	/// Les factures dont la date limite est dans le futur.
	/// </summary>
	future,
	/// <summary>
	/// Les factures pour lesquelles aucune date limite n'a été renseignée.
	/// </summary>
	missing_date,
}
