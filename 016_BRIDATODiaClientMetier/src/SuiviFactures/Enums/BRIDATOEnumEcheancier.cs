namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums;

/// <summary>
/// Echéancier de document iDepot
/// </summary>
public enum BRIDATOEnumEcheancier
{
	/// <summary>Aucun</summary>
	Aucun = 0,
	/// <summary>En retard</summary>
	EnRetard = 1,
	/// <summary>Echéancier1</summary>
	EcheancierUn = 2,
	/// <summary>Echéancier2</summary>
	EcheancierDeux = 4,
	/// <summary>Echéancier3</summary>
	EcheancierTrois = 8,
	/// <summary>Echéancier4</summary>
	EcheancierQuatre = 16,
}
