/*
 * Three period error codes, implicitly numbered 0 to 2 in declared order.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;

public enum BRIDATOEnumErreursFec
{
    periodeObligatoire,
    periodeIncorrect,
    periodeMultiExercice
}
