namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums;

/// <summary>
/// Tranches d'échéancier du filtre des factures (FiltreFacture.Echeancier, entier combinant des
/// drapeaux) : les valeurs de <see cref="BRIDATOEnumEcheancier"/>.
/// </summary>
public static class BRIDATOEnumEchancier
{
	public const int AucunEcheancier = (int)BRIDATOEnumEcheancier.Aucun;
	public const int Depasse = (int)BRIDATOEnumEcheancier.EnRetard;
	public const int Echeance1 = (int)BRIDATOEnumEcheancier.EcheancierUn;
	public const int Echeance2 = (int)BRIDATOEnumEcheancier.EcheancierDeux;
	public const int Echeance3 = (int)BRIDATOEnumEcheancier.EcheancierTrois;
	public const int Echeance4 = (int)BRIDATOEnumEcheancier.EcheancierQuatre;
}
