using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Zendesk.Enum;

/// <summary>
/// Enumeration de la liste des quelification 2 possible en rapport avec le parametrage de ticket associé a BRIDATOPaie.
/// </summary>
public enum BRIDATOEnumBRIDATOPaieQualif2
{
	/// <summary>
	/// Aucun is -1, so 0 is a real choice. default() gives Preproduction, not Aucun.
	/// </summary>
	[Description("Aucun")]
	Aucun = -1,
	[Description("Préproduction")]
	Preproduction = 0,
	[Description("Production réelle")]
	ProductionReelle = 1,
}
