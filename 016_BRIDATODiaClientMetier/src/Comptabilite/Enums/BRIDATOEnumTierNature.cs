/*
 * Fournisseur is 0 and Client is 1, each with a matching Description label.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums
{
    public enum BRIDATOEnumTierNature
    {
        [Description("Fournisseur")] Fournisseur = 0,
        [Description("Client")] Client = 1
    }
}
