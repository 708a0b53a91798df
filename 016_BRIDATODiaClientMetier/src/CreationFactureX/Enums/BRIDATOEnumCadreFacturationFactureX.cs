/*
 * Values run 1 to 4, so 0 is not a member; each Description holds a short code.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumCadreFacturationFactureX
{
    [Description("S1")]
    Service = 1,

    [Description("B1")]
    Bien = 2,

    [Description("M1")]
    Mixte = 3,

    [Description("A1")]
    ChorusDepotFournisseur = 4
}
