namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureFournisseur;

/// <summary>
/// Enumération des dates pour une requête de liste de factures fournisseurs.
/// </summary>
public enum BRIDATOEnumFactureFournisseurRequeteDate
{
	/// <summary>
	/// Aujount'hui.
	/// </summary>
	today,
	/// <summary>
	/// Hier.
	/// </summary>
	yesterday,
	/// <summary>
	/// Cette semaine.
	/// </summary>
	this_week,
	/// <summary>
	/// Les 7 derniers jours.
	/// </summary>
	past_week,
	/// <summary>
	/// Ce mois-ci.
	/// </summary>
	this_month,
	/// <summary>
	/// Les 30 derniers jours.
	/// </summary>
	past_month,
}
