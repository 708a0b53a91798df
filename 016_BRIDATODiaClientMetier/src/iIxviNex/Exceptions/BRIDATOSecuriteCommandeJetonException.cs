/*
 * Derives from Exception without adding members; its three constructors pass nothing, a message,
 * or a message and inner exception straight to the base constructor.
 */
using System;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Exceptions
{
    public class BRIDATOSecuriteCommandeJetonException : Exception
    {
        public BRIDATOSecuriteCommandeJetonException() : base()
        {
        }

        public BRIDATOSecuriteCommandeJetonException(string message) : base(message)
        {
        }

        public BRIDATOSecuriteCommandeJetonException(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
