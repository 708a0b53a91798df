/*
 * Four row kinds, implicitly 0 to 3; here Gap comes last, with value 3.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

public enum BRIDATOEnumEditionBalanceRowType
{
    Compte,
    TotalClasse,
    TotalGlobal,
    Gap
}
