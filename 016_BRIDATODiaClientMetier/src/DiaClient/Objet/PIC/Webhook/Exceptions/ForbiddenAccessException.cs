/*
 * Denied-access exception deriving from UnauthorizedAccessException, so handlers for either type
 * catch it.
 */
using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.Webhook.Exceptions
{
    public class ForbiddenAccessException : UnauthorizedAccessException
    {
        public ForbiddenAccessException(string message) : base(message) { }
    }
}
