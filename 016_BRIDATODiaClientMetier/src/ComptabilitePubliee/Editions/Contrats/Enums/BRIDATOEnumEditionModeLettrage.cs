namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

/// <summary>
/// Mode de lettrage d'une ligne d'ecriture pour le Grand Livre : lettré, non lettré ou partiel.
/// </summary>
public enum BRIDATOEnumEditionModeLettrage
{
    /// <summary>
    /// LettreEtNonLettre is 0, so the default includes every line.
    /// </summary>
    LettreEtNonLettre,
    LettreSeulement,
    NonLettreSeulement,
    NonLettreOuPartiel
}
