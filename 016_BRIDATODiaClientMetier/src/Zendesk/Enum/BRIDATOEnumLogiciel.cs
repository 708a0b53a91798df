using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Zendesk.Enum;

/// <summary>
/// Enumeration de la liste des logiciels pour le ticket Zendesk.
/// </summary>
public enum BRIDATOEnumLogiciel
{
	/// <summary>
	/// Aucun is -1 and a default value of 0 means Systeme. Several software entries here have a
	/// matching Qualif2 enum.
	/// </summary>
	[Description("Aucun")]
	Aucun = -1,
	[Description("Systeme")]
	Systeme = 0,
	[Description("BRIDATOPaie")]
	BRIDATOPaie = 1,
	[Description("Comptabilite")]
	Comptabilite = 2,
	[Description("DIAPaie")]
	DiaPaie = 3,
	[Description("Gestion")]
	Gestion = 4,
	[Description("SalaireExpert")]
	SalaireExpert = 5,
	[Description("iSuite")]
	ISuite = 6,
}
