/*
 * Six codes, 0 to 5: five flag missing details, and SirenInvalide flags an invalid SIREN.
 */
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;

public enum BRIDATOEnumCodeErreurInfosCabinet
{
    SirenNonRenseigneOuIncomplet,
    ResponsableNonRenseigne,
    AdresseNonRenseignee,
    VilleNonRenseignee,
    CodePostalNonRenseigne,
    SirenInvalide
}
