namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

/// <summary>
/// Container for the balance agée options. The enums are referenced through this class name, for
/// example BRIDATOEnumEditionBalanceAgee.BalanceAgeeChoixEdition.
/// </summary>
public static class BRIDATOEnumEditionBalanceAgee
{
    /// <summary>
    /// Choix d'edition de la balance agee.
    /// </summary>
    public enum BalanceAgeeChoixEdition
    {
        Compte,
        Regroupement
    }

    /// <summary>
    /// Type d'edition de la balance agee.
    /// </summary>
    public enum BalanceAgeeTypeEdition
    {
        Detaillee,
        Centralisee
    }

    /// <summary>
    /// Type de ventilation de la balance agee.
    /// </summary>
    public enum BalanceAgeeTypeVentilation
    {
        Progressive,
        NonProgressive
    }
}
