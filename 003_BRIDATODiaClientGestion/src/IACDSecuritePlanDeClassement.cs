namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Interface mettant la liste de méthodes nécessaires pour la classe sécurité du plan de classement.
    /// </summary>
    internal interface IACDSecuritePlanDeClassement
    {
        /// <summary>
        /// Méthode permettant d'obtenir le plan de classement est visible par son parent.
        /// </summary>
        /// <param name="arbogedId">Id du plan de classement.</param>
        /// <param name="arbogedIdParent">Id du parent du plan de classement.</param>
        /// <returns>True s'il est visible, sinon false.</returns>
        bool parentDeVisible(long arbogedId,long arbogedIdParent);

        /// <summary>
        /// Méthode permettant de savoir si le plan de classement est visible.
        /// </summary>
        /// <param name="arbogedId">Id du plan de classement.</param>
        /// <returns>True s'il est visible, sinon false.</returns>
        bool planDeClassementVisible(long arbogedId);

        /// <summary>
        /// Méthode permettant de savoir si le plan de classement est en lecture seule.
        /// </summary>
        /// <param name="arbogedId">Id du plan de classement.</param>
        /// <returns>True s'il est en lecture seule, sinon false.</returns>
        bool planDeClassementLectureSeul(long arbogedId);

        /// <summary>
        /// Méthode permettant de savoir si le plan de classement est sécurisé.
        /// </summary>
        /// <param name="arbogedId">Id du plan de classement.</param>
        /// <returns>True s'il est sécurisé, sinon false.</returns>
        bool planDeClassementSecurise(long arbogedId);

        /// <summary>
        /// Méthode permettant d'ajouter un plan de classement.
        /// </summary>
        /// <param name="arbogedId">Id du plan de classement.</param>
        void ajoutePDCVisible(long arbogedId);
    }
}
