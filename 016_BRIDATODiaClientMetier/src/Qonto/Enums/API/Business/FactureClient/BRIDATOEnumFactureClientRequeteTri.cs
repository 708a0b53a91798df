using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureClient;

/// <summary>
/// Enumération du type de tri pour une requête de liste de factures clients.
/// </summary>
public enum BRIDATOEnumFactureClientRequeteTri
{
	/// <summary>
	/// Tri par date de création de la facture client, de la plus ancienne à la plus récente.
	/// </summary>
	[Description("created_at:asc")]
	DateCreationAscendant,

	/// <summary>
	/// Tri par date de création de la facture client, de la plus récente à la plus ancienne.
	/// </summary>
	[Description("created_at:desc")]
	DateCreationDescendant,
}
