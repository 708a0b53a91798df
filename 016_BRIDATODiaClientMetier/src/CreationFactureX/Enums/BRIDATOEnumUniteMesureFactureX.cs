/*
 * Four units numbered 1 to 4; each two- or three-character unit code is stored in Description.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumUniteMesureFactureX
{
    [Description("C62")]
    Unite = 1,

    [Description("HUR")]
    Heure = 2,

    [Description("DAY")]
    Jour = 3,

    [Description("LS")]
    Forfait = 4
}
