/*
 * Nine error codes, implicitly numbered 0 to 8; member casing is mixed, so match names exactly
 * when parsing them from text.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;

public enum BRIDATOEnumErreursSectionAnalytique
{
    codeObligatoire,
    caractereInterdit,
    codeTailleIncorrect,
    libelleTailleIncorrect,
    SectionExisteDeja,
    generationSection,
    valeurUniqueAttendue,
    AnalytiqueDesactive,
    NiveauNonDisponible
}
