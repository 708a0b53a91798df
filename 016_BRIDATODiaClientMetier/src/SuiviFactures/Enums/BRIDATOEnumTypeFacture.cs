using BRIDATO.DiaClient.Gestion;
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums;

/// <summary>
/// Type de facture
/// </summary>
public enum BRIDATOEnumTypeFacture
{
	/// <summary>
	/// There is no member with value 0, so default(BRIDATOEnumTypeFacture) matches no named type.
	/// The attribute ties each type to a BRIDATOEnumFamilleType.
	/// </summary>
	[Description("Achat")]
	[BRIDATOAttributFamilleTypeIDepot(BRIDATOEnumFamilleType._TYPE_FACTURES_ACHAT)]
	Achat = 1,
	[Description("Vente")]
	[BRIDATOAttributFamilleTypeIDepot(BRIDATOEnumFamilleType._TYPE_FACTURES_VENTE)]
	Vente = 2,
}
