using System;
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Webhook.Exceptions;

/// <summary>
/// Exception levée lorsque l'utilisateur tente d'accéder à une ressource
///  pour laquelle il n'a pas les permissions nécessaires.
/// </summary>
public class ForbiddenAccessException : UnauthorizedAccessException
{
    /// <summary>
    /// Derives from UnauthorizedAccessException, so existing handlers of that type also catch it.
    /// </summary>
    public ForbiddenAccessException(string message) : base(message)
    {
    }
}
