/*
 * Holds one fixed record of a save problem: a context value, an optional message and an optional
 * exception. The constructor sets all three once, and none of them changes afterwards.
 */
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using System;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Modeles
{
    public sealed class DetailSauvegardeAcces
    {
        /// <summary>
        /// The exception is kept private and readable only through ObtenirException, which returns
        /// null when the constructor received no exception.
        /// </summary>
        private readonly Exception _exception;

        public BRIDATOEnumGestionAccesErreurSauvegarde Contexte { get; }
        public string Message { get; }

        public DetailSauvegardeAcces(
            BRIDATOEnumGestionAccesErreurSauvegarde contexte,
            string message = null,
            Exception exception = null)
        {
            Contexte = contexte;
            Message = message;
            _exception = exception;
        }

        /// <summary>
        /// Retourne l'exception technique complète.
        /// </summary>
        public Exception ObtenirException()
        {
            return _exception;
        }
    }
}
