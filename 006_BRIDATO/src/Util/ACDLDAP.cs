using BRIDATO.Secu.Windev;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Text;

namespace BRIDATO.Util
{
    /// <summary>
    /// <para>Classe gérant la connexion à un annuaire Active Directory.
    /// Peut être utilisée sur un poste du réseau même si l'utilisateur n'est pas administrateur ou non relié au domaine.
    /// La classe ne crée d'attribut sur l'AD que
    /// si l'utilisateur est administrateur du domaine AD grâce à la méthode <see cref="VerifBRIDATOLdap()"/>, puis <see cref="InstallBRIDATOLdap()"/>.</para>
    /// 
    /// <para>Elle rassemble un panel de fonction permettant :
    /// - de construire un arbre d'une structure de répertoire.</para>
    /// <para>- de construire une liste d'utilisateurs avec un filtre de récupération d'attribut.</para>
    /// <para>- de faire des actions générales sur l'annuaire.</para>
    /// 
    /// <para>Le filtre permettant de récupérer les informations LDAP est construit avec la classe <see cref="BRIDATOLdapFiltre"/>.</para>
    /// 
    /// <para>Un compte utilisateur administrateur de domaine AD peut être défini grâce à <see cref="SetLoginAdmin(string, string)"/>
    /// (ce compte n'est pas forcément administrateur localement sur le poste de travail).
    /// Ce compte (login/password) est alors utilisé pour la récupération d'éléments sur LDAP.</para>
    /// 
    /// Les propriétés custom récupérées sur les utilisateurs LDAP sont détaillées dans <see cref="BRIDATOLdapUser"/>.
    /// </summary>
    public class BRIDATOLdap
    {
        #region LDAP

        /// <summary>
        /// Attribute names created in the schema by InstallBRIDATOLdap; each is also used as
        /// lDAPDisplayName, so renaming one breaks reads of values already stored.
        /// </summary>
        public const string AZMYSQL = "azmysql";
        public const string AZSERV = "azserv";
        public const string AZBASE = "azbase";
        public const string AZUSER = "azuser";
        public const string AZPASS = "azpass";

        public const string DEF_PROP_TO_SEARCH = "ADsPath";
        /// <summary>Serveur LDAP (hôte:port) lu dans la variable d'environnement BRIDATO_LDAP_SERVEUR ;
        /// absente : liaison sans serveur, au contrôleur du domaine de la session.</summary>
        private static string SERVEUR_LDAP => Environment.GetEnvironmentVariable("BRIDATO_LDAP_SERVEUR");
        public static string URL_LDAP => string.IsNullOrEmpty(SERVEUR_LDAP) ? "LDAP://" : "LDAP://" + SERVEUR_LDAP + "/";

        private const string REGISTRE_MACHINEGUID = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Cryptography";
        private const string REGISTRE_LOGON = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Northwind Soft\\Cryptography";

       /// <summary>
       /// The order matters: index i + 1 becomes the last arc of each attribute's attributeID at
       /// install time (azmysql .1, azserv .2, azbase .3, azuser .4, azpass .5). Reordering changes
       /// the IDs given on later installs.
       /// </summary>
       private readonly string[] _BRIDATOAttribs = { AZMYSQL, AZSERV, AZBASE, AZUSER, AZPASS };

        /// <summary>Identifiants administrateur du domaine définis par <see cref="SetLoginAdmin(string, string)"/>,
        /// null si aucun n'est défini.</summary>
        private Login _loginAdmin;

        /// <summary>Indique si l'ordinateur est relié à un domaine</summary>
        public bool IsLDAPAvailable { get; private set; }

        /// <summary>Indique si la connexion LDAP a abouti et si l'utilisateur actuel a été trouvé dans l'annuaire.</summary>
        public bool IsConnected { get; private set; }

        /// <summary>Indique si l'utilisateur actuel est administrateur</summary>
        public bool IsAdmin { get { return _loginAdmin != null; } }

        /// <summary>Login en cours (par défaut utilisateur actuel)</summary>
        public string CurrentUserName { get; set; } = Environment.UserName;

        /// <summary>Path LDAP en cours (par défaut utilisateur actuel)</summary>
        public string CurrentUserDN { get; set; } = string.Empty;

        /// <summary>Nom de la machine en cours</summary>
        public string CurrentMachineName { get; set; } = Environment.MachineName;

        /// <summary>Nom DNS du domaine</summary>
        public string Domain { get; private set; } = string.Empty;

        /// <summary>DN du domaine</summary>
        public string DomainDN { get; private set; } = string.Empty;

        /// <summary>Path LDAP en cours</summary>
        public string CurrentLdapPath { get; set; } = string.Empty;

        /// <summary>Chemin du schéma LDAP</summary>
        public string SchemaDN { get; private set; } = string.Empty;

        /// <summary>Indique si le SSO est actif</summary>
        public bool IsSSOActive { get; set; } = true;

        #endregion

        #region Public

        /// <summary>Initialise la classe en vérifiant que l'ordinateur soit connecté à un domaine
        /// en récupérant les informations de base.</summary>
        public BRIDATOLdap()
        {
            // ouvre le registre pour voir si le SSO est configuré sur 'NON'
            string check = (string)Microsoft.Win32.Registry.GetValue(REGISTRE_LOGON, "Logon", string.Empty);
            // An absent value gives the empty default, and an absent key gives null; both skip
            // decryption and leave SSO active.
            if (!string.IsNullOrEmpty(check))
            {
                // The stored value is decrypted with this machine's MachineGuid as the key.
                string machineGuid = (string)Microsoft.Win32.Registry.GetValue(REGISTRE_MACHINEGUID, "MachineGuid", string.Empty);
                check = BRIDATOCrypto.DecryptToString(check, machineGuid, BRIDATOCrypto.TypeCryptage.AES512);
                if (check.Equals("SSO=NON"))
                {
                    IsSSOActive = false;
                    // Returning early leaves IsLDAPAvailable and IsConnected false and every DN
                    // property empty.
                    return;
                }
            }

            // When the variable is unset, Domain becomes null rather than keeping its empty
            // default.
            Domain = Environment.GetEnvironmentVariable("USERDNSDOMAIN");
            if(!string.IsNullOrWhiteSpace(Domain))
            {
                IsLDAPAvailable = true;
            }

            // A connection is only attempted when a DNS domain was found.
            if( IsLDAPAvailable && ConnectBRIDATOLdap())
            {
                IsConnected = true;
            }
        }

        #endregion

        #region LDAP

        /// <summary>Vérifie que les attributs LDAP sont installés dans le schéma et rattachés à la classe utilisateur</summary>
        public bool VerifBRIDATOLdap()
        {
            // IsAdmin only means credentials were accepted by SetLoginAdmin; IsDomainAdmin is not
            // consulted.
            if (!IsAdmin)
            {
                throw new BRIDATOException("Une connexion administrateur est nécessaire pour vérifier l'installation LDAP");
            }

            try
            {
                using (DirectoryEntry directoryObject = new DirectoryEntry(URL_LDAP + SchemaDN, _loginAdmin.UserName, _loginAdmin.Password))
                {
                    DirectorySearcher searcher;
                    // All five attributes must exist in the schema; the first missing one returns
                    // false.
                    for (int i = 0; i < _BRIDATOAttribs.Length; i++)
                    {
                        searcher = new DirectorySearcher(directoryObject);
                        searcher.Filter = OpeAND(BRIDATOLdapFiltre.LIB_OBJECT_CATEGORY + "attributeSchema", BRIDATOLdapFiltre.LIB_OBJECT_CLASS + "attributeSchema", "cn=" + _BRIDATOAttribs[i]);
                        searcher.PropertiesToLoad.Add(DEF_PROP_TO_SEARCH);
                        var result = searcher.FindOne();

                        if (result == null)
                        {
                            return false;
                        }
                    }

                    // check participating
                    searcher = new DirectorySearcher(directoryObject);
                    searcher.Filter = OpeAND(BRIDATOLdapFiltre.LIB_OBJECT_CATEGORY + "classSchema", BRIDATOLdapFiltre.LIB_OBJECT_CLASS + "classSchema", "cn=user");
                    searcher.PropertiesToLoad.Add("mayContain");
                    var usrResult = searcher.FindOne();
                    if (usrResult == null)
                    {
                        return false;
                    }

                    for (int i = 0; i < _BRIDATOAttribs.Length; i++)
                    {
                        // Each attribute must also be listed in the user class's mayContain. A
                        // partial install reports false, so InstallBRIDATOLdap can be rerun.
                        if (!usrResult.Properties["mayContain"].Contains(_BRIDATOAttribs[i]))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la vérification LDAP : " + ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Rerunnable: existing attributes are skipped and mayContain is only extended with missing
        /// names. On a complete install it writes nothing.
        /// </summary>
        public bool InstallBRIDATOLdap()
        {
            if (!IsAdmin)
            {
                throw new BRIDATOException("Une connexion administrateur est nécessaire pour installer les attributs LDAP");
            }

            try
            {
                using (DirectoryEntry directoryObject = new DirectoryEntry(URL_LDAP + SchemaDN, _loginAdmin.UserName, _loginAdmin.Password))
                {
                    DirectorySearcher searcher = null;
                    for (int i = 0; i < _BRIDATOAttribs.Length; i++)
                    {
                        searcher = new DirectorySearcher(directoryObject);
                        searcher.Filter = OpeAND(BRIDATOLdapFiltre.LIB_OBJECT_CATEGORY + "attributeSchema", BRIDATOLdapFiltre.LIB_OBJECT_CLASS + "attributeSchema", "cn=" + _BRIDATOAttribs[i]);
                        searcher.PropertiesToLoad.Add(DEF_PROP_TO_SEARCH);

                        // if attribute not exist
                        var result = searcher.FindOne();
                        if (result == null)
                        {
                            // Valeurs écrites telles que LDAP les porte (chaînes : nombres en décimal, TRUE/FALSE) ;
                            // objectClass posé aussi, Mono ne le tirant pas du nom de classe donné à Children.Add ;
                            // parent propre à l'attribut : sous Mono, libérer l'enfant ferme la connexion de son parent
                            using (DirectoryEntry schema = new DirectoryEntry(URL_LDAP + SchemaDN, _loginAdmin.UserName, _loginAdmin.Password))
                            using (DirectoryEntry attributes = schema.Children.Add("CN=" + _BRIDATOAttribs[i], "attributeSchema"))
                            {
                                attributes.Properties["objectClass"].Value = "attributeSchema";
                                attributes.Properties["instanceType"].Value = "4";
                                // Worked value: azserv (index 1) gets an attributeID ending in
                                // ".2".
                                attributes.Properties["attributeID"].Value = string.Format("1.2.840.113556.1.8000.2554.9888.24753.{0}", i + 1);
                                attributes.Properties["attributeSyntax"].Value = "2.5.5.4";
                                attributes.Properties["isSingleValued"].Value = "TRUE";
                                attributes.Properties["rangeUpper"].Value = "1024";
                                attributes.Properties["showInAdvancedViewOnly"].Value = "FALSE";
                                attributes.Properties["adminDisplayName"].Value = _BRIDATOAttribs[i];
                                attributes.Properties["adminDescription"].Value = _BRIDATOAttribs[i];
                                attributes.Properties["oMSyntax"].Value = "20";
                                attributes.Properties["lDAPDisplayName"].Value = _BRIDATOAttribs[i];
                                attributes.Properties["systemOnly"].Value = "FALSE";

                                attributes.Properties["objectCategory"].Value = "CN=Attribute-Schema," + SchemaDN;

                                // Each attribute is committed before the user class is touched,
                                // because mayContain below names these attributes.
                                attributes.CommitChanges();
                            }
                        }
                    }

                    // check participating
                    searcher = new DirectorySearcher(directoryObject);
                    searcher.Filter = OpeAND(BRIDATOLdapFiltre.LIB_OBJECT_CATEGORY + "classSchema", BRIDATOLdapFiltre.LIB_OBJECT_CLASS + "classSchema", "cn=user");
                    searcher.PropertiesToLoad.Add(DEF_PROP_TO_SEARCH);
                    // If the user class is not found, FindOne returns null and this call throws,
                    // surfacing as the BRIDATOException below.
                    using (DirectoryEntry userObject = searcher.FindOne().GetDirectoryEntry())
                    {
                        bool needCommit = false;
                        for (int i = 0; i < _BRIDATOAttribs.Length; i++)
                        {
                            if (!userObject.Properties["mayContain"].Contains(_BRIDATOAttribs[i]))
                            {
                                userObject.Properties["mayContain"].Add(_BRIDATOAttribs[i]);
                                needCommit = true;
                            }
                        }

                        // The class entry is only written when at least one name was added.
                        if (needCommit)
                        {
                            userObject.CommitChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de l'installation LDAP : " + ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Afterwards IsAdmin is false, and reads bind with the session's own credentials.
        /// </summary>
        public void DisableLoginAdmin()
        {
            _loginAdmin = null;
        }

        /// <summary>Change l'utilisateur actuel (utile dans les cas où l'utilisateur exécutant le programme n'a pas les droits admin
        /// sur l'ordinateur mais sur l'active directory dans lequel se trouve l'ordinateur.)</summary>
        /// <param name="name">Login de l'utilisateur</param>
        /// <param name="pass">Mot de passe de l'utilisateur</param>
        public bool SetLoginAdmin(string name, string pass)
        {
            // Assigned before the lookup because GetProperty binds with _loginAdmin whenever it is
            // set, so the lookup itself exercises these credentials.
            _loginAdmin = new Login
            {
                UserName = name,
                Password = pass
            };

            try
            {
                _loginAdmin.DN = GetDistinguishedName(_loginAdmin.UserName);
            }
            catch
            {
                // Failed credentials are not left in place before the exception is rethrown.
                _loginAdmin = null;
                throw;
            }
            if (string.IsNullOrEmpty(_loginAdmin.DN))
            {
                // An account that is not found is treated like bad credentials: false, and no
                // admin login.
                _loginAdmin = null;
                return false;
            }

            return true;
        }

        /// <summary>Regarde si l'utilisateur du login donné est administrateur du domaine dans AD.</summary>
        /// <param name="samaccountname">Login de l'utilisateur.</param>
        /// <returns>Réponse booléenne.</returns>
        public bool IsDomainAdmin(string samaccountname)
        {
            try
            {
                // Binds with the session credentials, even when an admin login is set.
                using (DirectoryEntry directoryObject = new DirectoryEntry(URL_LDAP + DomainDN))
                {
                    DirectorySearcher searcher = new DirectorySearcher(directoryObject);
                    // Matches the group under either its English or its French name.
                    searcher.Filter = OpeAND(BRIDATOLdapFiltre.LIB_OBJECT_CATEGORY + "group", OpeOR("cn=Domain Admins", "cn=Admins du domaine"));
                    searcher.PropertiesToLoad.Add("distinguishedname");
                    var result = searcher.FindOne();
                    string domainAdmins = result.Properties["distinguishedname"][0].ToString();

                    searcher.PropertiesToLoad.Clear();
                    searcher = new DirectorySearcher(directoryObject, OpeAND(BRIDATOLdapFiltre.LIB_OBJECT_CATEGORY + "user", "samAccountName=" + EscapeFilterValue(samaccountname)));
                    searcher.PropertiesToLoad.Add("memberOf");
                    result = searcher.FindOne();

                    // Compares full DNs against memberOf, which lists direct memberships only;
                    // nested groups are not followed.
                    return result.Properties["memberOf"].Contains(domainAdmins);
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de vérification du status administrateur de domaine : " + ex.Message);
            }
        }

        /// <summary>
        /// Writes azuser, azpass, azserv and azbase; azmysql is never written here. A null database
        /// clears azbase.
        /// </summary>
        public bool AssocieBRIDATOUser(string distinguishedName, string codeCollab, string password, string serveur, string database = null)
        {
            try
            {
                PrivateAssoDissoBRIDATOUser(distinguishedName, codeCollab, password, serveur, database);
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de l'association au LDAP du collaborateur : " + ex.Message);
            }

            return true;
        }
        /// <summary>
        /// Passing nulls clears the four attributes, since assigning null to Value empties a
        /// property.
        /// </summary>
        public bool DissocieBRIDATOUser(string distinguishedName)
        {
            try
            {
                PrivateAssoDissoBRIDATOUser(distinguishedName, null, null, null, null);
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la dissociation au LDAP du collaborateur : " + ex.Message);
            }

            return true;
        }

        private void PrivateAssoDissoBRIDATOUser(string distinguishedName, string codeCollab, string password, string serveur, string database)
        {
            if (!IsAdmin)
            {
                throw new BRIDATOException("Une connexion administrateur est nécessaire pour modifier un utilisateur du LDAP");
            }

            // Binds straight to the given DN with the admin credentials, and all four values go
            // out in one commit.
            using (DirectoryEntry directoryEntry = new DirectoryEntry(URL_LDAP + distinguishedName, _loginAdmin.UserName, _loginAdmin.Password))
            {
                directoryEntry.Properties[AZUSER].Value = codeCollab;
                directoryEntry.Properties[AZPASS].Value = password;
                directoryEntry.Properties[AZSERV].Value = serveur;
                directoryEntry.Properties[AZBASE].Value = database;

                directoryEntry.CommitChanges();
            }
        }

        /// <summary>Recherche le chemin LDAP d'un utilisateur sur l'AD</summary>
        /// <param name="samaccountname">Login de l'utilisateur recherché</param>
        /// <returns>Le DistinguishedName de l'utilisateur recherché</returns>
        public string GetDistinguishedName(string samaccountname)
        {
            // Returns string.Empty when no user matches. The name is escaped so characters such as
            // '*' cannot widen the search.
            return GetFirstProperty(OpeAND(BRIDATOLdapFiltre.LIB_OBJECT_CATEGORY + "user", BRIDATOLdapFiltre.LIB_SAMACCOUNTNAME + EscapeFilterValue(samaccountname)), "distinguishedName");
        }

        public string GetFirstPropertyByDN(string distinguishedName, string property)
        {
            string[] values = GetPropertyByDN(distinguishedName, property);
            // An absent attribute and an empty value list both give string.Empty.
            return (values != null && values.Length > 0 ? values[0] : string.Empty);
        }

        public string[] GetPropertyByDN(string distinguishedName, string property)
        {
            try
            {
                using (DirectoryEntry directoryEntry = (IsAdmin ? new DirectoryEntry(URL_LDAP + distinguishedName, _loginAdmin.UserName, _loginAdmin.Password) : new DirectoryEntry(URL_LDAP + distinguishedName)))
                {
                    // Returns null, not an empty array, when the entry lacks the attribute. Only
                    // string values can be copied into the array; other value types throw and are
                    // wrapped.
                    if (directoryEntry.Properties.Contains(property))
                    {
                        var props = new string[directoryEntry.Properties[property].Count];
                        directoryEntry.Properties[property].CopyTo(props, 0);
                        return props;
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la récupération d'une propriété par DN : " + ex.Message);
            }
        }

        public string GetFirstProperty(string filter, string property)
        {
            string[] values = GetProperty(filter, property);
            return (values != null && values.Length > 0 ? values[0] : string.Empty);
        }

        public string[] GetProperty(string filter, string property)
        {
            try
            {
                // Searches from CurrentLdapPath, which ConnectBRIDATOLdap sets to the domain root.
                // Only the first match is used.
                using (DirectoryEntry directoryEntry = (IsAdmin ? new DirectoryEntry(CurrentLdapPath, _loginAdmin.UserName, _loginAdmin.Password) : new DirectoryEntry(CurrentLdapPath)))
                {
                    SearchResult sr = new DirectorySearcher(directoryEntry, filter)
                    {
                        PropertiesToLoad = { property }
                    }.FindOne();

                    if (sr == null)
                    {
                        return null;
                    }

                    if (sr.Properties.Contains(property))
                    {
                        var props = new string[sr.Properties[property].Count];
                        sr.Properties[property].CopyTo(props, 0);
                        return props;
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la récupération d'une propriété : " + ex.Message);
            }
        }

        public bool SetPropertyByDN(string distinguishedName, string property, params string[] values)
        {
            try
            {
                using (DirectoryEntry directoryEntry = (IsAdmin ? new DirectoryEntry(URL_LDAP + distinguishedName, _loginAdmin.UserName, _loginAdmin.Password) : new DirectoryEntry(URL_LDAP + distinguishedName)))
                {
                    // Clear then AddRange replaces every value; an empty values array removes the
                    // attribute.
                    directoryEntry.Properties[property].Clear();
                    directoryEntry.Properties[property].AddRange(values);
                    directoryEntry.CommitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de l'assignation d'une valeur à une propriété par DN : " + ex.Message);
            }
        }

        public bool SetProperty(string filter, string property, params string[] values)
        {
            try
            {
                using (DirectoryEntry directoryEntry = (IsAdmin ? new DirectoryEntry(CurrentLdapPath, _loginAdmin.UserName, _loginAdmin.Password) : new DirectoryEntry(CurrentLdapPath)))
                {
                    SearchResult sr = new DirectorySearcher(directoryEntry, filter)
                    {
                        PropertiesToLoad = { property }
                    }.FindOne();

                    // No match gives false, while a failed bind or write throws.
                    if (sr == null)
                    {
                        return false;
                    }

                    var user = sr.GetDirectoryEntry();
                    user.Properties[property].Clear();
                    user.Properties[property].AddRange(values);
                    user.CommitChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de l'assignation d'une valeur à une propriété : " + ex.Message);
            }
        }

        /// <summary>
        /// Méthode de récupération d'utilisateur en fonction d'un filtre et d'options LDAP.
        /// </summary>
        /// <param name="filtre">Filtre LDAP avec les attributs de propriété à récupérer</param>
        /// <returns>Tableau de propriétés utilisateur</returns>
        public BRIDATOLdapUser[] GetUsers(BRIDATOLdapFiltre filtre)
        {
            List<BRIDATOLdapUser> users = new List<BRIDATOLdapUser>();

            try
            {
                using (DirectoryEntry directoryEntry = (IsAdmin ? new DirectoryEntry(CurrentLdapPath, _loginAdmin.UserName, _loginAdmin.Password) : new DirectoryEntry(CurrentLdapPath)))
                {
                    DirectorySearcher dSearcher = new DirectorySearcher(directoryEntry, filtre.GenerateFilter());

                    // The sort property is loaded even if the caller did not ask for it, so the
                    // in-memory sort below has a value to compare.
                    if(filtre.SortOpt != null)
                    {
                        dSearcher.PropertiesToLoad.Add(filtre.SortOpt.PropertyName);
                    }

                    dSearcher.PropertiesToLoad.AddRange(filtre.PropertiesToLoad.ToArray());
                    // A non-zero page size makes FindAll page through results instead of stopping
                    // at the server's per-query limit.
                    dSearcher.PageSize = 1000;

                    BRIDATOLdapUser userLdap;
                    foreach (SearchResult sr in dSearcher.FindAll())
                    {
                        userLdap = new BRIDATOLdapUser();

                        foreach (string prop in sr.Properties.PropertyNames)
                        {
                            var values = new string[sr.Properties[prop].Count];
                            sr.Properties[prop].CopyTo(values, 0);
                            // Keys are lowercased so BRIDATOLdapUser lookups, which lowercase too,
                            // match whatever case the server returns.
                            userLdap.Properties.Add(prop.ToLower(), values);
                        }

                        users.Add(userLdap);
                    }

                    if (filtre.SortOpt != null)
                    {
                        // Tri fait ici sur la propriété chargée : le DirectorySearcher de Mono n'accepte pas l'option Sort
                        users.Sort((A, B) => (filtre.SortOpt.Direction == SortDirection.Ascending ? 1 : -1) * string.Compare(A.GetFirstProperty(filtre.SortOpt.PropertyName), B.GetFirstProperty(filtre.SortOpt.PropertyName), StringComparison.CurrentCultureIgnoreCase));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la récupération d'utilisateurs LDAP : " + ex.Message);
            }

            return users.ToArray();
        }

        /// <summary>Construit un tableau de <see cref="BRIDATOLdapTreeItem"/> contenant un arbre des OU construisible
        /// par la classe WdTreeview</summary>
        public BRIDATOLdapTreeItem[] GetOUTree()
        {
            try
            {
                using (DirectoryEntry entry = (IsAdmin ? new DirectoryEntry(URL_LDAP + DomainDN, _loginAdmin.UserName, _loginAdmin.Password) : new DirectoryEntry(URL_LDAP + DomainDN)))
                {
                    List<BRIDATOLdapTreeItem> orgUnits = new List<BRIDATOLdapTreeItem>();
                    // The domain root is always the first item.
                    BRIDATOLdapTreeItem rootOU = new BRIDATOLdapTreeItem(Domain, DomainDN);
                    orgUnits.Add(rootOU);

                    // Depth-first: each OU is followed by all of its descendants before its next
                    // sibling.
                    GetOUPathsRecursive(orgUnits, entry, rootOU);
                    return orgUnits.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la récupération des chemins sur OU : " + ex.Message);
            }
        }

        private void GetOUPathsRecursive(List<BRIDATOLdapTreeItem> orgUnits, DirectoryEntry de, BRIDATOLdapTreeItem parent)
        {
            // Takes ownership of the entry it is given and disposes it, including entries created
            // by GetDirectoryEntry in the loop.
            using (de)
            {
                DirectorySearcher deSearch = new DirectorySearcher(de);
                deSearch.Filter = OpeAND(BRIDATOLdapFiltre.LIB_OBJECT_CATEGORY + "organizationalUnit", BRIDATOLdapFiltre.LIB_OBJECT_CLASS + "organizationalUnit");
                // One level only, so each OU is found once and attached under its direct parent. A
                // subtree search would also list grandchildren under this parent.
                deSearch.SearchScope = SearchScope.OneLevel;
                deSearch.PropertiesToLoad.Add("ou");

                foreach (SearchResult sr in deSearch.FindAll())
                {
                    BRIDATOLdapTreeItem ou = new BRIDATOLdapTreeItem(parent, (string)sr.Properties["ou"][0], sr.Path);
                    orgUnits.Add(ou);

                    // Recursion depth equals the OU nesting depth.
                    GetOUPathsRecursive(orgUnits, sr.GetDirectoryEntry(), ou);
                }
            }
        }

        #endregion

        #region Private

        private bool ConnectBRIDATOLdap()
        {
            try
            {
                // get current connection entry
                using (DirectoryEntry directoryEntry = new DirectoryEntry(string.IsNullOrEmpty(SERVEUR_LDAP) ? "LDAP://RootDSE" : URL_LDAP))
                {
                    // A missing attribute throws here and ends in the catch, which returns false.
                    DomainDN = directoryEntry.Properties["defaultNamingContext"][0].ToString();
                    SchemaDN = directoryEntry.Properties["schemaNamingContext"][0].ToString();
                }
                if (DomainDN == null)
                {
                    return false;
                }

                // Must be set before GetDistinguishedName, which searches from CurrentLdapPath.
                CurrentLdapPath = URL_LDAP + DomainDN;

                CurrentUserDN = GetDistinguishedName(CurrentUserName);
                // When the current user is not found, the DNs stay filled but the instance is not
                // connected.
                if (string.IsNullOrEmpty(CurrentUserDN))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Échappe les caractères spéciaux d'une valeur insérée dans un filtre LDAP.
        /// </summary>
        /// <param name="value">Valeur à échapper</param>
        /// <returns>Valeur échappée</returns>
        private static string EscapeFilterValue(string value)
        {
            // Null and empty values are returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Each character is escaped once, as a hex pair, so the '\\' emitted for '(' is never
            // escaped again: "a(b)" becomes "a\28b\29".
            StringBuilder buffer = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': buffer.Append("\\5c"); break;
                    case '*': buffer.Append("\\2a"); break;
                    case '(': buffer.Append("\\28"); break;
                    case ')': buffer.Append("\\29"); break;
                    case '\0': buffer.Append("\\00"); break;
                    default: buffer.Append(c); break;
                }
            }

            return buffer.ToString();
        }
        #endregion

        #region Class

        private class Login
        {
            public string UserName { get; set; }
            public string Password { get; set; }
            public string DN { get; set; }
        }

        /// <summary>
        /// Prépare la formulation d'une condition LDAP.
        /// </summary>
        /// <param name="args">Arguments de la condition</param>
        /// <returns>Filtre de condition</returns>
        public static string OpeAND(params string[] args)
        {
            // Blank arguments are dropped, e.g. OpeAND("a=1", "", "b=2") gives "(&(a=1)(b=2))". A
            // single argument gets no operator: "(a=1)". None at all gives string.Empty.
            return PrepCondition("&", args);
        }

        /// <summary>
        /// Prépare la formulation d'une condition LDAP.
        /// </summary>
        /// <param name="args">Arguments de la condition</param>
        /// <returns>Filtre de condition</returns>
        public static string OpeOR(params string[] args)
        {
            return PrepCondition("|", args);
        }

        public static string OpeNOT(string arg)
        {
            // A blank argument gives string.Empty, which PrepCondition drops when it is combined.
            if (string.IsNullOrWhiteSpace(arg))
            {
                return string.Empty;
            }

            // "x=1" becomes "(!(x=1))", and "(x=1)" becomes "(!(x=1))" as well.
            if (arg[0] == '(' && arg[arg.Length - 1] == ')')
            {
                return "(!" + arg + ")";
            }
            else
            {
                return "(!(" + arg + "))";
            }
        }

        private static string PrepCondition(string ldapOperator, params string[] args)
        {
            args = args.Where((string T) => {
                return !string.IsNullOrWhiteSpace(T);
            }).ToArray();

            if (args.Length < 1)
            {
                return string.Empty;
            }

            if (args.Length < 2)
            {
                // Only the first and last characters are checked, so "(a=1)(b=2)" passes through
                // unwrapped.
                return (args[0][0] == '(' && args[0][args[0].Length - 1] == ')' ? args[0] : "(" + args[0] + ")");
            }

            StringBuilder bufferRes = new StringBuilder("(");
            bufferRes.Append(ldapOperator);
            foreach (string arg in args)
            {
                if (arg[0] == '(' && arg[arg.Length - 1] == ')')
                {
                    bufferRes.Append(arg);
                }
                else
                {
                    bufferRes.Append("(" + arg + ")");
                }
            }
            bufferRes.Append(")");

            return bufferRes.ToString();
        }


        #endregion

    }

    /// <summary>
    /// Class renvoyant un format de donnée compréhensible par la class <see cref="BRIDATOWdTreeview"/>
    /// </summary>
    public class BRIDATOLdapTreeItem
    {
        public string WdTreePath { get; } = string.Empty;
        public string LdapPath { get; } = string.Empty;

        // racine
        public BRIDATOLdapTreeItem(string domain, string domainDN)
        {
            // Lowercased, so the root's tree path does not depend on the case of USERDNSDOMAIN.
            WdTreePath = domain.ToLower();
            LdapPath = BRIDATOLdap.URL_LDAP + domainDN;
        }

        // branche enfant
        public BRIDATOLdapTreeItem(BRIDATOLdapTreeItem parent, string name, string path)
        {
            // Tab-separated path, e.g. parent "dom.local" and name "Sales" give
            // "dom.local\tSales".
            WdTreePath = string.Join("\t", parent.WdTreePath, name);
            LdapPath = path;
        }
    }

    /// <summary>
    /// Représentation des propriétés courrantes d'un utilisateur LDAP.
    /// </summary>
    public class BRIDATOLdapUser
    {
        // méthodes raccourcies pour récupérer des informations précises

        public string GetDistinguishedName()
        {
            // The key is lowercase, matching how GetUsers stores properties.
            return Properties.ContainsKey("distinguishedname") ? Properties["distinguishedname"][0] : string.Empty;
        }

        public string GetFirstProperty(string attrib)
        {
            return Properties.ContainsKey(attrib.ToLower()) ? Properties[attrib.ToLower()][0] : string.Empty;
        }

        public string[] GetProperty(string attrib)
        {
            // Gives an empty array, never null, when the property is absent.
            return Properties.ContainsKey(attrib.ToLower()) ? Properties[attrib.ToLower()] : new string[0];
        }

        public void Clear()
        {
            Properties.Clear();
        }

        /// <summary>Accès aux propriétés des utilisateurs incluant les propriétés customisées.
        /// Les propriétés sont automatiquement en minuscules.</summary>
        public Dictionary<string, string[]> Properties { get; } = new Dictionary<string, string[]>();
    }
}
