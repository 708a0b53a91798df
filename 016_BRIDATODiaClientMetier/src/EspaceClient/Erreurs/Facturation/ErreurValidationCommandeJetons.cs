namespace BRIDATO.DiaClient.Metier.EspaceClient.Erreurs.Facturation
{
    /// <summary>
    /// Toutes les erreurs possibles sur la validation de la commande de jetons lors de la facturation 
    /// pour le paramétrage de l'espace client
    /// </summary>
    public sealed class ErreurValidationCommandeJetons : BRIDATOErreurApi
    {
        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="code">Code de l'erreur interne</param>
        /// <param name="message">Message explicite de l'erreur</param>
        public ErreurValidationCommandeJetons(long code, string message) : base(code, message)
        {
        }

        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="message">Message explicite de l'erreur</param>
        public ErreurValidationCommandeJetons(string message) : base(message)
        {
        }

        /// <summary>
        /// Erreur lors de la géneration de la nouvelle licence
        /// </summary>
        public static ErreurValidationCommandeJetons GenerationNouvelleLicence =>
            new ErreurValidationCommandeJetons(
                BRIDATOErreurApiCodes.Facturation.ValidationCommandeJetons.GENERATION_NOUVELLE_LICENCE,
                "Erreur lors de la géneration de la nouvelle licence");

        /// <summary>
        /// Aucune commande de jetons n'a pu être identifiée
        /// </summary>
        public static ErreurValidationCommandeJetons CommandeJetonsInexistante =>
            new ErreurValidationCommandeJetons(
                BRIDATOErreurApiCodes.Facturation.ValidationCommandeJetons.COMMANDE_JETONS_INEXISTANTE,
                "Aucune commande de jetons n'a pu être identifiée");
        
        /// <summary>
        /// Code de validation incorrect
        /// </summary>
        public static ErreurValidationCommandeJetons CodeValidationIncorrect =>
            new ErreurValidationCommandeJetons("Code de validation est incorrect");
        
        /// <summary>
        /// Code de validation expiré
        /// </summary>
        public static ErreurValidationCommandeJetons CodeValidationExpire =>
            new ErreurValidationCommandeJetons("Code de validation a expiré");
        
        /// <summary>
        /// Identifiant client non trouvé
        /// </summary>
        public static ErreurValidationCommandeJetons IdentifiantClientNonTrouve => new ErreurValidationCommandeJetons(
            "Identifiant client non trouvé, veuillez effectuer la récupération de vos licences");
    }
}
