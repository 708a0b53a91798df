using System;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Exceptions
{
    /// <summary>
    /// Représente les exceptions lancées par l'API PDP BRIDATO.
    /// </summary>
    public sealed class PicErreurApiException : Exception
    {
        /// <summary>
        /// Récupère ou assigne l'erreur renvoyée par l'API.
        /// </summary>
        public PicErreur PicErreur { get; set; }

        /// <summary>
        /// Leaves PicErreur null; callers reading PicErreur must handle its absence.
        /// </summary>
        public PicErreurApiException()
        {
        }

        /// <summary>
        /// A null picErreur is skipped, so PicErreur stays null rather than being set to null
        /// explicitly.
        /// </summary>
        public PicErreurApiException(string message, PicErreur picErreur) : base(message)
        {
            if (picErreur != null) PicErreur = picErreur;
        }

        /// <summary>
        /// Keeps the underlying cause in InnerException alongside the API error; a null picErreur
        /// leaves PicErreur unset.
        /// </summary>
        public PicErreurApiException(string message, Exception innerException, PicErreur picErreur) : base(message, innerException)
        {
            if (picErreur != null) PicErreur = picErreur;
        }
    }
}
