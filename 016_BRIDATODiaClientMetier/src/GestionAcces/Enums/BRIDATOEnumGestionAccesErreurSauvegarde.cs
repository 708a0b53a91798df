namespace BRIDATO.DiaClient.Metier.GestionAcces.Enums;

/// <summary>
/// Types d'erreur rencontrees lors de la sauvegarde des acces.
/// </summary>
public enum BRIDATOEnumGestionAccesErreurSauvegarde
{
    /// <summary>
    /// Aucune is 0, so an unset error means no error.
    /// </summary>
    Aucune,
    Inconnue,
    CommandeEchouee,
    SecuriteFonctionnelle
}
