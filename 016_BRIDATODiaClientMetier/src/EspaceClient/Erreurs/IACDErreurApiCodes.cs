namespace BRIDATO.DiaClient.Metier.EspaceClient.Erreurs
{
    /// <summary>
    /// Marque les classes qui portent des codes d'erreur de l'API (constantes long), relues par BRIDATOErreurApiCodes.Verifier.
    /// </summary>
    public interface IACDErreurApiCodes
    {
    }
}
