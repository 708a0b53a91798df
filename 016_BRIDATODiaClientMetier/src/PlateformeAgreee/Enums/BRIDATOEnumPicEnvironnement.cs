/*
 * Three target environments; Recette is 0, so it is the default.
 */
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;

public enum BRIDATOEnumPicEnvironnement
{
    Recette,
    Preproduction,
    Production
}
