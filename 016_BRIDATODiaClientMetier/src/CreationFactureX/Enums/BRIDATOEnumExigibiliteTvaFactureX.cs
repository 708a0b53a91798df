/*
 * Each member's integer value equals the number written in its Description: 5, 29 and 72.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumExigibiliteTvaFactureX
{
    [Description("5")]
    Debits = 5,

    [Description("29")]
    Livraison = 29,

    [Description("72")]
    Encaissement = 72
}
