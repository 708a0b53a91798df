/*
 * Six journal natures, implicitly numbered 0 to 5, each carrying a French display label in
 * DescriptionAttribute that reflection can read.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;

public enum BRIDATOEnumJournalNature
{
    [Description("A nouveau")]
    ANouveau,

    [Description("Achat")]
    Achat,

    [Description("Vente")]
    Vente,

    [Description("Trésorerie")]
    Tresorerie,

    [Description("Opération diverses")]
    OperationDiverse,

    [Description("Situation/Inventaire")]
    SituationInventaire
}
