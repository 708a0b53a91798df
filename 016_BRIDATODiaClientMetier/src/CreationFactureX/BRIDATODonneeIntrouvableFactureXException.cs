namespace BRIDATO.DiaClient.Metier.CreationFactureX;

using System;

/// <summary>
/// Exception levée lorsque la construction de la donnée Factur-X ne peut pas être complétée à cause d'une information manquante.
/// </summary>
/// <remarks>
/// <para>Crée une nouvelle instance de <see cref="BRIDATODonneeIntrouvableFactureXException"/>.</para>
/// </remarks>
/// <param name="facture">Facture en construction. Doit être non null.</param>
/// <param name="donnee">Nom de la donnée manquante.</param>
/// <param name="message">Message de l'exception. Doit être non null.</param>
internal sealed class BRIDATODonneeIntrouvableFactureXException(BRIDATO.DiaClient.Gestion.BRIDATOEnrFacture facture, string donnee, string message) : Exception(message)
{
    /// <summary>
    /// Facture en construction.
    /// </summary>
    public BRIDATO.DiaClient.Gestion.BRIDATOEnrFacture Facture { get; } = facture;

    /// <summary>
    /// Nom de la donnée manquante.
    /// </summary>
    public string Donnee { get; } = donnee;
}
