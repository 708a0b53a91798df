#region Using Directives

using BRIDATO.DiaClient.Gestion.Parametres;

#endregion

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Interface listant les méthodes dont va dépendre la classe pour le fonctionnement.
    /// </summary>
    internal interface IACDConnexionDia
    {
        /// <summary>
        /// Méthode permettant d'obtenir la sécurité.
        /// </summary>
        BRIDATOSecurite Securite { get; }

        /// <summary>
        /// Méthode permettant d'obtenir le collaborateur actuel.
        /// </summary>
        BRIDATOEnrCollab collabEnCours { get; }

        /// <summary>
        /// Méthode permettant d'obtenir le mode de la connexion.
        /// </summary>
        BRIDATOEnumTypeConnexion Mode { get; }

        /// <summary>
        /// Méthode permettant d'obtenir le webuser actuel.
        /// </summary>
        BRIDATOEnrWebuser_isuite webuserEnCours { get; }

        /// <summary>
        /// Méthode permettant d'obtenir l'adresse actuelle.
        /// </summary>
        BRIDATOEnrAdresse adresseEnCours { get; }

        /// <summary>
        /// Méthode permettant d'obtenir les paramètres web.
        /// </summary>
        BRIDATOParametresWeb parametresWeb { get; }

        /// <summary>
        /// Méthode permettant d'obtenir les paramètres.
        /// </summary>
        BRIDATOParametres parametres { get; }

        /// <summary>
        /// Méthode permettant d'obtenir la licence.
        /// </summary>
        BRIDATOLicenceDia licence { get; }

        /// <summary>
        /// Méthode permettant d'obtenir l'id adressse en cours.
        /// </summary>
        long iAdrIdEnCours { get; }

        /// <summary>
        /// Méthode permettant d'obtenir une valeur de collaborateur.
        /// </summary>
        bool estUnCollaborateur { get; }

        /// <summary>
        /// Méthode permettant d'obtenir une valeur client.
        /// </summary>
        bool estUnClient { get; }

        /// <summary>
        /// Méthode permettant d'obtenir une valeur de webuser.
        /// </summary>
        bool estUnUtilisateur { get; }

        /// <summary>
        /// Méthode permettant d'obtenir le code collaborateur sécurité.
        /// </summary>
        string sCodeCollabSecurite { get; }

        /// <summary>
        /// Méthode permettant d'obtenir une valeur du statut du nomade.
        /// </summary>
        bool estUnNomade { get; }

        /// <summary>
        /// Méthode permettant d'obtenir la version de la base.
        /// </summary>
        /// <param name="pbrefresh">Paramètre dans la méthode permettant de rafraichir l'appel de la méthode.</param>
        /// <returns>La version de la base.</returns>
        int getVersionBase(bool pbrefresh = false);

        /// <summary>
        /// Méthode permettant d'obtenir la terminologie.
        /// </summary>
        /// <param name="code">Code de la terminologie.</param>
        /// <param name="bpluriel">True si les lignes sont au pluriel, sinon false.</param>
        /// <returns>La terminologie.</returns>
        string getTerminologie(string code, bool bpluriel = false);

        /// <summary>
        /// Méthode permettant de savoir si le dossier est courant.
        /// </summary>
        /// <param name="iadrid">Id de l'adresse à vérifier.</param>
        /// <returns>True si le dossier est courant, sinon false.</returns>
        bool changeDossierCourant(long iadrid);

        /// <summary>
        /// Méthode permettant d'obtenir la valeur du critère de l'employé.
        /// </summary>
        string getValeurCritereEmploye { get; }

        /// <summary>
        /// Méthode permettant d'obtenir la valeur du critère d'un salarié.
        /// </summary>
        string getValeurCritereSalarie { get; }
    }
}
