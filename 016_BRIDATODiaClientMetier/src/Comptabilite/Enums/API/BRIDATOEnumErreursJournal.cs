/*
 * Eleven error codes, implicitly numbered 0 to 10 in declared order; inserting or reordering
 * members changes the integer value of every member after it.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;

public enum BRIDATOEnumErreursJournal
{
    journalInexistant,
    compteExisteDeja,
    codeExisteDeja,
    codeObligatoire,
    codeTailleIncorrect,
    nomTailleIncorrect,
    saisieNatureIncorrect,
    saisieTypeIncorrect,
    compteTresorerieIncorrect,
    compteInexistant,
    generationJournal
}
