namespace BRIDATO.DiaClient.Metier.EspaceClient.Erreurs.Outils
{
    /// <summary>
    /// Toutes les erreurs possibles sur une URL valide pour le paramétrage de l'espace client
    /// </summary>
    public sealed class ErreurUrlValide : BRIDATOErreurApi
    {
        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="code">Code de l'erreur interne</param>
        /// <param name="message">Message explicite de l'erreur</param>
        public ErreurUrlValide(long code, string message) : base(code, message)
        {
        }

        /// <summary>
        /// L'URL ne doit pas être vide
        /// </summary>
        public static ErreurUrlValide Requise =>
            new ErreurUrlValide(BRIDATOErreurApiCodes.Outils.UrlValide.REQUISE, "L'URL est requise.");

        /// <summary>
        /// L'URL doit être formatée correctement
        /// </summary>
        public static ErreurUrlValide Invalide => new ErreurUrlValide(BRIDATOErreurApiCodes.Outils.UrlValide.INVALIDE,
            "L'URL saisie est invalide. Veuillez vérifier qu'elle est correctement formatée " +
            "(par exemple : https://exemple.com).");

        /// <summary>
        /// L'URL doit être sécurisée
        /// </summary>
        public static ErreurUrlValide NonSecurisee => new ErreurUrlValide(BRIDATOErreurApiCodes.Outils.UrlValide.NON_SECURISEE,
            "L'URL doit être sécurisée (HTTPS).");

        /// <summary>
        /// L'URL ne doit pas contenir un numéro de port
        /// </summary>
        public static ErreurUrlValide ContientPort => new ErreurUrlValide(BRIDATOErreurApiCodes.Outils.UrlValide.CONTIENT_PORT,
            "L'URL ne doit pas contenir de numéro de port.");

        /// <summary>
        /// L'URL doit être accessible via une requête HTTP
        /// </summary>
        public static ErreurUrlValide Inaccessible =>
            new ErreurUrlValide(BRIDATOErreurApiCodes.Outils.UrlValide.INACCESSIBLE,
                "La requête HTTP effectuée vers cette URL a échouée.");
    }
}
