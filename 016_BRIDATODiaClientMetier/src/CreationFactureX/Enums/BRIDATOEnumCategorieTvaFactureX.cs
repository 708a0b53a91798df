/*
 * Two categories, values 1 and 2, each with a one-letter code in Description.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumCategorieTvaFactureX
{
    [Description("S")]
    Standard = 1,

    [Description("E")]
    Exoneree = 2
}
