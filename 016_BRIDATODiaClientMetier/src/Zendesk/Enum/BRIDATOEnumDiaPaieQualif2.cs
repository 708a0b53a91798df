using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Zendesk.Enum;

/// <summary>
/// Enumeration de la liste des quelification 2 possible en rapport avec le parametrage de ticket associé a DiaPaie.
/// </summary>
public enum BRIDATOEnumDiaPaieQualif2
{
	/// <summary>
	/// Aucun is -1, so a default value of 0 is DSN. The explicit numbers 0 to 10 keep each
	/// category's value fixed when the members are reordered.
	/// </summary>
	[Description("Aucun")]
	Aucun = -1,
	[Description("DSN")]
	DSN = 0,
	[Description("DSN Evénementielles")]
	DSNEvenementielles = 1,
	[Description("Éditions")]
	Editions = 2,
	[Description("Extractions")]
	Extractions = 3,
	[Description("Gestion Etab/Salariés")]
	GestionEtabSalaries = 4,
	[Description("i-Paie")]
	iPaie = 5,
	[Description("i-Salarié")]
	iSalarie = 6,
	[Description("Outils")]
	Outils = 7,
	[Description("PAS (prélèvement à la source)")]
	PAS = 8,
	[Description("Pilotage BRIDATO Paie")]
	PilotageBRIDATOPaie = 9,
	[Description("Production de la paie")]
	ProductionPaie = 10,
}
