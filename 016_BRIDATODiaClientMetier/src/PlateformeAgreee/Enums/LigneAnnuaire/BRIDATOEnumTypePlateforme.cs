namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.LigneAnnuaire;

/// <summary>
/// Enumération des valeurs possibles pour le TypePlateforme devant être renseigné dans les annuaires:
/// NA: Non applicable. Le Type de plateforme n'est pas indiqué pour les PA des contrôles de CA inférieur à 250 millions d'euros.
/// PA: Le Type de plateforme est indiqué obligatoirement pour les PA des contrôles de CA supérieur ou égal à 250 millions d'euros.
/// CPRO: Centre de facturation ou plateforme technique back office indiquée obligatoirement pour les PA des contrôles de CA supérieur ou égal à 250 millions d'euros.
/// </summary>
public enum BRIDATOEnumTypePlateforme
{
	/// <summary>
	/// NA is 0, so an unset or default value reads as "not applicable" and not as PA.
	/// </summary>
	NA = 0,
	PA = 1,
	CPRO = 2,
}
