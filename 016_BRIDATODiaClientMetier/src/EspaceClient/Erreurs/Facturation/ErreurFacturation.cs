namespace BRIDATO.DiaClient.Metier.EspaceClient.Erreurs.Facturation
{
    /// <summary>
    /// Toutes les erreurs possibles sur la facturation pour le paramétrage de l'espace client
    /// </summary>
    public class ErreurFacturation : BRIDATOErreurApi
    {
        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="code">Code de l'erreur interne</param>
        /// <param name="message">Message explicite de l'erreur</param>
        public ErreurFacturation(long code, string message) : base(code, message)
        {
        }

        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="message">Message explicite de l'erreur</param>
        public ErreurFacturation(string message) : base(message)
        {
        }

        /// <summary>
        /// Le client doit être en contrat
        /// </summary>
        /// <param name="codeClient">Code du client</param>
        /// <param name="motDePasse">Mot de passe du client</param>
        public static ErreurFacturation ClientPasEnContrat(string codeClient, string motDePasse) =>
            new ErreurFacturation(BRIDATOErreurApiCodes.Facturation.CLIENT_PAS_EN_CONTRAT,
                "Le client " + codeClient + " n'est pas en contrat sur l'espace client");

        /// <summary>
        /// Le client doit avoir l'option iIxviNex
        /// </summary>
        /// <param name="codeClient">Code du client</param>
        /// <param name="motDePasse">Mot de passe du client</param>
        public static ErreurFacturation ClientSansOptionIIxviNex(string codeClient, string motDePasse) =>
            new ErreurFacturation(BRIDATOErreurApiCodes.Facturation.CLIENT_SANS_OPTION_ISUITE_EXPERT,
                "Le client " + codeClient + " n'a pas l'option iIxviNex");

        /// <summary>
        /// Lors de l'envoi du mail
        /// </summary>
        public static ErreurFacturation EnvoiMail =>
            new ErreurFacturation(BRIDATOErreurApiCodes.Facturation.ENVOI_MAIL,
                "Erreur lors de l'envoi de l'email contenant l'identifiant de transaction");

        /// <summary>
        /// Paramètres KO
        /// </summary>
        public static ErreurFacturation ParametresIncorrectsOuVides =>
            new ErreurFacturation(BRIDATOErreurApiCodes.Facturation.PARAMETRES_INCORRECTS_OU_VIDES,
                "Les paramètres transmis sont incorrects ou vides");

        /// <summary>
        /// Identifiant client non trouvé
        /// </summary>
        public static ErreurFacturation ClientInexistantEnBdd => new ErreurFacturation(
            "Identifiant client non trouvé, veuillez effectuer la récupération de vos licences");
        
        /// <summary>
        /// La licence iSuite n'a pas pu être identifiée
        /// </summary>
        public static ErreurFacturation LicenceISuiteNonIdentifiee => new ErreurFacturation(
            "La licence iSuite n'a pas pu être identifiée, veuillez effectuer la récupération de vos licences");
    }
}
