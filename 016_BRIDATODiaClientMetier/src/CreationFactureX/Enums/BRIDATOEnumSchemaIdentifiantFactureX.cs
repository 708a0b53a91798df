/*
 * Values 1 to 5 are positions, not codes; each code lives only in Description, as text that keeps
 * leading zeros.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumSchemaIdentifiantFactureX
{
    [Description("0002")]
    Sirene = 1,

    [Description("0225")]
    AnnuaireFacturation = 2,

    [Description("EM")]
    Email = 3,

    [Description("VA")]
    TvaIntracommunautaire = 4,

    [Description("0009")]
    Siret = 5
}
