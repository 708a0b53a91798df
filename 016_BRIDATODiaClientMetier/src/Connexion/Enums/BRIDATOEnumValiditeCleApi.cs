/*
 * API key lifetimes with French labels; Infinie is 0, so an unset value means no expiry.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Connexion.Enums;

public enum BRIDATOEnumValiditeCleApi
{

    [Description("Infinie")]
    Infinie,

    [Description("1 mois")]
    UnMois,

    [Description("6 mois")]
    SixMois,

    [Description("1 an")]
    UnAn
}
