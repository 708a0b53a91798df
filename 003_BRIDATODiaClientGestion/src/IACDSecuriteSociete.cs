#region Using Directives


#endregion

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Interface listant les méthodes pour la sécurité de la société
    /// </summary>
    internal interface IACDSecuriteSociete
    {
        /// <summary>
        /// Méthode permettant de savoir si la société est autorisée.
        /// </summary>
        /// <param name="socCode">Code de la société.</param>
        /// <returns>True si autorisé, sinon false.</returns>
        bool societeautorisée(string socCode);

        /// <summary>
        /// Méthode permettant d'ajouter une société.
        /// </summary>
        /// <param name="socCode">Code de la société.</param>
        void ajoutesociete(string socCode);
    }
}
