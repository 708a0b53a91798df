namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums;

/// <summary>
///  Indicateur spécial sur document
/// </summary>
public enum BRIDATOEnumIndicateurModule
{
	/// <summary>
	/// Aucun is 0, so a default value means no special indicator.
	/// </summary>
	Aucun = 0,
	VisualisationEcriture = 1,

}
