/*
 * Two kinds, tpCharge (0) and tpProduit (1), each with a French label.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;

public enum BRIDATOEnumTypePeriodique
{
    [Description("Charge")]
    tpCharge,

    [Description("Produit")]
    tpProduit
}
