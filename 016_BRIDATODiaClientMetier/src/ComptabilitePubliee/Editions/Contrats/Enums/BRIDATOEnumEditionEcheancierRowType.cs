namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

/// <summary>
/// Types de lignes pour la rupture du tableau de l'echeancier
/// </summary>
internal enum BRIDATOEnumEditionEcheancierRowType
{
    /// <summary>
    /// The same spacing is used here: headers 1 and 2, detail 10, totals from 20 to 40. Gap is 0,
    /// the default.
    /// </summary>
    Gap = 0,
    RegroupHeader = 1,
    CompteHeader = 2,
    Detail = 10,
    TotalRupture1 = 20,
    TotalRupture2 = 21,
    TotalCompte = 22,
    TotalRegroupement = 30,
    TotalGeneral = 40
}
