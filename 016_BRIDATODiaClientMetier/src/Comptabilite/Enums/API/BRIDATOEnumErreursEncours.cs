/*
 * Two error codes, DatesInvalides (0) and ComptesInvalides (1), with implicit values.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;

public enum BRIDATOEnumErreursEncours
{
    DatesInvalides,
    ComptesInvalides
}
