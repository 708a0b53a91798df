/*
 * Gives each document state a French label through Description, with values 0 to 5 and no gaps.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums;

/// <summary>
/// Etat de document iDepot
/// </summary>
public enum BRIDATOEnumEtat
{
	/// <summary>
	/// ATraiter is 0, so an unset state reads as "A traiter".
	/// </summary>
	[Description("A traiter")]
	ATraiter = 0,
	[Description("A régler")]
	ARegler = 1,
	[Description("A corriger")]
	ACorriger = 2,
	[Description("A encaisser")]
	AEncaisser = 3,
	[Description("En litige")]
	EnLitige = 4,
	[Description("Traitée")]
	Traitee = 5,
}
