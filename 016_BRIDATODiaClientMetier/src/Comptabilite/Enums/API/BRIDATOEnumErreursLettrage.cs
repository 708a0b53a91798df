/*
 * Eight error codes, implicitly numbered 0 to 7; inserting a member shifts the values of all later
 * ones.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;

public enum BRIDATOEnumErreursLettrage
{
    IncrementationLettrage,
    MajLignesDossier,
    MajLETP1Dossier,
    ConversionPartielEnTotal,
    ParametresInvalides,
    LigneEcritureIntrouvable,
    LigneEcritureNonEquilibre,
    LigneEcritureDejaLetree
}
