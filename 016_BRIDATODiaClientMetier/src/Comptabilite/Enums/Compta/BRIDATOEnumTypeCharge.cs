/*
 * Five charge or produit kinds with French labels; tcpAucun sits in the middle with value 2, so
 * the default value 0 is tcpChargeConstateAvance, not tcpAucun.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;


public enum BRIDATOEnumTypeCharge
{
    [Description("Charge constatée d'avance")]
    tcpChargeConstateAvance,

    [Description("Charge à payer")]
    tcpChargeAPayer,

    [Description("Aucun")]
    tcpAucun,

    [Description("Produits constatés d'avance")]
    tcpProduitConstateAvance,

    [Description("Produit à payer")]
    tcpProduitRecevoir
}
