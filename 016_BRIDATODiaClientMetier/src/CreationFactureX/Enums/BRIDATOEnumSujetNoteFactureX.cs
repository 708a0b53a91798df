/*
 * Four note subjects numbered 1 to 4; each three-letter subject code sits in its Description.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumSujetNoteFactureX
{
    [Description("AAB")]
    Escompte = 1,

    [Description("PMT")]
    IndemniteRecouvrement = 2,

    [Description("PMD")]
    PenalitesRetard = 3,

    [Description("ADN")]
    DestinataireB2g = 4
}
