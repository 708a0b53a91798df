/*
 * Values match their Description codes for every member except Autre, whose value is 0 but whose
 * code is alphabetic, so use the Description for output.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumMoyenPaiementFactureX
{
    [Description("ZZZ")]
    Autre = 0,

    [Description("10")]
    Especes = 10,

    [Description("20")]
    Cheque = 20,

    [Description("30")]
    Virement = 30,

    [Description("48")]
    CarteBancaire = 48,

    [Description("49")]
    Prelevement = 49
}
