/*
 * Four CSV modes with explicit values 0 to 3; DateLibre is the default.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

public enum BRIDATOEnumExtraitCompteModeCsvMetier
{
    DateLibre = 0,
    Encours = 1,
    MouvementsN = 2,
    MouvementsNM1 = 3
}
