namespace BRIDATO.DiaClient.Metier.EspaceClient.Erreurs.General
{
    /// <summary>
    /// Toutes les erreurs générales pour le paramétrage de l'espace client
    /// </summary>
    public sealed class ErreurGeneral : BRIDATOErreurApi
    {
        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="code">Code de l'erreur interne</param>
        /// <param name="message">Message explicite de l'erreur</param>
        public ErreurGeneral(long code, string message) : base(code, message)
        {
        }

        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="message">Message explicite de l'erreur</param>
        public ErreurGeneral(string message) : base(message)
        {
        }

        /// <summary>
        /// Une exception a été lancée, le message est composé du message de l'erreur et du message de l'exception
        /// </summary>
        /// <param name="ex">Exception lancée</param>
        /// <returns>Instance de la classe ErreurGeneral</returns>
        public static ErreurGeneral Exception(System.Exception ex) => new ErreurGeneral(BRIDATOErreurApiCodes.General.EXCEPTION,
            "Une erreur est survenue lors du traitement : " + ex.Message);
        
        /// <summary>
        /// Une exception a été lancée, le message est composé d'un message de préfixe et du message de l'exception
        /// </summary>
        /// <param name="ex">Exception lancée</param>
        /// <param name="messagePrefixe">Message ajouté en préfixe au message de l'exception</param>
        /// <returns>Instance de la classe ErreurGeneral</returns>
        public static ErreurGeneral Exception(System.Exception ex, string messagePrefixe) => new ErreurGeneral(BRIDATOErreurApiCodes.General.EXCEPTION,
            messagePrefixe + " : " + ex.Message);

        /// <summary>
        /// Le service pour le paramétrage de l'espace client est temporairement inactif
        /// </summary>
        public static ErreurGeneral ServiceInactif =>
            new ErreurGeneral("Le service est temporairement inactif");
        
        /// <summary>
        /// La connexion à la base de données est temporairement indisponible
        /// </summary>
        public static ErreurGeneral ConnexionBddImpossible =>
            new ErreurGeneral("La connexion à la base de données est temporairement indisponible");
    }
}
