using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Zendesk.Enum;

/// <summary>
/// Enumeration de la liste des quelification 2 possible en rapport avec le parametrage de ticket associé a Gestion.
/// </summary>
public enum BRIDATOEnumGestionQualif2
{
	/// <summary>
	/// Aucun is -1, so a default value of 0 selects GI. The Description text, not the member name,
	/// is the label shown, for example "Gestion interne du cabinet (GI)".
	/// </summary>
	[Description("Aucun")]
	Aucun = -1,
	[Description("Gestion interne du cabinet (GI)")]
	GI = 0,
	[Description("Gestion Electronique de Documents (GED)")]
	GED = 1,
	[Description("Gestion Relation Client (GRC)")]
	GRC = 2,
	[Description("BRIDATO FACT")]
	BRIDATOFact = 3,
	[Description("Accueil ERP hyperviseur superviseur")]
	AccueilERP = 4,
	[Description("Comptabilité Auxiliaire")]
	ComptaAuxiliaire = 5,
	[Description("i-Suite Expert")]
	iIxviNex = 6,
	[Description("Lien avec DiaClient")]
	LienDiaClient = 7,
	[Description("Message d'erreur")]
	MessageErreur = 8,
	[Description("Modules optionnels (BRIDATO)")]
	ModulesOptionnels = 9,
	[Description("Paramétrage / Généralités")]
	ParamGeneralites = 10,
}
