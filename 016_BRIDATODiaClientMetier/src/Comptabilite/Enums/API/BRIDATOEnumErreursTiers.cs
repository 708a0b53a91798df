/*
 * Sixteen codes, implicitly numbered 0 to 15: format and input checks come first, then duplicate
 * checks, then insert, synchronisation and rollback failures, so new codes appended at the end
 * keep existing numbers.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;

/// <summary>
/// Codes erreur API CreateTiers.
/// </summary>
public enum BRIDATOEnumErreursTiers
{
    payloadInvalide,
    champObligatoire,
    comptePrefixeInvalide,
    longueurInvalide,
    caracteresNonAutorises,
    formatEmailInvalide,
    formatSirenInvalide,
    formatNicInvalide,
    formatIntracomInvalide,
    intracomObligatoireTiersEtranger,
    doublon,
    compteDejaLieAuTiers,
    insertTiersImpossible,
    insertCompteTiersImpossible,
    synchroPublieeImpossible,
    rollbackImpossible
}
