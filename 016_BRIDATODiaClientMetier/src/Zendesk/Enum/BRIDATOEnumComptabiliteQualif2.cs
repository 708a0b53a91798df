using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Zendesk.Enum;

/// <summary>
/// Enumeration de la liste des quelification 2 possible en rapport avec le parametrage de ticket associé a Comptabilite.
/// </summary>
public enum BRIDATOEnumComptabiliteQualif2
{
	/// <summary>
	/// Aucun is -1, so a default value of 0 means AccueilBRIDATO and not "none". Description holds
	/// the label shown for the ticket field.
	/// </summary>
	[Description("Aucun")]
	Aucun = -1,
	[Description("Accueil BRIDATO")]
	AccueilBRIDATO = 0,
	[Description("BRIDATO Banque")]
	BRIDATOBanque = 1,
	[Description("BRIDATO FACT")]
	BRIDATOFact = 2,
	[Description("Acquisition/Saisie")]
	AcquisitionSaisie = 3,
	[Description("Analytique")]
	Analytique = 4,
	[Description("Clôture")]
	Cloture = 5,
	[Description("Dividendes")]
	Dividendes = 6,
	[Description("EDI")]
	EDI = 7,
	[Description("Imports-Exports")]
	ImportsExports = 8,
	[Description("i-Suite Expert")]
	iIxviNex = 9,
	[Description("Menu Editions")]
	MenuEditions = 10,
}
