/*
 * Values are banded by tens: headers below 10, detail 10, summaries 20 and 21, totals 30 and 40.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

public enum BRIDATOEnumEditionBalanceAgeeRowType
{
    Gap = 0,
    CategorieHeader = 1,
    RegroupHeader = 2,
    CompteHeader = 3,
    Detail = 10,
    CompteSynthese = 20,
    SoldeProgressif = 21,
    TotalRegroup = 30,
    TotalCategorie = 40
}
