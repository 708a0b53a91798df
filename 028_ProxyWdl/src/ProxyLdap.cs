using BRIDATO.Util;
using System;

namespace ProxyWdl
{
    /// <summary>
    /// Cette classe permet de communiquer avec le LDAP de l'annuaire d'entreprise connecter en BRIDATO
    /// </summary>
    public class ProxyLdap : ProxyBase
    {
        /// <summary>
        /// Every property and method below forwards to this one instance, so the proxy holds a
        /// single directory session for its whole lifetime.
        /// </summary>
        private readonly BRIDATOLdap _ldap = new BRIDATOLdap();

        /// <summary>
        /// Permet de récupérer le nom de l'utilisateur sous lequel se connecter le serveur
        /// </summary>
        public string CurrentUserName
        {
            // The LDAP properties pass through without try/catch, so an exception from the wrapped
            // object reaches the caller and errDernierMessageErreur is left as it was.
            get { return _ldap.CurrentUserName; }
        }

        /// <summary>
        /// Permet de récupérer le DistinguishedName du serveur
        /// </summary>
        public string CurrentUserDN
        {
            get { return _ldap.CurrentUserDN; }
        }

        /// <summary>
        /// Permet de récupérer le nom de la machine de l'utilisateur sous lequel se connecter le serveur
        /// </summary>
        public string CurrentMachineName
        {
            get { return _ldap.CurrentMachineName; }
        }

        /// <summary>
        /// Permet de savoir si le LDAP est disponible ou pas
        /// </summary>
        public bool IsLDAPAvailable
        {
            get { return _ldap.IsLDAPAvailable; }
        }

        /// <summary>
        /// Permet de savoir si le serveur est connecter au LDAP
        /// </summary>
        public bool IsConnected
        {
            get { return _ldap.IsConnected; }
        }

        /// <summary>
        /// Permet de récupérer le nom du domaine actuellement connecter
        /// </summary>
        public string Domain
        {
            get { return _ldap.Domain; }
        }

        /// <summary>
        /// Permet de récupérer le DistinguishedName du domaine actuellement connecter
        /// </summary>
        public string DomainDN
        {
            get { return _ldap.DomainDN; }
        }

        /// <summary>
        /// Permet de récupérer le DistinguishedName du schema AD du domaine actuellement connecter
        /// </summary>
        public string SchemaDN
        {
            get { return _ldap.SchemaDN; }
        }

        /// <summary>
        /// Permet de savoir si l'utilisateur du serveur possède les droits d'adminitrateur du domaine
        /// </summary>
        public bool IsAdmin
        {
            get { return _ldap.IsAdmin; }
        }

        /// <summary>
        /// Permet de savoir si le LDAP possède bien le SSO d'activé
        /// </summary>
        public bool IsSSOActive
        {
            get { return _ldap.IsSSOActive; }
        }

        /// <summary>
        /// Permet de récupérer ou d'attribuer le LdapPath actuel du serveur
        /// </summary>
        public string CurrentLdapPath
        {
            get { return _ldap.CurrentLdapPath; }
            // Setting the path changes the target of every later search and update made through
            // this proxy.
            set { _ldap.CurrentLdapPath = value; }
        }

        /// <summary>
        /// Permet de vérifier si BRIDATO Réseau est installé sur le serveur LDAP
        /// </summary>
        /// <returns>Vrai si BRIDATO Réseau est installé</returns>
        public bool VerifBRIDATOLdap()
        {
            // The error text is cleared before each call, so after the call it describes only that
            // call; an empty string means no exception was caught.
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.VerifBRIDATOLdap();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // A caught exception is reported as false, so a caller cannot tell "not installed"
                // from "check failed" without reading errDernierMessageErreur.
                return false;
            }
        }

        /// <summary>
        /// Permet d'installer BRIDATO Réseau sur le LDAP
        /// </summary>
        public bool InstallBRIDATOLdap()
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.InstallBRIDATOLdap();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // False means either the install reported failure or it threw; only the second
                // case leaves a message.
                return false;
            }
        }

        /// <summary>
        /// Permet de désactiver le Login du compte Administrateur d'BRIDATO
        /// </summary>
        public void DisableLoginAdmin()
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                // This method returns nothing, so errDernierMessageErreur is the only sign that it
                // failed.
                _ldap.DisableLoginAdmin();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
            }
        }

        /// <summary>
        /// Permet d'attribuer des informations de connexion à l'utilsateur Administrateur d'BRIDATO
        /// </summary>
        /// <param name="name">Nom de l'utilisateur</param>
        /// <param name="pass">Mot de passe</param>
        public bool SetLoginAdmin(string name, string pass)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                // The password goes to the wrapped object as received; this layer neither checks
                // nor changes it.
                return _ldap.SetLoginAdmin(name, pass);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Permet de savoir si l'utilisateur a la possibilité de modifier les paramètres LDAP du domaine
        /// </summary>
        /// <param name="samaccountname">Nom de l'utilisateur</param>
        /// <returns>Vrai si l'utilisateur peu modifier les paramètres</returns>
        public bool IsDomainAdmin(string samaccountname)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.IsDomainAdmin(samaccountname);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // A lookup error yields false, the same value as "not a domain admin", so rights
                // are refused when the check cannot run.
                return false;
            }
        }

        /// <summary>
        /// Permet d'associer un utilisateur BRIDATO à un autre compte AD
        /// </summary>
        /// <param name="distinguishedName">DistinguishedName de l'autre compte AD</param>
        /// <param name="codeCollab">Code collaborateur à associer</param>
        /// <param name="password">Mot de passe du collaborateur</param>
        /// <param name="serveur">Serveur qui héberge la base de données du collaborateur</param>
        /// <param name="database">Nom de la base de données du collaborateur</param>
        public bool AssocieBRIDATOUser(string distinguishedName, string codeCollab, string password, string serveur, string database)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                // The five values are passed unchanged; the link and its database location are
                // kept by the wrapped object.
                return _ldap.AssocieBRIDATOUser(distinguishedName, codeCollab, password, serveur, database);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Permet de dissocier l'utilisateur BRIDATO d'un autre compte AD
        /// </summary>
        /// <param name="distinguishedName">DistinguishedName du compte AD</param>
        public bool DissocieBRIDATOUser(string distinguishedName)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.DissocieBRIDATOUser(distinguishedName);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Permet de récupérer le distinguishedName d'un compte à partir de son SAMAccountName
        /// </summary>
        /// <param name="samaccountname">SAMAccountName du compte dont on veut récupérer le distinguishedName</param>
        /// <returns>Retourne le DistinguishedName du compte trouver à partir du SAMAccountName, sinon rien</returns>
        public string GetDistinguishedName(string samaccountname)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetDistinguishedName(samaccountname);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // On error this returns an empty string rather than null, so an account that is
                // not found and a failed search can look alike to the caller.
                return string.Empty;
            }
        }

        /// <summary>
        /// Permet de récupérer une propriété du LDAP choisie à partir du distinguishedName de l'objet
        /// </summary>
        /// <param name="distinguishedName">DistinguishedName du compte</param>
        /// <param name="property">Nom de la propriété du compte voulue</param>
        public string GetFirstPropertyByDN(string distinguishedName, string property)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetFirstPropertyByDN(distinguishedName, property);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // The single-value getters return an empty string on error, while the array
                // getters further down return null; callers must test each one differently.
                return string.Empty;
            }
        }

        /// <summary>
        /// Permet de récupérer toutes les valeurs possible d'une propriété du LDAP, à partir du distinguishedName de l'objet 
        /// </summary>
        /// <param name="distinguishedName">DistinguishedName du compte</param>
        /// <param name="property">Nom de la propriété du compte voulue</param>
        public string[] GetPropertyByDN(string distinguishedName, string property)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetPropertyByDN(distinguishedName, property);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // Null here means the call threw; an empty array would come from the wrapped call
                // itself.
                return null;
            }
        }

        /// <summary>
        /// Pemet de récupérer une propriété LDAP d'un compte utilisateur ou groupe en utilisant un filtre
        /// </summary>
        /// <param name="filter">Filtre utilisé pour récupérer la propriété</param>
        /// <param name="property">Nom de la propriété du compte voulue</param>
        public string GetFirstProperty(string filter, string property)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetFirstProperty(filter, property);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Pemet de récupérer toutes les valeurs possible d'une propriété d'un compte utilisateur ou groupe en fonction d'un filtre
        /// </summary>
        /// <param name="filter">Filtre utilisé pour récupérer la propriété</param>
        /// <param name="property">Nom de la propriété du compte voulue</param>
        public string[] GetProperty(string filter, string property)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetProperty(filter, property);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Pemet de modifier une propriété LDAP choisie à partir du distinguishedName de l'objet
        /// </summary>
        /// <param name="distinguishedName">DistinguishedName du compte</param>
        /// <param name="property">Nom de la propriété du compte voulue</param>
        /// <param name="value">Valeur de la propriété à modifier</param>
        public bool SetPropertyByDN(string distinguishedName, string property, string value)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                // The single value is wrapped in a one-element array, so the attribute is always
                // written with exactly one value.
                return _ldap.SetPropertyByDN(distinguishedName, property, new[] { value });
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Pemet de modifier une propriété d'un compte utilisateur ou groupe en fonction d'un filtre
        /// </summary>
        /// <param name="filter">Filtre utilisé pour modifier la propriété</param>
        /// <param name="property">Nom de la propriété du compte voulue</param>
        /// <param name="value">Valeur de la propriété à modifier</param>
        public bool SetProperty(string filter, string property, string value)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                // Same one-element wrapping as SetPropertyByDN; which and how many entries the
                // filter touches is decided by the wrapped call.
                return _ldap.SetProperty(filter, property, new[] { value });
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Permet de récupérer tous les utilisateurs du LDAP en fonction d'un filtre
        /// </summary>
        /// <param name="filtre">Filtre</param>
        public BRIDATOLdapUser[] GetUsers(BRIDATOLdapFiltre filtre)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetUsers(filtre);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // Null signals an error; callers should check errDernierMessageErreur before
                // treating it as "no users".
                return null;
            }
        }

        /// <summary>
        /// Permet de récupérer l'arborescence des unités d'organisation du domaine
        /// </summary>
        public BRIDATOLdapTreeItem[] GetOUTree()
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetOUTree();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // Null on error, same rule as GetUsers.
                return null;
            }
        }
    }
}
