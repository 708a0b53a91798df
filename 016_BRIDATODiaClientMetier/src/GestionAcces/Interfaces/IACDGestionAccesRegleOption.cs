namespace BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;

/// <summary>
/// Contrat minimal des options qui portent leurs propres regles de dependance.
/// </summary>
public interface IACDGestionAccesRegleOption
{
    /// <summary>
    /// Each option implements its own dependency checks, its own messages and whether it can be
    /// edited.
    /// </summary>
    void VerifierDependances();
    void GenererMessages();
    void CalculerSiModifiable();
}
