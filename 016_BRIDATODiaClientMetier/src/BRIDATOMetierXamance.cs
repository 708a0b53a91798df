/*
 * Links the current client address to an account on a remote web API: it gets OAuth tokens by
 * password grant, creates or updates that account with FTP push settings, opens the client space
 * through a token URL, counts the account's agents and deletes the account. The constructor picks
 * the API version and environment and writes them into static endpoint and credential fields that
 * every instance shares. Almost every HTTP call goes through RecupereResultatRequeteWeb and then
 * GetResponse, and LogguerWebExecption turns failures into BRIDATOException, or into
 * BRIDATOXamanceUserExistant on a conflict. Local state lives in external-link rows keyed by the
 * current address id, one row per rubric of BRIDATOEnumLiaisonExtXamance. Any call that uses
 * BridatoToken needs ConnectAdmin to have succeeded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using System.Net;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using BRIDATO.Log;
namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierXamance : BRIDATOMetierDia
    {

        /// <summary>
        /// Rubrics of the external-link rows for one address. Enum.GetName stores the member name,
        /// such as "UserId", in sRubriqueExt, and lookups filter on that name. Renaming a member
        /// therefore stops existing rows from matching, while the numeric values play no part.
        /// </summary>
        public enum BRIDATOEnumLiaisonExtXamance
        {
            UserId = 1,
            NbAgent = 2,
            Version = 3

        }

        /// <summary>
        /// Cache behind LiaisonExterneUserId. It stays null until a lookup finds a UserId row for
        /// the current address.
        /// </summary>
        internal BRIDATOEnrLiaison_externe _LiaisonExterneUserId;
        /// <summary>
        /// These static endpoint and credential fields are overwritten by every constructor call,
        /// so creating one instance changes them for all instances in the process. A version value
        /// that matches no switch case leaves them as they were, which is "" before any assignment.
        /// </summary>
        internal static string CODE_CLIENT = "";
        internal static string SECRET_CODE = "";
        internal static string URL_API_XSSO = "";
        internal static string URL_BASE_BRIDATO_ESPACE_CLIENT = "";
        internal static string URL_API_VX = "";
        /// <summary>
        /// Chosen in the constructor, sent to the version link row by
        /// MAJLiaisonExterneSiCompteExiste, and used to pick the endpoints.
        /// </summary>
        internal string VersionAPI;
        /// <summary>
        /// Admin token from ConnectAdmin. Its access_token is dereferenced by every request case
        /// that sends an Authorization header, so it must be set before those calls.
        /// </summary>
        internal WSToken BridatoToken;
        /// <summary>
        /// Token obtained for the account itself by ConnectClient or AccesTuile. AccesTuile builds
        /// the client-space URL from it, and GetNbAgentWS sends it as a bearer.
        /// </summary>
        internal WSToken ClientToken;
        /// <summary>
        /// Filled only when an error body has neither message nor title; it then holds code "0" and
        /// the raw body.
        /// </summary>
        internal WSErreur Erreur = new WSErreur();
        /// <summary>
        /// Read from the ICOLLECTE/BETA web parameter. It chooses the pre-production endpoints and
        /// the beta stylesheet.
        /// </summary>
        internal bool Beta = false;
        /// <summary>
        /// Classe métier du module Xamance - iCollecte
        /// </summary>
        /// <param name="cnx">Connexion à la base</param>
        public BRIDATOMetierXamance(BRIDATOBddDiaClientCnx cnx)
            : base(cnx)
        {
            // The version comes from the ICOLLECTE/VERSION parameter only while the address has no
            // account link. Once an account is linked, the version stored with it wins, and "V1"
            // is used when none is stored. Worked example: parameter "V2" with no UserId row gives
            // V2. The same parameter with a UserId row and a Version row holding "V1" gives V1. An
            // empty parameter always gives V1.
            VersionAPI = "V1";

            string sType = cnxDia.parametresWeb.getParam("ICOLLECTE", "VERSION");
            Beta = cnxDia.parametresWeb.getParamBool("ICOLLECTE", "BETA");
            if (sType != "")
            {
                BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnx);
                BRIDATOEnrLiaison_externe liaison = recupereLiaisonExterne(BRIDATOEnumLiaisonExtXamance.UserId);
                if (liaison == null)
                {
                    VersionAPI = sType;
                }
                else
                {
                    table = new BRIDATOTableLiaison_externe(cnx);
                    liaison = recupereLiaisonExterne(BRIDATOEnumLiaisonExtXamance.Version);
                    if (liaison == null)
                    {
                        VersionAPI = "V1";
                    }
                    else
                    {
                        VersionAPI = liaison.sValeurExt;
                    }

                }
            }
            else
            {
                VersionAPI = "V1";
            }

            // Only "V1" and "V2" are handled. Within each, Beta chooses between the production and
            // pre-production endpoints.
            switch (VersionAPI)
            {
                case "V1":
                    if (!Beta)
                    {
                        // Code_client API V1 PROD
                        CODE_CLIENT = "<V1_PROD_CLIENT_ID>";
                        SECRET_CODE = "<V1_PROD_CLIENT_SECRET>";
                        URL_API_XSSO = "https://api.retrievr.io/sso";
                        URL_BASE_BRIDATO_ESPACE_CLIENT = "https://app.retrievr.io/#/token/";
                        URL_API_VX = "https://api.retrievr.io/v2";
                    }
                    else
                    {
                        // Code_client API V1 BETA
                        CODE_CLIENT = "<V1_BETA_CLIENT_ID>";
                        SECRET_CODE = "<V1_BETA_CLIENT_SECRET>";
                        URL_API_XSSO = "https://preprod-api.retrievr.io/sso";
                        URL_API_VX = "https://preprod-api.retrievr.io/v2";
                        URL_BASE_BRIDATO_ESPACE_CLIENT = "https://preprod-app.retrievr.io/#/token/";
                    }
                    
                    break;
                case "V2":

                    if (!Beta)
                    {
                        // Code_client API V2 PROD
                        CODE_CLIENT = "<V2_PROD_CLIENT_ID>";
                        SECRET_CODE = "<V2_PROD_CLIENT_SECRET>";
                        URL_API_XSSO = "https://api.retrievr.io/sso";
                        URL_API_VX = "https://api.retrievr.io/v2/";
                        URL_BASE_BRIDATO_ESPACE_CLIENT = "https://app.retrievr.io/#/token/";

                    }
                    else
                    {
                        // Code_client API V2 BETA
                        CODE_CLIENT = "<V2_BETA_CLIENT_ID>";
                        SECRET_CODE = "<V2_BETA_CLIENT_SECRET>";
                        URL_API_XSSO = "https://preprod-api.retrievr.io/sso";

                        URL_API_VX = "https://api.v2.preprod.retrievr.io/v2";
                        URL_BASE_BRIDATO_ESPACE_CLIENT = "https://app.v2.preprod.retrievr.io#/token/";
                    
                    }
                    break;
            }

            

        }
       
        /// <summary>
        /// Loads the address's UserId link row on first access and caches it. A missing row leaves
        /// the cache null, so each later access runs the database lookup again until a row exists.
        /// </summary>
        internal BRIDATOEnrLiaison_externe LiaisonExterneUserId
        {
            get
            {
                if (_LiaisonExterneUserId == null)
                {
                    _LiaisonExterneUserId = recupereLiaisonExterne(BRIDATOEnumLiaisonExtXamance.UserId);
                    return _LiaisonExterneUserId;
                }
                else return _LiaisonExterneUserId;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Specialisée lors d'une WebExceptione
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        internal void LogguerWebExecption(WebException e, string Mess)
        {
            // Always ends by throwing. With an HTTP response, the body is read as a WSErreur.
            // Without a response, as on DNS or connection failures, it falls through to the
            // generic "cannot reach server" exception.
            if (e.Response != null)
            {
                var response = (HttpWebResponse)e.Response;
                var status = response.StatusCode;
               
                using (var stream = response.GetResponseStream())
                {
                    using (var stRead = new System.IO.StreamReader(stream))
                    {
                        string sJson = stRead.ReadToEnd();
                        BRIDATOMetierXamance.WSErreur w = JsonConvert.DeserializeObject<BRIDATOMetierXamance.WSErreur>(sJson);

                        // A body with neither message nor title is not treated as a structured
                        // error. It falls through to the raw-body branch below.
                        if (w != null && (w.message != null || w.title!=null))
                        {
                            var message = w.message != null ? w.message : w.title;

                            // A 409 with a readable error body becomes BRIDATOXamanceUserExistant.
                            // CreeUser catches that exception to reuse the existing account
                            // instead of failing.
                            if (status == System.Net.HttpStatusCode.Conflict) throw new BRIDATOXamanceUserExistant();

                            // The log line carries the service's own error code, while the thrown
                            // message carries the HTTP status name.
                            BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, Mess+ "\n N°Erreur: " + w.code + " \n Description : " + message);
                            throw new BRIDATOException(Mess + "\n N°Erreur: " + status + " \n Description : " + message);
                        }

                        Erreur.code = "0";
                        Erreur.message = sJson;
                        BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, Mess + ": " + sJson+" "+e.Message);
                        throw new BRIDATOException(Mess + ": " + sJson);
                    }
                }
            }
            BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, Mess + ": " + e.Message);
            throw new BRIDATOException(Mess + ":Impossible de joindre le serveur");
        }

        /// <summary>
        /// Succeeds only when the admin token request returns a non-empty body. HTTP or network
        /// failures surface as BRIDATOException instead of false.
        /// </summary>
        public bool TestConnect()
        {
            return ConnectAdmin();
            
        }


        /// <summary>
        /// Vérifie si un compte xamance existe pour une adresse cabinet
        /// </summary>
        /// <returns></returns>
        public bool CompteExiste(string sId_Compte)
            {
                // getUser swallows every exception, so a network failure and an unknown id both
                // give false here.
                UserInfo ousr = getUser(sId_Compte);

                if (ousr == null) return false;
                return true;
            }

        /// <summary>
        /// Se connecte en tant qu'administrateur BRIDATO
        /// </summary>
        /// <returns></returns>
        internal bool ConnectAdmin()
        {

            // The admin token request sends only the client id and secret from the static fields,
            // so the constructor must have chosen a version first.
            string s = RecupereResultatRequeteWeb(EnumeWebService.ConnectAdmin, null);

            if (s == "")
            {
                BridatoToken = null;
                return false;
            }

            // On a non-empty body the token replaces any previous one, so each call
            // re-authenticates.
            BridatoToken = JsonConvert.DeserializeObject<WSToken>(s);
            return true;


        }

        /// <summary>
        /// Se connecte au nom du compte Xamace
        /// </summary>
        /// <param name="oUser"></param>
        /// <returns></returns>
        internal bool ConnectClient(UserInfo oUser)
        {
            // The username and password are both built from oUser.oauthlogin inside
            // RecupereResultatRequeteWeb.
            string s = RecupereResultatRequeteWeb(EnumeWebService.ConnectUser, oUser);

            if (s == "")
            {
                ClientToken = null;
                return false;
            }


            ClientToken = JsonConvert.DeserializeObject<WSToken>(s);
            return true;
        }

        /// <summary>
        /// Verifie si un compte existe et met a jour la liaison externe
        /// </summary>
        /// <param name="oUser"></param>
        internal bool MAJLiaisonExterneSiCompteExiste(UserInfo oUser)
        {
            // Without an id, the account is looked up by login among all remote accounts. This is
            // the path CreeUser takes after a conflict, since its input then has no id.
            if (string.IsNullOrEmpty(oUser.id)) oUser = LoginExiste(oUser.oauthlogin);
            if (oUser == null) return false;
            BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnx);
            // Upserts two rows for the current address: UserId, holding the remote account id, and
            // Version, holding VersionAPI. An existing row is updated in place; otherwise a new
            // record is built with the same table, type and rubric values that getfiltre matches
            // on.
            BRIDATOEnrLiaison_externe liaison = recupereLiaisonExterne(BRIDATOMetierXamance.BRIDATOEnumLiaisonExtXamance.UserId);

            if (liaison == null) liaison = new BRIDATOEnrLiaison_externe();
            
            liaison.iTable = (int)BRIDATOEnumLiaisonExtTable.Xtippers_dossier;
            liaison.iTypeExt = (int)BRIDATOEnumLiaisonExtType.iCollecte;
            liaison.sRubriqueExt = Enum.GetName(typeof(BRIDATOMetierXamance.BRIDATOEnumLiaisonExtXamance), BRIDATOMetierXamance.BRIDATOEnumLiaisonExtXamance.UserId);
            liaison.sValeur = cnxDia.adresseEnCours.idId.ToString();
            liaison.sValeurExt = oUser.id;
            liaison.timestpModif = DateTime.Now;
            liaison.timestpSynchroExt = DateTime.Now;
            // Later lookups by recupereLiaisonExterne depend on iTable, iTypeExt, sRubriqueExt and
            // sValeur matching the filter fields set above.
            table.SauvegardeEnregistrement(liaison);

            // The version is recorded with the account so that later constructions keep using the
            // API version the account was created under.
            liaison = recupereLiaisonExterne(BRIDATOMetierXamance.BRIDATOEnumLiaisonExtXamance.Version);

            if (liaison == null) liaison = new BRIDATOEnrLiaison_externe();

            liaison.iTable = (int)BRIDATOEnumLiaisonExtTable.Xtippers_dossier;
            liaison.iTypeExt = (int)BRIDATOEnumLiaisonExtType.iCollecte;
            liaison.sRubriqueExt = Enum.GetName(typeof(BRIDATOMetierXamance.BRIDATOEnumLiaisonExtXamance), BRIDATOMetierXamance.BRIDATOEnumLiaisonExtXamance.Version);
            liaison.sValeur = cnxDia.adresseEnCours.idId.ToString();
            liaison.sValeurExt = VersionAPI;
            liaison.timestpModif = DateTime.Now;
            liaison.timestpSynchroExt = DateTime.Now;
            table.SauvegardeEnregistrement(liaison);
            return true;
        }
        /// <summary>
        /// Crée un compte chez xamance en envoi la structure du compte
        /// </summary>
        /// <param name="ouser"></param>
        /// <returns></returns>
        internal UserInfo CreeUser(UserInfo ouser)
        {
            // Needs a prior ConnectAdmin, because the CreateUser request sends BridatoToken.
            if (BridatoToken == null) return null;

            string s = "";
         try
                {
                    // A 409 arrives here as BRIDATOXamanceUserExistant. The account is then linked
                    // by login, and the caller gets back the object it sent, which has no
                    // server-side id.
                    s = RecupereResultatRequeteWeb(EnumeWebService.CreateUser, ouser);
                }
            catch (BRIDATOXamanceUserExistant)
            {
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Compte existant chez xamance lors de la création: ");
                if (!MAJLiaisonExterneSiCompteExiste(ouser))
                {
                    BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Impossible de trouver le login du Compte chez Xamance. ");
                    return null;
                }
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "ID Compte mis à jour dans liaison externe lors de la création. ");
                return ouser;
            }
                // An empty body means a non-2xx status that raised no WebException, and it yields
                // null without writing any link.
                if (s == "") return null;

                UserInfo UserRetour = JsonConvert.DeserializeObject<UserInfo>(s);
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "ID Compte mis à jour dans liaison externe lors de la création. ");
                // The returned account carries its new id, so the link rows are written directly,
                // without the login search.
                MAJLiaisonExterneSiCompteExiste(UserRetour);

            
            return UserRetour;
        }

        /// <summary>
        /// Recupère le résultat d'une requete web
        /// </summary>
        /// <param name="request"></param>
        /// <param name="sMessageErreur"></param>
        /// <returns></returns>
        internal string GetResponse(HttpWebRequest request, string sMessageErreur)
        {
            // HttpWebRequest throws WebException for 4xx and 5xx statuses, so those go through
            // LogguerWebExecption, which always throws. The final return "" is reached only for a
            // status outside 200–299 that raised no exception.
            try
            {
                // The body of a 2xx response is returned as the raw string, including an empty
                // one.
                using (var response = request.GetResponse() as HttpWebResponse)
                if ((int)response.StatusCode >= 200 && (int)response.StatusCode < 300)
                {
                    using (var stRead = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        string sJson = stRead.ReadToEnd();
                        return sJson;
                    }
                }
            }
            catch (WebException e)
            {
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, sMessageErreur + " " + e.Message);
                LogguerWebExecption(e, sMessageErreur);
            }
            catch (Exception e)
            {
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, sMessageErreur + " " + e.Message);
                throw new BRIDATOException(sMessageErreur + e.Message);
            }
            return "";

        }

        /// <summary>
        ///Recuperation des info d'un user
        /// </summary>
        /// <param name="sGuid"></param>
        /// <returns></returns>
        internal UserInfo getUser(string sGuid)
        {

            // Any failure, whether HTTP error, network error or deserialization, becomes null, so
            // callers cannot tell "not found" from "unreachable".
            try
            {
                return getUsers(sGuid).FirstOrDefault();
            }
            catch(Exception)
            {
                return null;
            }
            
        }
        

        internal List<UserInfo> getUsers(string sGuid = "")
        {
            // Re-authenticates as admin on every call, because the GetUser request dereferences
            // BridatoToken. This also refreshes the token for whatever request the caller makes
            // next.
            ConnectAdmin();
            string s  = "";

            
             s = RecupereResultatRequeteWeb(EnumeWebService.GetUser, null, sGuid);   
            

            if (s == "") return new List<UserInfo>();
            // The two endpoints return different shapes. Without an id the body is a JSON array;
            // with an id it is a single object, which is wrapped in a one-item list so callers
            // handle both cases the same way.
            if (sGuid == "") return JsonConvert.DeserializeObject<List<UserInfo>>(s);
            List<UserInfo> oListe = new List<UserInfo>();
            UserInfo oUser = JsonConvert.DeserializeObject<UserInfo>(s);
            oListe.Add(oUser);
            return oListe;
        }
        /// <summary>
        /// Génère le token pour acceder à la tuile
        /// </summary>
        /// <param name="User"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        internal string AccesTuile(string User, string pwd)
        {

            UserInfo ouser = new UserInfo();
            ouser.oauthlogin = User;
            ouser.oauthpassword = pwd;

            string s = RecupereResultatRequeteWeb(EnumeWebService.AccesTuile, ouser);

            if (s == "") return null;

            
            ClientToken = JsonConvert.DeserializeObject<WSToken>(s);
            // Worked example: an access_token "abc" yields URL_BASE_BRIDATO_ESPACE_CLIENT followed
            // by "abc".
            return URL_BASE_BRIDATO_ESPACE_CLIENT+ClientToken.access_token;
            
        }

        /// <summary>
        /// Accès au tuile SSO 
        /// </summary>
        /// <returns></returns>
        public string AccesSSO(string sCnx)
        {
            
            BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Demande d'accés SSO");
            BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "connexion en tant qu'BRIDATO");
            // Every step below that sends BridatoToken relies on this admin login.
            if (!ConnectAdmin()) throw new BRIDATOException("Erreur lors de la connection ADMIN iCollecte");
            BRIDATOEnrLiaison_externe Liaison = recupereLiaisonExterne(BRIDATOEnumLiaisonExtXamance.UserId);
            string sPort = "";
            string sPass = "";

            UserInfo oUsrCompteExpert = null;
            if (Liaison != null)
            {
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Récupération du compte Xamance en fonction de L'id de liaion Externe");
                // getUser swallows errors, so an unreachable service also leads into the branch
                // below, which deletes the link and creates a new account.
                oUsrCompteExpert = getUser(Liaison.sValeurExt);

            }

            if (oUsrCompteExpert == null)
            {
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Compte dans liaison externe, mais n'existe pas chez xamance");
                //création d'un nouveau compte puisque le compte n'existe pas 
                if (Liaison != null)
                {
                    BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Suppression de la lisaison dans liason externe. ID Compte :" + Liaison.sValeurExt);
                    // The stale link is removed and Liaison is set to null, so the code further
                    // down takes the creation path instead of the update path.
                    new BRIDATOTableLiaison_externe(cnx).DeleteEnregistrement(Liaison);
                    Liaison = null;
                }


                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Création d'un nouveau compte");
                oUsrCompteExpert = new UserInfo();
                oUsrCompteExpert.pushftp = new InfoFtp();

            }
            //Récupération de l'uuid de la base
            BRIDATOLog.Log(BRIDATOEnumLogMetier.logErreur, "Récupération de l'identifiant UUID ");
            // The login is built from the base UUID, so a base without one cannot get an account.
            if (string.IsNullOrEmpty(cnxDia.getIdentifiantBase())) throw new BRIDATOException("La base ne contient pas d'identifiant UUID");

            //si il n'y a pas de différence concernant le loguin du compte, on ne met pas a jour
            if (oUsrCompteExpert.oauthlogin == cnxDia.getIdentifiantBase() + cnxDia.getNomBase() + cnxDia.getNomServeur()+cnxDia.iAdrIdEnCours)
            {
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Loguin identique on met a vide pour ne pas se mettre en erreur lors de l'update ");
                oUsrCompteExpert.oauthlogin = null;
                oUsrCompteExpert.oauthpassword = null;
            }
            else
            {
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Loguin différent:Ancien :"+ oUsrCompteExpert.oauthlogin+". Nouveau : " + cnxDia.getIdentifiantBase() + cnxDia.getNomBase() + cnxDia.getNomServeur() + cnxDia.iAdrIdEnCours);
                // A new account or a changed login sends the login as both login and password.
                oUsrCompteExpert.oauthlogin = cnxDia.getIdentifiantBase() + cnxDia.getNomBase() + cnxDia.getNomServeur()+cnxDia.iAdrIdEnCours;
                oUsrCompteExpert.oauthpassword = oUsrCompteExpert.oauthlogin;
            }

            BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Remplissage de la structure du compte");
            if (Beta) oUsrCompteExpert.customcss = "https://downloads.example/public/DL/XAMANCE/BridatoCssBeta.css";
            else oUsrCompteExpert.customcss = "https://downloads.example/public/DL/XAMANCE/BridatoCss.css";

            //ftp
            string sPwd = BRIDATOCryptographie.AZDecrypte55(cnxDia.adresseEnCours.sMdpweb);
            if (oUsrCompteExpert.pushftp == null) oUsrCompteExpert.pushftp = new InfoFtp();
            oUsrCompteExpert.pushftp.login = sCnx + "\\" + cnxDia.adresseEnCours.sCode;
            oUsrCompteExpert.pushftp.password = sPwd;

            sPort = cnxDia.parametresWeb.getParam("FTP", "PORT");

            // Default FTP port 21 when FTP/PORT is empty. A non-numeric value makes int.Parse
            // throw FormatException.
            oUsrCompteExpert.pushftp.port = sPort != "" ? int.Parse(sPort) : 21;

            Uri myUri;
            // new Uri throws when URL/IIXVINEX is empty or not absolute. Only its host is kept as
            // the FTP server.
            myUri = new Uri(cnxDia.parametresWeb.getParam("URL", "IIXVINEX"));
            BRIDATOLog.Log(BRIDATOEnumLogMetier.logErreur, "URL iSuite non renseigne, ou format invalide");
            oUsrCompteExpert.pushftp.server = myUri.Host;

            // The path joins the deposit-type parameter with the integer values of the two licence
            // options, separated by "/".
            oUsrCompteExpert.pushftp.path = cnxDia.parametresWeb.getParam("GENERAL", "TYPE_IDEPOT_ICOLLECTE")+"/"+(int)BRIDATO.DiaClient.Gestion.BRIDATOLicenceDia.OptionWeb.iCollecte+"/"+(int)BRIDATO.DiaClient.Gestion.BRIDATOLicenceDia.SiteWebOption.SiteFactures;

            // The joined path always contains two "/" separators, so it is never "" and always
            // gets a leading "/". An empty deposit-type parameter therefore gives a path starting
            // with "//".
            oUsrCompteExpert.pushftp.path = oUsrCompteExpert.pushftp.path == "" ? "/" : "/" + oUsrCompteExpert.pushftp.path;


            //le compte xamance n'existe pas, on le crée, et on le tag dans tur liaison externe
            if (Liaison == null)
            {
                // CreeUser returns null on an empty response, and in that case oUsrCompteExpert is
                // null when the tile access below reads its login.
                oUsrCompteExpert = CreeUser(oUsrCompteExpert);
                
            }

            //Le xamance existe, on le met a jour et on accède à la tuile
            else
            {
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Mise à jour du compte chez Xamance");
                // An update that returns an empty body counts as a failure and aborts the whole
                // access.
                if (!UpdateUsr(oUsrCompteExpert))
                {
                    throw new BRIDATOException("Erreur lors de la mise a jour des informations iCollecte");
                }
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Recalcul du loguin");
                // The login is rebuilt here because it may have been nulled above to keep it out
                // of the update body, and the token request still needs it.
                oUsrCompteExpert.oauthlogin = cnxDia.getIdentifiantBase() + cnxDia.getNomBase()+cnxDia.getNomServeur()+cnxDia.iAdrIdEnCours;
                oUsrCompteExpert.oauthpassword = oUsrCompteExpert.oauthlogin;
                //on recupere le nombre d'agent pour l'afficher
                BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Récupération du nombre d'agent.");
                // Refreshes the stored agent count as a side effect; the returned value is not
                // used here.
                GetNbAgent();

            }
            BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "Accès à la tuile");
            
            // The same computed login is passed for both arguments, and the token request uses it
            // as username and password.
            return AccesTuile(oUsrCompteExpert.oauthlogin, oUsrCompteExpert.oauthlogin);
        }

        /// <summary>
        /// Met à jour un compte Xamance
        /// </summary>
        /// <param name="oUsr"></param>
        /// <returns></returns>
        internal bool UpdateUsr(UserInfo oUsr)
        {
                string url = URL_API_VX+"/users/" + oUsr.id;
            
            // The request URL is built inside RecupereResultatRequeteWeb from oUsr.id, so oUsr
            // must carry the remote id. Success means only that the response body is non-empty.
            string s = RecupereResultatRequeteWeb(EnumeWebService.UpdateUser, oUsr);
            if (string.IsNullOrEmpty(s))
                return false;
            return true;
        }

        /// <summary>
        /// suprimer le compte Iipers
        /// </summary>
        public void SupprimeCompte()
        {
            // Does nothing when the address has no UserId link or the admin login fails.
            string sGuid = "";
            //récup la liaison externe
            if (LiaisonExterneUserId== null) { return; }
            sGuid = LiaisonExterneUserId.sValeurExt;
            if (!ConnectAdmin()) return;
            string s = RecupereResultatRequeteWeb(EnumeWebService.SupprimeCompte, null, sGuid);
            
            // Local link rows are removed only when the DELETE returns an empty body. HTTP errors
            // have already thrown in GetResponse, and a non-empty body leaves the rows in place.
            if(s=="")
            {
                 try
                    {
                        // Deletes every link row of the current address, not just the UserId row,
                        // so the cached agent count and the version go too.
                        SupprimeLiaisonExterne();
                    }
                    catch (Exception e)
                    {
                        throw new BRIDATOException("Erreur à la suppression du compte : "+e.Message);
                    }
            }
                
                
            
        }

        /// <summary>
        /// Counts the agents of the given remote account. It returns -1 when no admin token exists
        /// and admin login fails, 0 on an empty body, and throws when the id is unknown.
        /// </summary>
        internal int GetNbAgentWS(string sGuid)
        {
            if (BridatoToken == null) if (!ConnectAdmin()) return -1;
            // getUsers re-authenticates as admin itself, and its errors propagate here because,
            // unlike getUser, it has no catch.
            var oListe = getUsers(sGuid);

            if (oListe == null || oListe.Count == 0)
            {
                throw new BRIDATOException("Erreur récupération Agent : l'ID : " + sGuid + " est introuvable chez Xamance.");
            }


            // The agent list is scoped to the account, so it is requested with the account's own
            // token and not the admin token.
            ConnectClient(oListe[0]);

            string URL = URL_API_VX + "/agents";
            // This request is built directly. It does not get the proxy, HTTP/1.0, TLS or
            // ContentLength settings applied in RecupereResultatRequeteWeb.
            HttpWebRequest request = WebRequest.Create(URL) as HttpWebRequest;
            request.Method = "GET";
            request.Headers.Add("Authorization", "Bearer " + ClientToken.access_token);
            request.ContentType = "application/json;charset=UTF-8";
            string sortie = GetResponse(request, "Erreur récupération des comptes : ");

            if (sortie == "") return 0;
            Agent[] agents = JsonConvert.DeserializeObject<List<Agent>>(sortie).ToArray();
            return agents.Length;
        }

        /// <summary>
        /// The rule: no linked account, no agent; licence option iCollecte19 means no limit; option
        /// iCollecte11 allows an agent only while the remote count is below 1. Worked example: with
        /// iCollecte11 only, 0 agents gives true and 1 agent gives false. Without either option the
        /// answer is false.
        /// </summary>
        public bool PeutCreerAgent()
        {
            //premier cas : le compte iCollecte n'éxiste pas
            if (LiaisonExterneUserId == null) return false; 
            if (cnxDia.isOptionDisponible(BRIDATOLicenceDia.OptionWeb.iCollecte19)) return true;

            if (cnxDia.isOptionDisponible(BRIDATOLicenceDia.OptionWeb.iCollecte11))

                //second cas, on vérifie le nombre d'agent chez le serveur XAmance
                if (GetNbAgentWS(LiaisonExterneUserId.sValeurExt) < 1) return true;

            return false;
        }

        /// <summary>
        /// Returns the agent count and stores it in the NbAgent link row. The first call for an
        /// address only seeds that row with "0" and returns 0 without asking the remote service.
        /// Later calls refresh it from GetNbAgentWS, so a stored value of -1 is possible when the
        /// admin login fails.
        /// </summary>
        public int GetNbAgent()
        {
            string sGuid = "";
            BRIDATOEnrLiaison_externe isNbAgent = new BRIDATOEnrLiaison_externe();

            //premier cas : le compte iCollecte n'éxiste pas
            if (LiaisonExterneUserId == null) return 0; 
           
            
            sGuid = LiaisonExterneUserId.sValeurExt;

            //On recupère le nombre d'agent dans la table car appel xamance
            //second cas, on vérifie le nombre d'agent chez le serveur XAmance
            //et ont fixe la valeur limite a 1
            isNbAgent = recupereLiaisonExterne(BRIDATOEnumLiaisonExtXamance.NbAgent);

            if (isNbAgent == null)
            {
                isNbAgent = new BRIDATOEnrLiaison_externe();
                isNbAgent.sRubriqueExt = Enum.GetName(typeof(BRIDATOMetierXamance.BRIDATOEnumLiaisonExtXamance), BRIDATOMetierXamance.BRIDATOEnumLiaisonExtXamance.NbAgent);
                isNbAgent.iTypeExt = (int)BRIDATOEnumLiaisonExtType.iCollecte;
                isNbAgent.iTable = (int)BRIDATOEnumLiaisonExtTable.Xtippers_dossier;
                isNbAgent.timestpModif = DateTime.Now;
                isNbAgent.timestpSynchroExt = DateTime.Now;
                isNbAgent.sValeur = cnxDia.adresseEnCours.idId.ToString();
                isNbAgent.sValeurExt = "0";
                BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnx);
                table.SauvegardeEnregistrement(isNbAgent);
                return 0;
            }
            else
            {
                isNbAgent.sValeurExt = GetNbAgentWS(sGuid).ToString();
                isNbAgent.timestpSynchroExt = DateTime.Now;
                isNbAgent.timestpModif = DateTime.Now;
                BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnx);
                table.SauvegardeEnregistrement(isNbAgent);
                // The stored string is parsed back. For example, 3 remote agents are stored as "3"
                // and 3 is returned.
                return int.Parse(isNbAgent.sValeurExt);
                
            }
        }


        /// <summary>
        /// Returns the first link row for the current address with the given rubric, or null when
        /// none exists.
        /// </summary>
        private BRIDATOEnrLiaison_externe recupereLiaisonExterne(BRIDATOEnumLiaisonExtXamance itypeChamp)
        {
            BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnx);
            return table.recupLiaisons(getfiltre(itypeChamp)).FirstOrDefault();

        }
        
        /// <summary>
        /// The filter matches link type iCollecte, table Xtippers_dossier, sValeur equal to the
        /// current address id, and the rubric name from Enum.GetName.
        /// </summary>
        private BRIDATOLiaisonExterneFiltre getfiltre(BRIDATOEnumLiaisonExtXamance typefiltre)
        {
            BRIDATOLiaisonExterneFiltre filtre = new BRIDATOLiaisonExterneFiltre();
            filtre.typeLiaison = BRIDATOEnumLiaisonExtType.iCollecte;
            filtre.typeTable = BRIDATOEnumLiaisonExtTable.Xtippers_dossier;
            filtre.valeur = cnxDia.adresseEnCours.idId.ToString();
            filtre.rubriqueExterne = Enum.GetName(typeof(BRIDATOMetierXamance.BRIDATOEnumLiaisonExtXamance),  typefiltre);
            return filtre;

        }

        /// <summary>
        /// Uses the same filter as getfiltre but without a rubric, so every rubric for the address
        /// (UserId, NbAgent, Version) is deleted together.
        /// </summary>
        private bool SupprimeLiaisonExterne()
        {
            BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnx);
            BRIDATOLiaisonExterneFiltre filtre = new BRIDATOLiaisonExterneFiltre();
            filtre.typeLiaison = BRIDATOEnumLiaisonExtType.iCollecte;
            filtre.typeTable = BRIDATOEnumLiaisonExtTable.Xtippers_dossier;
            filtre.valeur = cnxDia.adresseEnCours.idId.ToString();
            table.DeleteEnregistrements(table.recupLiaisons(filtre));
            return true;
        }

        /// <summary>
        /// Recherche un loguin existant chez Xamance retourne un objet UserInfo vide sinon
        /// </summary>
        /// <param name="sLogin"></param>
        /// <returns></returns>
        internal UserInfo LoginExiste(string sLogin)
        {
            // Fetches the full account list and compares logins case-insensitively through
            // ToUpper, so "ABC" matches "abc". It returns null when nothing matches.
            return getUsers("").Where(T => T.oauthlogin.ToUpper()==sLogin.ToUpper()).FirstOrDefault();

        }

        /// <summary>
        /// Recupère le résultat d'une requete web
        /// </summary>
        /// <param name="WebService"></param>
        /// <param name="oUsr"></param>
        /// <param name="sGuid"></param>
        /// <returns></returns>
        private string RecupereResultatRequeteWeb(EnumeWebService WebService, UserInfo oUsr, string sGuid = "")
        {
            // Builds one HTTP call per EnumeWebService value: URL, method, bearer header, content
            // type, and whether oUsr is sent as a JSON body. It then applies the shared transport
            // settings and returns the body through GetResponse. The cases that dereference
            // BridatoToken need a prior ConnectAdmin, and those that read oUsr need it non-null.
            HttpWebRequest request;
            string URL = "";
            string sRetour = "";
            string sMessageErreur = "";
            string sMethod = "";
            string sAutorisation = "";
            string sType = "";
            string sNomWS = "";
            bool bJson = false;

            switch (WebService)
            {
                case EnumeWebService.ConnectUser:
                    sMessageErreur = "Erreur à la connexion client : ";
                    // The token endpoints take every credential as query-string parameters. The
                    // username and password values both come from oUsr.oauthlogin.
                    URL = URL_API_XSSO + "/oauth/token?grant_type=password&client_id=" + CODE_CLIENT;
                    URL += "&client_secret=" + SECRET_CODE;
                    URL += "&username=" + oUsr.oauthlogin + "&password=" + oUsr.oauthlogin;
                    sMethod = "POST";
                    sType = "application/json;charset=UTF-8";
                    sNomWS = "Connect User";
                    break;
                case EnumeWebService.ConnectAdmin:
                    sMessageErreur = "Erreur à la connexion BRIDATO : ";
                    URL = URL_API_XSSO + "/oauth/token?grant_type=password&client_id=" + CODE_CLIENT;
                    URL += "&client_secret=" + SECRET_CODE;
                    sMethod = "POST";
                    sType = "application/json;charset=UTF-8";
                    sNomWS = "Connect Adim";
                    break;
                case EnumeWebService.CreateUser:
                    sMessageErreur = "Erreur à la création du compte : ";
                    URL = URL_API_VX + "/users";
                    sMethod = "POST";
                    sAutorisation = "Bearer " + BridatoToken.access_token;
                    sType = "application/json;charset=UTF-8";
                    // Only CreateUser and UpdateUser send a JSON body; every other case sends an
                    // empty body.
                    bJson = true;
                    sNomWS = "Create User";
                    break;
                case EnumeWebService.AccesTuile:
                    sMessageErreur = "Erreur récupération du token client : ";
                    URL = URL_API_XSSO + "/oauth/token?grant_type=password&client_id";
                    URL += "=" + CODE_CLIENT + "&client_secret=" + SECRET_CODE;
                    URL += "&username=" + oUsr.oauthlogin + "&password=" + oUsr.oauthlogin;
                    request = WebRequest.Create(URL) as HttpWebRequest;
                    sMethod = "POST";
                    sType = "application/json;charset=UTF-8";
                    sNomWS = "Accès tuile";
                    break;
                case EnumeWebService.UpdateUser:
                    sMessageErreur = "Erreur à la mise à jour du compte :";
                    URL = URL_API_VX + "/users/" + oUsr.id;
                    sMethod = "PUT";
                    sAutorisation = "Bearer " + BridatoToken.access_token;
                    sType = "application/json;charset=UTF-8";
                    sNomWS = "Update User";
                    bJson = true;
                    break;
                case EnumeWebService.SupprimeCompte:
                    sMessageErreur = "Erreur à la suppression du compte : ";
                    URL = URL_API_VX + "/users/" + sGuid;
                    sMethod = "DELETE";
                    sAutorisation = "Bearer " + BridatoToken.access_token;
                    sType = "application/json";
                    sNomWS = "Supprime compte";
                    break;
                case EnumeWebService.GetUser:
                    sMessageErreur = "Erreur récupération des comptes ";
                    if (sGuid == "") URL = URL_API_VX + "/users"; else URL = URL_API_VX + "/users/" + sGuid;
                    request = WebRequest.Create(URL) as HttpWebRequest;
                    sMethod = "GET";
                    sAutorisation = "Bearer " + BridatoToken.access_token;
                    sType = "application/json;charset=UTF-8";
                    sNomWS = "Récupère info compte";
                    break;
                case EnumeWebService.GetNbAgent:
                    sMessageErreur = "Erreur récupération du nombre d'agents comptes : ";
                    URL = URL_API_VX + "/agents";
                    sMethod = "GET";
                    sAutorisation = "Bearer " + BridatoToken.access_token;
                    sType = "application/json;charset=UTF-8";
                    sNomWS = "Nb d'agent pour un compte";
                    break;

                case EnumeWebService.FtpLog:
                    sMessageErreur = "Erreur récupération des logs FTP : ";
                    // This PUT has no JSON body, so its ContentLength is forced to 0 below.
                    URL = URL_API_VX + "/users/" + oUsr.id + "/ftp";
                    sMethod = "PUT";
                    sAutorisation = "Bearer " + BridatoToken.access_token;
                    sType = "application/json";
                    sNomWS = "envoi Fichier FTP test";
                    break;
                case EnumeWebService.GetAgent:
                    sMessageErreur = "Erreur récupération de l'agent : ";
                    URL = URL_API_VX + "/agents";
                    sMethod = "GET";
                    sAutorisation = "Bearer " + BridatoToken.access_token;
                    sType = "application/json;charset=UTF-8";
                    sNomWS = "Récupère le dérail d'un agent";
                    break;

            }


            BRIDATOLog.Log(BRIDATOEnumLogMetier.logErreur, "WS appelés : " + sNomWS);

            request = (HttpWebRequest)WebRequest.Create(URL);

            // Enum.IsDefined tests whether the runtime's SecurityProtocolType knows the TLS 1.2
            // value. ServicePointManager.SecurityProtocol is process-wide, so this setting also
            // applies to every other HttpWebRequest in the process, including the one in
            // GetNbAgentWS.
            if (Enum.IsDefined(typeof(SecurityProtocolType), 3072))
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.logErreur, "passage en TLS 1.2");
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            else
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.logErreur, "passage en TLS 1.0");
            }

            request = (HttpWebRequest)WebRequest.Create(URL);

            // Authentification Proxy
            IWebProxy proxy = WebRequest.GetSystemWebProxy();

            // The system proxy is attached only when it exposes credentials; otherwise the request
            // keeps its default proxy handling.
            if (proxy.Credentials != null)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.logErreur, "Proxy en place sur le poste client");
                request.Proxy = proxy;
                request.Credentials = proxy.Credentials;
            }



            request.ProtocolVersion = Version.Parse("1.0");

            if (!string.IsNullOrEmpty(sAutorisation))
            {
                request.Headers.Add("Authorization", sAutorisation);
            }
            request.ContentType = sType;



            request.Method = sMethod;
            request.ProtocolVersion = HttpVersion.Version10;
            // With write buffering off, ContentLength must be set before the body is written or
            // before the request is sent. That is why bodiless methods get 0 and JSON bodies get
            // their byte count.
            request.AllowWriteStreamBuffering = false;
            if (WebService != EnumeWebService.CreateUser && WebService != EnumeWebService.UpdateUser) request.ContentLength = 0;

            if (bJson)
            {
                // Null members are left out of the JSON body. AccesSSO relies on this to omit an
                // unchanged login and password from an update.
                string postdata = JsonConvert.SerializeObject(oUsr, Formatting.Indented, new JsonSerializerSettings()
                {
                    NullValueHandling = NullValueHandling.Ignore
                });

                // ContentLength is the UTF-8 byte count, not the character count. For example, "é"
                // is one character but two bytes.
                byte[] postBytes = Encoding.UTF8.GetBytes(postdata);
                request.ContentLength = postBytes.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(postBytes, 0, postBytes.Length);
                    stream.Close();
                }
            }


            sRetour = GetResponse(request, sMessageErreur);
            // This log line is reached only when GetResponse returned without throwing, which
            // includes the case of an empty body.
            BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.logErreur, "WS appelé à réussi");
            return sRetour;
        }


        /// <summary>
        /// Reads the account linked to the current address and asks the remote service to run its
        /// FTP test through a PUT on the account's ftp path, then returns the raw response.
        /// </summary>
        public string PushFileTestFTP()
        {
             BRIDATOEnrLiaison_externe Liaison = recupereLiaisonExterne(BRIDATOEnumLiaisonExtXamance.UserId);
            UserInfo user = getUser(Liaison.sValeurExt);

            // The FtpLog request is authorized with BridatoToken, which getUser's admin
            // reconnection has just refreshed. The ClientToken set here is not used by that
            // request.
            ConnectClient(user);
            return RecupereResultatRequeteWeb(EnumeWebService.FtpLog, user);
        }


        /// <summary>
        /// Numbering starts at 1, and the later members follow in declaration order. Only the
        /// member names matter to the switch in RecupereResultatRequeteWeb.
        /// </summary>
        private enum EnumeWebService
        {
            ConnectAdmin=1,
            ConnectUser,
            CreateUser,
            AccesTuile,
            UpdateUser,
            SupprimeCompte,
            GetNbAgent,
            GetUser,
            FtpLog,
            GetAgent,
        }

        /// <summary>
        /// Shape of an OAuth 2.0 token response. Newtonsoft matches the JSON keys to these property
        /// names, and expires_in is in seconds per that standard.
        /// </summary>
        internal class WSToken
        {
            public string access_token { get; set; }
            public string token_type { get; set; }
            public string refresh_token { get; set; }
            public int expires_in { get; set; }
            public string scope { get; set; }
        }

        /// <summary>
        /// One element of the agent list; only the number of elements is used.
        /// </summary>
        internal class Agent
        {
            public string id { get; set; }
            public string providerid { get; set; }
            public string userid { get; set; }
            public object lastdocument { get; set; }
            public bool enabled { get; set; }
            public string lasterror { get; set; }
            public string laststatus { get; set; }
            public string lasterrordetails { get; set; }
        }

        /// <summary>
        /// Error body returned by the API. LogguerWebExecption uses message when present and falls
        /// back to title.
        /// </summary>
        internal class WSErreur
        {
            public string code { get; set; }
            public string message { get; set; }
            public string title { get; set; }
        }

        /// <summary>
        /// FTP push settings sent inside the account body. AccesSSO fills them from the web
        /// parameters and the current address.
        /// </summary>
        internal class InfoFtp
        {
            public string server { get; set; }
            public int port { get; set; }
            public string login { get; set; }
            public string password { get; set; }
            public string path { get; set; }

        }

        /// <summary>
        /// Account as sent to and returned by the users endpoints. pushftp is a public field rather
        /// than a property, and Newtonsoft serializes it the same way. Null members are left out of
        /// request bodies.
        /// </summary>
        internal class UserInfo
        {
            public string id { get; set; }
            public string oauthlogin { get; set; }
            public string oauthpassword { get; set; }
            public InfoFtp pushftp;
            public string customcss { get; set; }

        }
        

        /// <summary>
        /// Thrown by LogguerWebExecption on HTTP 409 with a readable error body. CreeUser catches
        /// it to link an existing account by login.
        /// </summary>
        public class BRIDATOXamanceUserExistant : Exception
        {
            public BRIDATOXamanceUserExistant () { }
        }
    }
}
