/*
 * Alert levels; Description holds the display label, so Avertissement shows as "Attention".
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    public enum BRIDATOEnumIndicateurAlerte
    {
        [Description("Valide")]
        Valide,

        [Description("Attention")]
        Avertissement,

        [Description("Critique")]
        Critique,
    }
}
