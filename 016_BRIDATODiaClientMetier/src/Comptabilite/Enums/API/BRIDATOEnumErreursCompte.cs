/*
 * Account error codes for the accounting API, numbered explicitly from 0 to 15 without gaps, so
 * each number keeps its meaning even if members are reordered.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.API
{
    public enum BRIDATOEnumErreursCompte
    {
        codeObligatoire = 0,
        caractereInterdit = 1,
        libelleObligatoire = 2,
        codeTailleIncorrect = 3,
        libelleTailleIncorrect = 4,
        codeIncorrect = 5,
        compteRefInexistant = 6,
        codeTVAInexistant = 7,
        compteExisteDeja = 8,
        compteHTIncorrect = 9,
        compteCollectifInexistant = 10,
        compteCollectifIncorrect = 11,
        cptLetIncorrect = 12,
        generationCompte = 13,
        typeTVAInexistant = 14,
        typeTVADefinitionInterdite = 15
    }
}
