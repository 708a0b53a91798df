using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.Transactions;

/// <summary>
/// Enumération du type de tri dans la requête de liste des transactions.
/// </summary>
public enum BRIDATOEnumTransactionRequeteTri
{
	/// <summary>
	/// Tri ascendant par date de dernière mise à jour.
	/// </summary>
	[Description("updated_at:asc")]
	DateMiseAJourAscendant,
	/// <summary>
	/// Tri descendant par date de dernière mise à jour.
	/// </summary>
	[Description("updated_at:desc")]
	DateMiseAJourDescendant,
	/// <summary>
	/// Tri ascendant par date de règlement.
	/// </summary>
	[Description("settled_at:asc")]
	DateReglementAscendant,
	/// <summary>
	/// Tri descendant par date de règlement.
	/// </summary>
	[Description("settled_at:desc")]
	DateReglementDescendant,
	/// <summary>
	/// Tri ascendant par date d'émission.
	/// </summary>
	[Description("emitted_at:asc")]
	DateEmissionAscendant,
	/// <summary>
	/// Tri descendant par date d'émission.
	/// </summary>
	[Description("emitted_at:desc")]
	DateEmissionDescendant,
}
