namespace BRIDATO.DiaClient.Metier.GestionAcces.Enums;

/// <summary>
/// Statuts possibles du job de sauvegarde des acces.
/// </summary>
public enum BRIDATOEnumGestionAccesStatutSauvegarde
{
    /// <summary>
    /// Succes is 0, so an uninitialized status reads as success.
    /// </summary>
    Succes,
    SuccesPartiel,
    Echec
}
