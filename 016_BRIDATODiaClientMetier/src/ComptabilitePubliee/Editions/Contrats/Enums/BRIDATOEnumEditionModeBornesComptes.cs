/*
 * Two explicit modes; Strict is 0 and therefore the default.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

public enum BRIDATOEnumEditionModeBornesComptes
{
    Strict = 0,
    NormaliserParLongueur = 1
}
