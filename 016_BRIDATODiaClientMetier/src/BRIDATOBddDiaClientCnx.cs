using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.SQL;
using BRIDATO.Util;
using MySqlConnector;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Connexion à la base DiaClient d'un cabinet. Connect ouvre la base avec le compte MySQL d'un
    /// collaborateur (ADMIN = administrateur), ConnectSystem avec le compte système donné au
    /// constructeur. La connexion porte le contexte : collaborateur, dossier (adresse) en cours,
    /// paramètres, sécurité, licence et terminologie.
    /// </summary>
    public class BRIDATOBddDiaClientCnx : BRIDATOBddMySQLCnx, IACDConnexionDia
    {
        /// <summary>
        /// Compte MySQL système (acdsys...) de la base.
        /// </summary>
        public class BRIDATOCompteSystem
        {
            public string user;
            public string password;

            public BRIDATOCompteSystem(string user, string password)
            {
                this.user = user;
                this.password = password;
            }
        }

        private BRIDATOEnumTypeConnexion _mode = BRIDATOEnumTypeConnexion.System;
        private BRIDATOEnrCollab _collabEnCours;
        private BRIDATOEnrWebuser_isuite _webuserEnCours;
        private BRIDATOEnrAdresse _adresseEnCours;
        private BRIDATOSecurite _securite;
        private BRIDATOParametres _parametres;
        private BRIDATOParametresWeb _parametresWeb;
        private BRIDATOLicenceDia _licence;
        private BRIDATOTableTerminologie_defaut _terminologies;
        private BRIDATOMetierEnvironnement _environnements;
        private string _sCodeCollabSecurite = "";
        private bool _bCreationVueSecurite = true;
        private bool _bGestionMaintenance = true;
        private string _sIdentifiantSessionWeb = "";
        private long _idIdentitySessionWeb;
        private string _ip;
        private BRIDATOCompteSystem _compteConnexion;

        public BRIDATOBddDiaClientCnx()
        {
        }

        /// <param name="environnement">environnement de paie (ENV_CODE) du service qui se connecte</param>
        public BRIDATOBddDiaClientCnx(string serveur, string sBase, string userSystem, string passSystem, string environnement = "")
        {
            Serveur = serveur;
            Base = sBase;
            UserSystem = userSystem;
            PassSystem = passSystem;
            Environnement = environnement;
        }

        #region Connexion

        public string Serveur { get; private set; }
        public string Base { get; private set; }
        public string UserSystem { get; private set; }
        public string PassSystem { get; private set; }
        public string Environnement { get; private set; }

        /// <summary>
        /// Demande de changement de mot de passe ou de second facteur posée par la gestion de la
        /// sécurité des mots de passe à la connexion.
        /// </summary>
        public bool ChangementMotDePasse { get; set; }
        public bool SecondFacteur { get; set; }

        /// <summary>
        /// Le second facteur n'est contrôlé que pour une connexion web (client ou utilisateur).
        /// </summary>
        public bool ControlerSecuriteSecondFacteur
        {
            get { return estUnClient || estUnUtilisateur; }
        }

        /// <summary>
        /// Connexion avec le compte d'un collaborateur (code et mot de passe), l'utilisateur ADMIN
        /// se connecte en administrateur. Le collaborateur doit exister et ne pas être sorti.
        /// </summary>
        public override bool Connect(string psUser, string psPass, string psServeur, string psBase, bool log = true)
        {
            if (!base.Connect(psUser, psPass, psServeur, psBase, log))
                return false;

            Serveur = psServeur;
            Base = psBase;
            _compteConnexion = new BRIDATOCompteSystem(psUser, psPass);
            initialiseContexte(psUser.ToUpper() == "ADMIN" ? BRIDATOEnumTypeConnexion.Administrateur : BRIDATOEnumTypeConnexion.Collaborateur);

            BRIDATOEnrCollab collab;
            if (!new BRIDATOTableCollab(this).isCollabValide(psUser, out collab))
            {
                err_DernierMsgErreur = "Le " + getTerminologie("COLLAB").ToLower() + " " + psUser + " n'existe pas ou est sorti.";
                Deconnect();
                return false;
            }
            _collabEnCours = collab;

            if (_mode == BRIDATOEnumTypeConnexion.Collaborateur && _bCreationVueSecurite)
                creeVuesSecurite(collab.sCode);

            chargeLicence();
            return true;
        }

        /// <summary>
        /// Connexion avec le compte système donné au constructeur (traitements et services).
        /// </summary>
        public bool ConnectSystem()
        {
            if (!base.Connect(UserSystem, PassSystem, Serveur, Base, true))
                return false;

            initialiseContexte(BRIDATOEnumTypeConnexion.System);
            chargeLicence();
            return true;
        }

        /// <summary>
        /// Licence refusée : la connexion est fermée et le collaborateur retiré avant l'exception.
        /// </summary>
        private void chargeLicence()
        {
            try
            {
                _licence = new BRIDATOLicenceDia(this);
            }
            catch
            {
                _collabEnCours = null;
                Deconnect();
                throw;
            }
        }

        private void initialiseContexte(BRIDATOEnumTypeConnexion mode)
        {
            _mode = mode;
            _collabEnCours = null;
            _webuserEnCours = null;
            _adresseEnCours = null;
            _sCodeCollabSecurite = "";
            _sIdentifiantSessionWeb = "";
            _idIdentitySessionWeb = 0;
            _securite = new BRIDATOSecurite(this);
            _parametres = new BRIDATOParametres(this);
            _parametresWeb = new BRIDATOParametresWeb(this);
            _terminologies = new BRIDATOTableTerminologie_defaut(this);
            _environnements = null;
        }

        /// <summary>
        /// Vues de sécurité du collaborateur lues par BRIDATOAttributSecuriteDiaClient : les
        /// dossiers des sociétés qui lui sont affectées (toutes sans affectation) et les
        /// collaborateurs. Le collaborateur est lu par la vue depuis le compte MySQL connecté.
        /// </summary>
        private void creeVuesSecurite(string sCodeCollab)
        {
            string sCode = new string(sCodeCollab.ToLower().Where(char.IsLetterOrDigit).ToArray());
            if (sCode.Length == 0 || sCode != sCodeCollab.ToLower())
                return;

            const string sCollabConnecte = "(SELECT COL_CODE FROM COLLAB WHERE COL_CODE = SUBSTRING_INDEX(USER(), '@', 1))";
            using (MySqlCommand cmd = new MySqlCommand("", mySQlCnx))
            {
                cmd.CommandText = "CREATE OR REPLACE VIEW v_adresse_" + sCode + " AS SELECT ADR_ID AS ADR_ID_SECU FROM ADRESSE"
                    + " WHERE NOT EXISTS (SELECT 1 FROM COLLAB_SOC WHERE COL_CODE IN " + sCollabConnecte + ")"
                    + " OR SOC_CODE IN (SELECT SOC_CODE FROM COLLAB_SOC WHERE COL_CODE IN " + sCollabConnecte + ")";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE OR REPLACE VIEW v_collab_" + sCode + " AS SELECT COL_CODE AS COL_CODE_SECU FROM COLLAB";
                cmd.ExecuteNonQuery();
            }
            _sCodeCollabSecurite = sCode;
        }

        /// <summary>
        /// Les vues de sécurité ne sont pas créées aux connexions suivantes (connexion sans
        /// restriction d'accès par les vues).
        /// </summary>
        public void desactiveCreationVueSecurité()
        {
            _bCreationVueSecurite = false;
        }

        /// <summary>
        /// La connexion n'a pas de gestion de maintenance propre : l'indicateur est seulement tenu.
        /// </summary>
        public void desactiveGestionMaintenance()
        {
            _bGestionMaintenance = false;
        }

        /// <summary>
        /// Compte système donné au constructeur ; pour une connexion de collaborateur sans compte
        /// système, le compte MySQL qui a ouvert la base (aucune base ne garde de compte système).
        /// </summary>
        public BRIDATOCompteSystem RecupCompteSystem()
        {
            if (string.IsNullOrEmpty(UserSystem))
            {
                if (_compteConnexion == null)
                    throw new BRIDATOException("Aucun compte système n'est défini pour cette connexion.");
                return _compteConnexion;
            }
            return new BRIDATOCompteSystem(UserSystem, PassSystem);
        }

        /// <summary>
        /// Vérifie un identifiant web (collaborateur, dossier ou utilisateur iSuite) et son mot de
        /// passe ; si bCreerSession, ouvre une session web dont l'identifiant est rendu par
        /// getIdentifiantSessionWeb.
        /// </summary>
        public bool valideCodePass(string sLogin, string sPass, bool bCreerSession)
        {
            BRIDATOEnumTypeConnexion mode;
            BRIDATOEnrCollab collab;
            BRIDATOEnrAdresse dossier;
            BRIDATOEnrWebuser_isuite webuser;
            if (new BRIDATOTableCollab(this).isCollabValide(sLogin, out collab))
            {
                if (BRIDATOCryptographie.BRIDATODecrypte(collab.sMotpasseCrypte, collab.sCode.ToUpper() == "ADMIN") != sPass) return false;
                mode = BRIDATOEnumTypeConnexion.Collaborateur;
            }
            else if (new BRIDATOTableAdresse(this).isDossierValide(sLogin, out dossier))
            {
                if (BRIDATOCryptographie.AZDecrypte55(dossier.sMdpweb) != sPass) return false;
                mode = BRIDATOEnumTypeConnexion.Client;
            }
            else if ((webuser = new BRIDATOTableWebuser_isuite(this).RecupererUtilisateur(sLogin)) != null)
            {
                if (BRIDATOCryptographie.BRIDATODecrypte(webuser.sPasswordCrypte, false) != sPass) return false;
                mode = BRIDATOEnumTypeConnexion.Utilisateur;
            }
            else
                return false;

            if (bCreerSession)
            {
                BRIDATOTableWeb_identity table = new BRIDATOTableWeb_identity(this);
                DateTime maintenant = getDateHeureServer();
                BRIDATOEnrWeb_identity identity = table.SauvegardeEnregistrement(new BRIDATOEnrWeb_identity
                {
                    iMode = (int)mode,
                    sUuid = Guid.NewGuid().ToString(),
                    dDate = maintenant.ToString("ddMMyyyy"),
                    hHeure = BRIDATODate.DateTimeVersDateChaine(maintenant, BRIDATODate.Format.HHMM),
                    sIp = IP
                });
                _idIdentitySessionWeb = identity.idId;
                _sIdentifiantSessionWeb = identity.sUuid;
            }
            return true;
        }

        public override string getIdentifiantSessionWeb()
        {
            return _sIdentifiantSessionWeb;
        }

        /// <summary>
        /// Variable de la session web en cours (null sans session ou variable).
        /// </summary>
        public string getVariableSession(string sNom)
        {
            if (_idIdentitySessionWeb == 0) return null;
            string sValeur;
            return new BRIDATOTableWeb_identity_vars(this).RecupererVariables(_idIdentitySessionWeb).TryGetValue(sNom, out sValeur) ? sValeur : null;
        }

        /// <summary>
        /// Adresse du poste telle que le serveur MySQL la voit.
        /// </summary>
        public string IP
        {
            get
            {
                if (_ip == null)
                {
                    using (MySqlCommand cmd = new MySqlCommand("SELECT SUBSTRING_INDEX(USER(), '@', -1)", mySQlCnx))
                        _ip = Convert.ToString(cmd.ExecuteScalar());
                }
                return _ip;
            }
        }

        #endregion

        #region Espace client

        /// <summary>
        /// Envoie au service des informations clients de l'espace client les versions et la
        /// licence de la base (rubriques et paramètres de BRIDATOMetierInfosClients).
        /// </summary>
        public void majInfoDiaEspaceClient()
        {
            BRIDATOInformationClient informationClient = new BRIDATOInformationClient(IdentifiantBase, Base, Serveur,
                parametres.getParam("INSTALL", "NUMERO_CLIENT"), parametres.getParam("INSTALL", "NUMERO_CONTRAT"));
            informationClient.ajouteRubriqueValeur("VERSION_MYSQL", getVariable("version"));
            informationClient.ajouteRubriqueValeur("VERSION_DC", parametres.getParam("VERSION", "VERSION_EXE"));
            informationClient.ajouteRubriqueValeur("VERSION_DC_BDD", parametres.getParam("VERSION", "VERSION_BASE"));
            informationClient.ajouteRubriqueValeur("DC_NOM_LICENCE", parametres.getParam("LICENCE", "NOM_LICENCE"));
            informationClient.ajouteRubriqueValeur("DC_VILLE_LICENCE", parametres.getParam("LICENCE", "VILLE_LICENCE"));
            informationClient.ajouteRubriqueValeur("DC_LICENCE", parametres.getParam("LICENCE", "LICENCE"));
            informationClient.ajouteRubriqueValeur("VERSION_ISUITE", parametresWeb.getParam("VERSIONS", "IIXVINEX"));
            informationClient.applique();
        }

        #endregion

        #region Identifiant de la base

        /// <summary>
        /// Identifiant stable de la base (serveur, port et nom), utilisable comme nom de répertoire.
        /// </summary>
        public string GenererIdentifiantBase()
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes((host + ":" + port + "/" + database).ToLower()));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        public string IdentifiantBase { get { return GenererIdentifiantBase(); } }

        public override string getIdentifiantBase()
        {
            return GenererIdentifiantBase();
        }

        public string getNomServeur()
        {
            return nomserveur;
        }

        public string getNomBase()
        {
            return database;
        }

        /// <summary>
        /// Identifiant CNX de la base pour les services web (paramètre web GENERAL/CNX).
        /// </summary>
        public string CNX { get { return parametresWeb.getParam("GENERAL", "CNX"); } }

        /// <summary>
        /// Adresse de l'iSuite du cabinet (paramètre web URL/IIXVINEX).
        /// </summary>
        public string Url { get { return parametresWeb.getParam("URL", "IIXVINEX"); } }

        #endregion

        #region Contexte (IACDConnexionDia)

        public BRIDATOEnumTypeConnexion Mode { get { return _mode; } }
        public BRIDATOEnrCollab collabEnCours { get { return _collabEnCours; } set { _collabEnCours = value; } }
        public BRIDATOEnrWebuser_isuite webuserEnCours { get { return _webuserEnCours; } set { _webuserEnCours = value; } }
        public BRIDATOEnrAdresse adresseEnCours { get { return _adresseEnCours; } set { _adresseEnCours = value; } }
        public long iAdrIdEnCours { get { return _adresseEnCours == null ? 0 : _adresseEnCours.idId; } }
        public BRIDATOSecurite Securite { get { return _securite; } }
        public BRIDATOParametres parametres { get { return _parametres; } }
        public BRIDATOParametresWeb parametresWeb { get { return _parametresWeb; } }
        public BRIDATOLicenceDia licence { get { return _licence; } }
        public BRIDATOLicenceDia Licence { get { return _licence; } }

        public bool estUnCollaborateur { get { return _mode == BRIDATOEnumTypeConnexion.Collaborateur || _mode == BRIDATOEnumTypeConnexion.Administrateur; } }
        public bool estUnClient { get { return _mode == BRIDATOEnumTypeConnexion.Client; } }
        public bool estUnDossier { get { return estUnClient; } }
        public bool estUnUtilisateur { get { return _mode == BRIDATOEnumTypeConnexion.Utilisateur; } }
        public bool estUnUtilisateurAdministrateur { get { return estUnUtilisateur && _webuserEnCours.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur); } }
        public bool estUnEmploye { get { return estUnUtilisateur && _webuserEnCours.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Employe); } }
        public bool estUnSalarie { get { return estUnUtilisateur && _webuserEnCours.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Salarie); } }
        public string sCodeCollabSecurite { get { return _sCodeCollabSecurite; } }

        /// <summary>
        /// Une base nomade (réplique) a un identifiant de réplique.
        /// </summary>
        public bool estUnNomade { get { return getRepId() > 0; } }

        /// <summary>
        /// Activités de paie visibles de l'utilisateur web (sécurité de sa base iPaie), en liste
        /// SQL pour le critère ACTPAIE des documents.
        /// </summary>
        public string getValeurCritereEmploye { get { return listeActivitesVisibles(); } }
        public string getValeurCritereSalarie { get { return listeActivitesVisibles(); } }

        private string listeActivitesVisibles()
        {
            BRIDATOBddCnx cnxIPaie = getConnexionIPaie(_adresseEnCours);
            if (cnxIPaie == null) return "''";
            BRIDATOChaineSQL chaine = new BRIDATOChaineSQL(this);
            string[] ids = new BRIDATO.iPaie.Gestion.BRIDATOTableActivite(cnxIPaie).recupActivites(new BRIDATO.iPaie.Gestion.BRIDATOFiltreActivite()).Select(T => chaine.Quote(T.idId.ToString())).ToArray();
            return ids.Length == 0 ? "''" : string.Join(",", ids);
        }

        /// <summary>
        /// Change le dossier en cours (sous la sécurité de la connexion) ; -1 ou 0 le retire.
        /// </summary>
        public bool changeDossierCourant(long iadrid)
        {
            if (iadrid <= 0)
            {
                _adresseEnCours = null;
                return true;
            }
            BRIDATOEnrAdresse adresse = new BRIDATOTableAdresse(this).getDossier(iadrid);
            if (adresse == null)
                return false;
            _adresseEnCours = adresse;
            _licence?.CalculOptionWeb();
            return true;
        }

        public string getTerminologie(string code, bool bpluriel = false)
        {
            BRIDATOTerminologie terminologie = _terminologies.getTerminologie(code);
            return bpluriel ? terminologie.pluriel : terminologie.singulier;
        }

        public string RecupererTerminologie(string code, bool bpluriel = false)
        {
            return getTerminologie(code, bpluriel);
        }

        public void DefinirCacheTerminologie(BRIDATOTerminologie[] terminologies)
        {
            _terminologies.setCache(terminologies);
        }

        #endregion

        #region Licence

        public bool isOptionDisponible(BRIDATOEnumOption option)
        {
            return _licence != null && _licence.isOptionDisponible(option);
        }

        public bool isOptionDisponible(BRIDATOEnumOptionWeb option)
        {
            return _licence != null && _licence.isOptionDisponible(option);
        }

        /// <summary>
        /// Nombre d'unités acquises avec une option : la licence de la base n'en porte aucun.
        /// </summary>
        public int RecupererOptionNbUnit(BRIDATOEnumOption option)
        {
            return 0;
        }

        #endregion

        #region Bases liées

        /// <summary>
        /// Environnements (serveurs de production) du cabinet.
        /// </summary>
        public BRIDATOMetierEnvironnement Environnements
        {
            get { return _environnements ?? (_environnements = new BRIDATOMetierEnvironnement(this)); }
        }

        public BRIDATOEnrEnvironnement RecupererEnvironnementPaie(string sCodeEnvironnement)
        {
            return Environnements.RecupererEnvironnement(sCodeEnvironnement, false);
        }

        /// <summary>
        /// Environnement de production paie de la société du dossier.
        /// </summary>
        public BRIDATOEnrEnvironnement RecupererEnvironnementPaie(BRIDATOEnrAdresse adresse)
        {
            if (adresse?.oSociete == null) return null;
            return Environnements.RecupererEnvironnement(adresse.oSociete.sEnvProdpaie, false);
        }

        /// <summary>
        /// Connexion système à une base voisine sur un serveur (celui de la base DiaClient si vide).
        /// </summary>
        private T connexionBase<T>(T cnx, string sServeur, string sNomBase) where T : BRIDATOBddMySQLCnx
        {
            BRIDATOCompteSystem compte = RecupCompteSystem();
            string serveur = string.IsNullOrEmpty(sServeur) ? Serveur : sServeur;
            using (BRIDATOOutilsMySql outil = new BRIDATOOutilsMySql(compte.user, compte.password, serveur))
            {
                if (!outil.IsBaseExiste(sNomBase))
                    return null;
            }
            cnx.Connect(compte.user, compte.password, serveur, sNomBase, false);
            return cnx;
        }

        /// <summary>
        /// Base comptable (d_CODE) du dossier sur le serveur de données de l'environnement de
        /// production comptable de sa société ; null si le dossier n'a pas de code comptable ou
        /// pas de base.
        /// </summary>
        public BRIDATOBddMySQLCnx getConnexionComptabilite(BRIDATOEnrAdresse adresse)
        {
            if (adresse == null || string.IsNullOrEmpty(adresse.sDosscpta)) return null;
            BRIDATOEnrEnvironnement env = adresse.oSociete == null ? null : Environnements.RecupererEnvironnement(adresse.oSociete.sEnvProdcpta, false);
            return connexionBase(new BRIDATOBddMySQLCnx(), env?.sSrvdata, "d_" + adresse.sDosscpta.ToLower());
        }

        public BRIDATOBddMySQLCnx getConnexionICompta(BRIDATOEnrAdresse adresse)
        {
            return getConnexionComptabilite(adresse);
        }

        /// <summary>
        /// Base commune comptable (c_compta) de l'environnement de production comptable du
        /// dossier en cours.
        /// </summary>
        public BRIDATOBddMySQLCnx getConnexionIComptaCommun()
        {
            BRIDATOEnrEnvironnement env = _adresseEnCours?.oSociete == null ? null : Environnements.RecupererEnvironnement(_adresseEnCours.oSociete.sEnvProdcpta, false);
            return connexionBase(new BRIDATOBddMySQLCnx(), env?.sSrvcommun, "c_compta");
        }

        /// <summary>
        /// Base iPaie (ipaie_CODEPAIE) du dossier, sur la période de paie iPaie de sa liaison de
        /// paie ; null si le dossier n'a pas de code paie ou pas de base.
        /// </summary>
        public BRIDATO.iPaie.Gestion.BRIDATOBddiPaieCnx getConnexionIPaie(BRIDATOEnrAdresse adresse)
        {
            if (adresse == null || string.IsNullOrEmpty(adresse.sDosspaie)) return null;
            BRIDATOEnrPp_tbord liaison = new BRIDATOTablePp_tbord(this).getPp_tbord(new[] { new BRIDATOEnrPp_tbord { idAdr = adresse.idId } }).FirstOrDefault();
            string sPeriode = liaison?.sAaaammIpaie ?? "";
            return connexionBase(new BRIDATO.iPaie.Gestion.BRIDATOBddiPaieCnx(sPeriode, _webuserEnCours == null ? 0 : _webuserEnCours.idId), null, "ipaie_" + adresse.sDosspaie.ToLower());
        }

        /// <summary>
        /// Base BRIDATO Paie (paie_CODE) du dossier sur le serveur de données paie de son
        /// environnement ; null si elle n'existe pas.
        /// </summary>
        public BRIDATOBddMySQLCnx GetConnexionPaie(BRIDATOEnrAdresse adresse)
        {
            if (adresse == null) return null;
            return connexionBase(new BRIDATOBddMySQLCnx(), RecupererEnvironnementPaie(adresse)?.sSrvdataAcdpaie, "paie_" + adresse.sCode.ToLower());
        }

        public BRIDATOBddMySQLCnx GetConnexionPaieAdresseEnCours()
        {
            return GetConnexionPaie(_adresseEnCours);
        }

        #endregion
    }
}
