/*
 * Two error codes, datesIncorrects (0) and comptesIncorrects (1); declared order fixes both
 * values.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;

public enum BRIDATOEnumErreursGrandLivre
{
    datesIncorrects,
    comptesIncorrects
}
