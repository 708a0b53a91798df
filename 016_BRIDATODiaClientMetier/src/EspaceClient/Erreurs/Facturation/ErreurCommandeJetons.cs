namespace BRIDATO.DiaClient.Metier.EspaceClient.Erreurs.Facturation
{
    /// <summary>
    /// Toutes les erreurs possibles sur la commande de jetons pour le paramétrage de l'espace client
    /// </summary>
    public sealed class ErreurCommandeJetons : BRIDATOErreurApi
    {
        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="code">Code de l'erreur interne</param>
        /// <param name="message">Message explicite de l'erreur</param>
        public ErreurCommandeJetons(long code, string message) : base(code, message)
        {
        }

        /// <summary>
        /// Erreur lors de l'ajout de la demande
        /// </summary>
        public static ErreurCommandeJetons AjoutDemande => new ErreurCommandeJetons(
            BRIDATOErreurApiCodes.Facturation.CommandeJetons.AJOUT_DEMANDE,
            "Erreur lors de l'ajout de la demande");
    }
}
