/*
 * Single tax type with value 1, whose code is given by Description.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumTypeTaxeFactureX
{
    [Description("VAT")]
    Tva = 1
}
