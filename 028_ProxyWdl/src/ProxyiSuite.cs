/*
 * Wraps a database connection from ProxyBase and exposes methods that build web session URLs for a
 * collaborator, a folder or a web user. It also manages document publication links and reads or
 * changes the roles correspondents hold on folders. Most public methods report failure through the
 * errmsg and errmsgComplet fields and a neutral return value (empty string, false, null or an
 * empty array) rather than by throwing; the private genereSession rethrows, and its public
 * wrappers catch. Calls share instance state: changeAdrSessionCollab stores a folder id that
 * genereSessionWebCollab later applies to the connection, and ajouteVariableSession queues
 * variables that genereSession attaches to each session it creates. Quit detaches the log handler
 * the constructor registers.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED.Enum;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProxyWdl
{
    public class ProxyiSuite : ProxyBase
    {
        /// <summary>
        /// errmsg carries a short message for the caller and errmsgComplet the underlying exception
        /// message. The methods from recupNombreTuileDossier onward clear both at entry, while the
        /// earlier ones only overwrite them on failure, so text from a previous failure can remain
        /// after a successful call to those. Log errors appended by ecritLog are replaced by any
        /// later assignment.
        /// </summary>
        public string errmsg = "", errmsgComplet = "";

        /// <summary>
        /// Folder id stored by changeAdrSessionCollab. It stays 0 until a successful call, and only
        /// genereSessionWebCollab reads it, switching the connection's current folder when it is
        /// positive.
        /// </summary>
        private long adriidSession;

        /// <summary>
        /// genereSession and getLienPublication always store a new instance here. The
        /// publication-link methods create one only when this field is still null, so they reuse
        /// whichever instance was stored last.
        /// </summary>
        private BRIDATOMetieriIxviNex metieriSuite;

        private BRIDATOMetierSessionWeb metierSessionWeb;

        /// <summary>
        /// Pending session variables keyed by name. The dictionary is created on the first
        /// ajouteVariableSession call and nothing here empties it, so every variable added is
        /// attached to each later session this instance generates.
        /// </summary>
        private Dictionary<string, string> varSessionAAjouter;

        /// <summary>
        /// Connects immediately. A failed connection only sets errmsg and the object is still
        /// constructed, so callers must check errmsg before using it.
        /// </summary>
        public ProxyiSuite(string psUser, string psPass, string psServeur, string psBase)
            : base()
        {
            // Connexion par BRIDATOBdd 
            if (!this.Connect(psUser, psPass, psServeur, psBase, false))
            {
                this.errmsg = "Erreur de connexion";
            }
            // The handler is added to a static callback, so every instance created adds another
            // one and stays reachable through it until Quit.
            BRIDATOLog.callbackLog += new BRIDATOLog.ecritLog(this.ecritLog);
        }

        /// <summary>
        /// Receives every log entry raised through the static callback but keeps only non-empty
        /// messages of class ERREUR in the IMPORT category, appending each with a CRLF. Example:
        /// import errors "A" then "B" leave errmsg ending in "A\r\nB\r\n".
        /// </summary>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier.IMPORT && !string.IsNullOrEmpty(message) && classe == BRIDATOEnumLogClasse.ERREUR)
            {
                this.errmsg = this.errmsg + message + "\r\n";
            }
        }

        public override void Quit()
        {
            // A new delegate for the same instance and method compares equal to the one added in
            // the constructor, so this removes that handler before the base class shuts down.
            BRIDATOLog.callbackLog -= new BRIDATOLog.ecritLog(this.ecritLog);
            base.Quit();
        }

        /// <summary>
        /// Epure les connexions indesirable de la base de donnée
        /// </summary>
        /// <returns>true : succès / false : échec,details dans la variables errmsg</returns>
        public Boolean EpureConnexions()
        {
            // Delegates the clean-up to a static method using this instance's connection. Any
            // exception becomes false, with the message stored in errmsgComplet.
            try
            {
                BRIDATOMetieriIxviNex.EpureSession(cnx);
                return true;
            }
            catch (Exception ex)
            {
                this.errmsg = "Erreur lors de l'épuration des connexions iSuite";
                this.errmsgComplet = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Change l'adresse connecté.
        /// rappel : une connexion dépend d'une adresse id
        /// </summary>
        /// <param name="code">code adresse</param>
        public Boolean changeAdrSessionCollab(String code)
        {
            try
            {
                // Only stores the folder id; the connection itself is switched later, inside
                // genereSessionWebCollab. When the code matches no folder, the method returns
                // false and leaves errmsg as it was.
                if (cnx.isConnecte())
                {
                    BRIDATOMetierDossier metier = new BRIDATOMetierDossier(cnx);
                    BRIDATOEnrAdresse adresse = metier.getDossier(code, false);
                    if (adresse != null)
                    {
                        this.adriidSession = adresse.idId;
                        return true;
                    }
                }
                else
                {
                    errmsg = "Erreur lors du changement de dossier une connexion est necessaire pour éffectuer cette opération";
                }
                return false;
            }
            catch (Exception ex)
            {
                this.errmsg = "Erreur lors du changement de dossier";
                this.errmsgComplet = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.genereSessionWebCollab(colcode)
        /// Cette méthode produit une URL d'accès à la session web iSuite
        /// </summary>
        /// <param name="colcode">code du collaborateur</param>
        /// <returns>url d'accès</returns>
        public String genereSessionWebCollab(String colcode)
        {
            try
            {
                if (string.IsNullOrEmpty(colcode))
                {
                    this.errmsg = "Un code collaborateur est obligatoire";
                    return "";
                }
                if (this.cnx == null)
                {
                    this.errmsg = "Une connexion est obligatoire.";
                    return "";
                }
                // Applies the folder chosen through changeAdrSessionCollab.
                // genereSessionWebDossier and genereSessionWebUser skip this step and use the
                // connection's current folder as it stands.
                if (this.adriidSession > 0L)
                {
                    this.cnx.changeDossierCourant(this.adriidSession);
                }
                if (this.cnx.parametresWeb == null)
                {
                    this.errmsg = "Aucun parametres web n'est définit.";
                    return "";
                }
                // genereSession throws on unexpected errors; the catch below turns that into an
                // empty string, with the message in errmsgComplet.
                return this.genereSession(colcode);
            }
            catch (Exception ex)
            {
                this.errmsg = "Erreur lors de la récuperation de la session web pour le collaborateur " + colcode;
                this.errmsgComplet = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Resolves the code to a login and a plain password, validates them on the connection to
        /// obtain a session uuid, optionally attaches queued variables, and returns the iSuite URL
        /// with the uuid appended. The code is tried as a web user email, then as a collaborator
        /// code, then as a folder code. Only one of webuser, collab or dossier ends up non-null,
        /// and that one later selects how the variables are stored.
        /// </summary>
        private String genereSession(String code)
        {
            try
            {
                string login = "";
                string pass = "";
                BRIDATOEnrCollab collab = null;
                BRIDATOEnrAdresse dossier = null;
                BRIDATOEnrWebuser_isuite webuser = null;

                // Done first, so no account lookup or validation runs when the iSuite URL is not
                // configured.
                metieriSuite = new BRIDATOMetieriIxviNex(cnx);
                Uri urlISuite = metieriSuite.getUrlIsuite();
                if (urlISuite == null)
                {
                    errmsg = "Aucune url isuite n'est définit dans les parametres. Veuillez la configurer via le menu administration configurer dans Diaclient.";
                    return "";
                }

                // An '@' at any position after the first character selects the web user path.
                // "a@b" has IndexOf 1 and is treated as an email, while "@b" (index 0) or a code
                // without '@' falls through to the collaborator and folder lookups.
                if (code.IndexOf('@') > 0) // si il s'agit d'un email : session web user
                {
                    //**************************************
                    //* Gestion des webuser                *
                    //* Si l'email est rngistré dans       *
                    //* wd_user_isuite                     *
                    //**************************************
                    webuser = new BRIDATOMetierIAdmin(cnx).RecupererUtilisateur(code);
                    if (webuser == null)
                    {
                        errmsg = "Aucun webuser ne correspond à l'email " + code;
                        return "";
                    }
                    metierSessionWeb = new BRIDATOMetierSessionWeb(cnx);
                    // Web users log in with their email and a password decrypted from its stored
                    // form.
                    login = webuser.sEmail;
                    pass = BRIDATOCryptographie.BRIDATODecrypte(webuser.sPasswordCrypte);
                }
                else
                {
                    /////////////////////////////////////
                    // Gestion des collaborateurs
                    // Si le code collab existe dans la
                    // tables desdonnées   courante, on
                    // le charge
                    /////////////////////////////////////
                    collab = new BRIDATOMetierCollab(cnx).getCollab(code);
                    if (collab != null)
                    {
                        login = collab.sCode;
                        // iModecnxweb selects the stored password: 0 uses sMotpasseCrypte and 3
                        // uses sPasswebCrypte, while 1 and 2 refuse the connection with a message.
                        // Any other value leaves pass unchanged before the decryption step below.
                        switch (collab.iModecnxweb)
                        {
                            case 0: pass = collab.sMotpasseCrypte; break;
                            case 1: this.errmsg = "Vous n'êtes pas autorisé à vous connecter à iIxviNex. Veuillez contacter votre administrateur.";
                                return "";
                            case 2: this.errmsg = "La connexion directe à iIxviNex n'est pas possible. \n "
                                + "Votre mot de passe vient de vous etre attribué. Veuilliez vous connecter directement sur iIxviNex afin de le rédéfinir puis ressayer .";
                                return "";
                            case 3: pass = collab.sPasswebCrypte; break;
                        }
                        // le collaborateur ADMIN utilise un déchiffrement spécifique
                        if (login.ToUpper() != "ADMIN")
                        {
                            // Reached for every login except ADMIN. The comparison upper-cases the
                            // login first, so "admin" or "Admin" take the else branch as well.
                            pass = BRIDATOCryptographie.BRIDATODecrypte(pass);
                        }
                        else
                        {
                            pass = BRIDATOCryptographie.BRIDATODecrypte(pass, true);
                        }
                    }
                    else
                    {
                        //////////////////////////////////
                        //Gestion des dossiers
                        // Si le code Adr Existe dans la
                        // tables de données   courante, on
                        /////////////////////////////////////
                        BRIDATOMetierDossier mAdr = new BRIDATOMetierDossier(cnx);
                        // Reached only when no collaborator has this code, so a value valid both
                        // as a collaborator code and as a folder code resolves to the
                        // collaborator. Folder passwords go through AZDecrypte55 rather than the
                        // decryption used for collaborators and web users.
                        dossier = mAdr.getDossier(code);
                        if (dossier == null)
                        {
                            errmsg = "Aucun dossier ne correspond à au code " + code;
                            return "";
                        }
                        login = dossier.sCode;
                        pass = BRIDATOCryptographie.AZDecrypte55(dossier.sMdpweb);
                    }
                }
                // Stops a record found with an empty code or email from being sent to validation.
                if (string.IsNullOrEmpty(login))
                {
                    errmsg = "Un login est obligatoire cette connexion";
                    return "";
                }

                //Generation de la session web
                string uuid = "";
                // The uuid is read only after valideCodePass succeeds. A rejected login leaves
                // uuid empty and is reported by the next check, not as an authentication error.
                if (this.cnx.valideCodePass(login, pass, true))
                {
                    uuid = this.cnx.getIdentifiantSessionWeb();
                }
                if (string.IsNullOrEmpty(uuid))
                {
                    errmsg = "Aucun uuid n'a été généré pour cette connexion";
                    return "";
                }

                // ajout des varios additionenelle a la session 
                //avec la methode ajouteVariableSession
                if (varSessionAAjouter != null && varSessionAAjouter.Count() > 0)
                {
                    metierSessionWeb = new BRIDATOMetierSessionWeb(cnx);
                    BRIDATOEnrWeb_identity identity = metierSessionWeb.getIdentityFromUUID(uuid);
                    if (identity == null)
                    {
                        errmsg = "L'uuid n'est plus valide.";
                        return "";
                    }

                    if (collab != null)
                    {
                        metierSessionWeb.creerVariablesSessionCollab(identity, varSessionAAjouter, collab);
                    }
                    if (dossier != null)
                    {
                        metierSessionWeb.creerVariablesSessionDossier(identity, varSessionAAjouter, dossier);
                    }
                    if (webuser != null)
                    {
                        metierSessionWeb.creerVariablesSessionUser(identity, varSessionAAjouter, webuser);
                    }
                }
                

                // On retourne une url avec l'uuid
                return (urlISuite.AbsoluteUri + "&UUID=" + uuid);
            }
            catch (Exception ex)
            {
                // Rethrows with only the message. Each public caller (genereSessionWebCollab,
                // genereSessionWebDossier, genereSessionWebUser) catches it and stores that
                // message in errmsgComplet.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.genereSessionWebDossier(adrcode)
        /// Cette méthode produit une URL d'accès à la session web iSuite
        /// </summary>
        /// <param name="adrcode">code adresse du dossier</param>
        /// <returns>url d'accès</returns>
        public String genereSessionWebDossier(String adrcode)
        {
            // Same checks as genereSessionWebCollab, except that the folder stored by
            // changeAdrSessionCollab is not applied. A code with '@' after its first character
            // would be looked up by genereSession as a web user email.
            try
            {
                if (string.IsNullOrEmpty(adrcode))
                {
                    this.errmsg = "Un adr_code  est obligatoire";
                    return "";
                }
                if (this.cnx == null)
                {
                    this.errmsg = "Une connexion est obligatoire.";
                    return "";
                }
                if (this.cnx.parametresWeb == null)
                {
                    this.errmsg = "Aucun parametres web n'est définit.";
                    return "";
                }
                return this.genereSession(adrcode);
            }
            catch (Exception ex)
            {
                this.errmsg = "Erreur lors de la récuperation de la session web pour le dossier.";
                this.errmsgComplet = ex.Message;
                return "";
            }
        }

       /// <summary>
       /// SYNTAXE : ProxyiSuite.genereSessionWebUser(email)
       /// Cette méthode produit une URL d'accès à la session web iSuite
       /// </summary>
       /// <param name="email">email du compte Webuser</param>
       /// <returns>url d'accès</returns>
        public String genereSessionWebUser(String email)
        {
            // The email reaches the web user path of genereSession only when its '@' is not the
            // first character. Otherwise it is looked up as a collaborator code, then as a folder
            // code.
            try
            {
                if (string.IsNullOrEmpty(email))
                {
                    this.errmsg = "Un email est obligatoire";
                    return "";
                }
                if (this.cnx == null)
                {
                    this.errmsg = "Une connexion est obligatoire.";
                    return "";
                }
                if (this.cnx.parametresWeb == null)
                {
                    this.errmsg = "Aucun parametres web n'est définit.";
                    return "";
                }
                return this.genereSession(email);
            }
            catch (Exception ex)
            {
                this.errmsg = "Erreur lors de la récuperation de la session web pour le webuser " + email;
                this.errmsgComplet = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.ajouteVariableSession(variable,valeur)
        /// Cette méthode permet d'ajouter une variable à la session web qui va suivre le user courant
        /// tout le long de l'application.
        /// </summary>
        /// <param name="variable">libelle de la variable</param>
        /// <param name="valeur">valeur de la variable </param>
        public bool ajouteVariableSession(String variable, String valeur)
        {
            // Both name and value must be non-empty. Dictionary.Add throws ArgumentException for a
            // name already queued, and this method has no catch, so queuing the same variable
            // twice raises that exception to the caller.
            if (string.IsNullOrEmpty(variable))
            {
                this.errmsg = "la variable est obligatoire.";
                return false;
            }
            else if (string.IsNullOrEmpty(valeur))
            {
                this.errmsg = "la valeur est obligatoire.";
                return false;
            }
            if (this.varSessionAAjouter == null)
            {
                this.varSessionAAjouter = new Dictionary<string, string>();
            }
            this.varSessionAAjouter.Add(variable, valeur);
            return true;
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.ajouteLiensPublication(daaIds, type, dateValidite)
        /// La méthode ajouteLiensPublication crée un ou plusieurs liens de publication pour les documents
        /// indiqué Elle retourne un tableau de structure (BRIDATODocumentPublication).
        /// </summary>
        /// <param name="daaids">Liste d'identifiants persistants document (daa_id)</param>
        /// <param name="type">0 : accès par mot de passe / 1 : accès libre et anonyme</param>
        /// <param name="date">Date iso impérativement formattée selon la structure xs:dateTime soit yyyy-MM-ddTHH:mm:ssZ. Par exemple : 2017-02-01T16:30:15Z</param>
        /// <returns>BRIDATODocumentPublication[]</returns>
        public BRIDATODocumentPublication[] ajouteLiensPublication(long[] daaids, int type, string date)
        {
            // Builds the base URL, loads the documents for the given ids with an empty filter, and
            // asks the GED layer to create the links with the requested type and validity date.
            // Each returned record is then mapped to a BRIDATODocumentPublication. Any exception
            // gives null, with details in errmsg and errmsgComplet.
            try
            {
                if (this.metieriSuite == null)
                {
                    this.metieriSuite = new BRIDATOMetieriIxviNex(cnx);
                }
                bool urlConnue = true;
                String baseUrl = String.Empty;
                Uri urlISuite = metieriSuite.getUrlIsuite();
                if (urlISuite != null)
                {
                    // Keeps the scheme, authority and path of the configured URL and drops its
                    // query and fragment. A trailing '/' is added when missing, so a path
                    // "/isuite" becomes "/isuite/" before the download paths are appended.
                    baseUrl = urlISuite.Scheme + Uri.SchemeDelimiter + urlISuite.Authority + urlISuite.AbsolutePath;
                    if (baseUrl.Last() != '/')
                    {
                        baseUrl = baseUrl + "/";
                    }
                }
                // When urlISuite is not null, the base always contains at least the scheme
                // delimiter, so urlConnue becomes false only when no iSuite URL is configured.
                if (string.IsNullOrWhiteSpace(baseUrl))
                {
                    urlConnue = false;
                }
                BRIDATOMetierGed metierGed = new BRIDATOMetierGed(cnx);
                BRIDATOEnrDoc_arbo_adr[] docarboadrArray = metierGed.recupereDocuments(daaids, new BRIDATOGedFiltre());
                // type is cast without a range check and date is parsed with BRIDATODate's
                // FormatSortie2, matching the xs:dateTime format documented above.
                BRIDATOEnrDoc_web[] docwebArray = metierGed.ajouteLiensPublication(docarboadrArray, (BRIDATOEnumTypePublication)type, BRIDATODate.DateChaineVersDateTimeNullable(date, BRIDATODate.Format.FormatSortie2));
                List<BRIDATODocumentPublication> documentPublicationList = new List<BRIDATODocumentPublication>(docwebArray.Length);
                // Records without idDaaId are skipped, so the result can be shorter than the id
                // list. Private links (LIEN_PRIVE) point at the base with cnx, daa_id and
                // cmd=DOWNLOAD, while every other type uses the BRIDATOPublic.svc download path
                // with the record's sPkey. Without a known URL, the link field holds a
                // configuration message instead.
                foreach (BRIDATOEnrDoc_web doc in docwebArray)
                {
                    if (doc.idDaaId.HasValue)
                    {
                        if (urlConnue)
                        {
                            if (doc.iTypePartage == (int)BRIDATOEnumTypePublication.LIEN_PRIVE)
                            {
                                documentPublicationList.Add(new BRIDATODocumentPublication(doc.idDaaId.Value, doc.iTypePartage, doc.dhValidite, String.Format("{0}?cnx={1}&daa_id={2}&cmd=DOWNLOAD", baseUrl, cnx.parametresWeb.getParam("GENERAL", "CNX"), doc.idDaaId)));
                            }
                            else
                            {
                                documentPublicationList.Add(new BRIDATODocumentPublication(doc.idDaaId.Value, doc.iTypePartage, doc.dhValidite, String.Concat(baseUrl, "BRIDATOPublic.svc/Ged/download?cnx=", cnx.parametresWeb.getParam("GENERAL", "CNX"), "&identifiant=", doc.sPkey)));
                            }
                        }
                        else
                        {
                            documentPublicationList.Add(new BRIDATODocumentPublication(doc.idDaaId.Value, doc.iTypePartage, doc.dhValidite, "Veuillez configurer le paramètre web (URL, IIXVINEX), s'il vous plaît."));
                        }
                    }
                }
                return documentPublicationList.ToArray();
            }
            catch (Exception ex)
            {
                this.errmsg = "Erreur lors de l\'ajout des liens de publications.";
                this.errmsgComplet = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.recupereLiensPublication(daaIds)
        /// La méthode recupereLiensPublication permet de récupérer les liens et leurs caractéristiques pour
        /// les documents indiqués. Elle retourne un tableau de structure (BRIDATODocumentPublication).
        /// </summary>
        /// <param name="daaids">Liste d'identifiants persistants document (daa_id)</param>
        /// <returns>BRIDATODocumentPublication[]</returns>
        public BRIDATODocumentPublication[] recupereLiensPublication(long[] daaids)
        {
            // Uses the same URL building and mapping as ajouteLiensPublication but reads existing
            // links instead of creating them. A change to either link format has to be made in
            // both methods to keep them consistent.
            try
            {
                if (this.metieriSuite == null)
                {
                    this.metieriSuite = new BRIDATOMetieriIxviNex(cnx);
                }
                bool urlConnue = true;
                String baseUrl = String.Empty;
                Uri urlISuite = metieriSuite.getUrlIsuite();
                if (urlISuite != null)
                {
                    baseUrl = urlISuite.Scheme + Uri.SchemeDelimiter + urlISuite.Authority + urlISuite.AbsolutePath;
                    if (baseUrl.Last() != '/')
                    {
                        baseUrl = baseUrl + "/";
                    }
                }
                if (string.IsNullOrWhiteSpace(baseUrl))
                {
                    urlConnue = false;
                }
                BRIDATOMetierGed metierGed = new BRIDATOMetierGed(cnx);
                BRIDATOEnrDoc_arbo_adr[] docarboadrArray = metierGed.recupereDocuments(daaids, new BRIDATOGedFiltre());
                BRIDATOEnrDoc_web[] docwebArray = metierGed.recupereLiensPublication(docarboadrArray);
                List<BRIDATODocumentPublication> documentPublicationList = new List<BRIDATODocumentPublication>(docwebArray.Length);

                // As in ajouteLiensPublication, documents without idDaaId produce no entry, and
                // each entry's link depends on the share type and on whether the base URL is
                // known.
                foreach (BRIDATOEnrDoc_web doc in docwebArray)
                {
                    if (doc.idDaaId.HasValue)
                    {
                        if (urlConnue)
                        {
                            if (doc.iTypePartage == (int)BRIDATOEnumTypePublication.LIEN_PRIVE)
                            {
                                documentPublicationList.Add(new BRIDATODocumentPublication(doc.idDaaId.Value, doc.iTypePartage, doc.dhValidite, String.Format("{0}?cnx={1}&daa_id={2}&cmd=DOWNLOAD", baseUrl, cnx.parametresWeb.getParam("GENERAL", "CNX"), doc.idDaaId)));
                            }
                            else
                            {
                                documentPublicationList.Add(new BRIDATODocumentPublication(doc.idDaaId.Value, doc.iTypePartage, doc.dhValidite, String.Concat(baseUrl, "BRIDATOPublic.svc/Ged/download?cnx=", cnx.parametresWeb.getParam("GENERAL", "CNX"), "&identifiant=", doc.sPkey)));
                            }
                        }
                        else
                        {
                            documentPublicationList.Add(new BRIDATODocumentPublication(doc.idDaaId.Value, doc.iTypePartage, doc.dhValidite, "Veuillez configurer le paramètre web (URL, IIXVINEX), s'il vous plaît."));
                        }
                    }
                }

                return documentPublicationList.ToArray();
            }
            catch (Exception ex)
            {
                this.errmsg = "Erreur lors de la récupération des liens de publications.";
                this.errmsgComplet = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.supprimeLiensPublication(daaIds)
        /// La méthode supprimeLiensPublication permet de supprimer les liens de publication pour les documents indiqués
        /// </summary>
        /// <param name="daaids">Liste d'identifiants persistants document (daa_id)</param>
        public bool supprimeLiensPublication(long[] daaids)
        {
            try
            {
                // Loads the documents for the ids with an empty filter and returns whatever the
                // GED layer reports for the deletion. An exception gives false, with details in
                // errmsg and errmsgComplet.
                BRIDATOMetierGed metierGed = new BRIDATOMetierGed(cnx);
                return metierGed.supprimeLiensPublication(metierGed.recupereDocuments(daaids, new BRIDATOGedFiltre()));
            }
            catch (Exception ex)
            {
                this.errmsg = "Erreur lors de la suppression des liens de publications.";
                this.errmsgComplet = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.getLienPublication(idWebDoc)
        /// Cette méthode construit l'adresse complète d'un document publié.
        /// </summary>
        /// <param name="idWebDoc">identifiant du documet</param>
        /// <returns>chemin du documet</returns>
        public String getLienPublication(String idWebDoc)
        {
            // Builds the public download URL for an already published document identifier. The
            // whole result is replaced with the configuration message when the base URL or the
            // identifier is empty. This method always stores a new metieriSuite, which the
            // publication-link methods then reuse. It has no catch, so exceptions from the lookups
            // reach the caller.
            String url = "";
            this.metieriSuite = new BRIDATOMetieriIxviNex(cnx);
            string baseUrl = "";
            Uri urlISuite = metieriSuite.getUrlIsuite();
            if (urlISuite != null)
            {
                baseUrl = urlISuite.Scheme + Uri.SchemeDelimiter + urlISuite.Authority + urlISuite.AbsolutePath;
            }
            url += baseUrl;
            // Unlike in the publication-link methods, an empty base still gets a "/" here. The
            // check below then discards the built URL, so that slash never reaches the caller.
            if (url.Length == 0 || url.Last().ToString() != "/")
            {
                url += "/";
            }
            url += "BRIDATOPublic.svc/Ged/download?";
            url += "cnx=" + cnx.parametresWeb.getParam("GENERAL", "CNX");
            url += "&identifiant=" + idWebDoc;
            // These checks run after the URL is built, so they only decide which string is
            // returned.
            if ((string.IsNullOrEmpty(baseUrl) || this.cnx == null) || string.IsNullOrEmpty(idWebDoc))
            {
                url = "Veuillez configurer le paramètre web (URL, IIXVINEX), s'il vous plaît.";
            }
            return url;
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.recupNombreTuileDossier(adrcode)
        /// Cette méthode retourne le nombre de tuile tenant compte de tous les restrictions.
        /// </summary>
        /// <param name="adrcode">code adresse du dossier</param>
        public int recupNombreTuileDossier(string adrcode)
        {
            // Returns 0 both for a folder with no tiles and on any failure; callers tell the two
            // apart by errmsg, which is cleared here and stays empty on success.
            errmsg = "";
            errmsgComplet = "";
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return 0;
                }
                BRIDATOMetierDossier metierAdr = new BRIDATOMetierDossier(cnx);
                BRIDATOEnrAdresse folder = metierAdr.getDossier(adrcode);
                if (folder == null)
                {
                    errmsg = "le code adresse ne correspond à aucun dossier";
                    return 0;
                }
                else
                {
                    BRIDATOLicenceDia licDia = new BRIDATOLicenceDia(cnx);
                    // The result is the number of web options RecupererOptionsWebDossier returns
                    // for this folder.
                    var buttons = licDia.RecupererOptionsWebDossier(folder);
                    return buttons.Count;
                }
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récupération du nombre de tuiles";
                errmsgComplet = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.recupDossiersRolesCorrespondant(cor_id)
        /// Cette méthode produit va récupérer la liste des dossiers associés à un correspondant et ses roles sur ces dossiers.
        /// </summary>
        /// <param name="cor_id">id correspondant</param>
        /// <returns>BRIDATODossierRoles[]</returns>
        public BRIDATODossierRoles[] recupDossiersRolesCorrespondant(long cor_id)
        {
            // Returns null when not connected or on an exception, but an empty array when the
            // correspondent has no folders, so only null signals an error.
            errmsg = "";
            errmsgComplet = "";
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return null;
                }

                //récupération liaison dossiers roles 
                var corRole = new BRIDATOMetierCorresp(cnx).RecupererCorrespondantRolesParDossier(cor_id);
                if (corRole != null)
                {
                    // Each entry pairs a folder with the web user record holding the
                    // correspondent's roles there. A missing web user record gives roles -1 in
                    // BRIDATODossierRoles.
                    return corRole.Select(T => new BRIDATODossierRoles(T.Key, T.Value)).ToArray();
                }
                else return new BRIDATODossierRoles[0];

            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récupération des dossiers associés au correspondant :";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.recupCorrespondantsAvecRoles(adrcode)
        /// Cette méthode produit pour un dossier la liste des correspondants et la liste de leurs roles rattachés à ce dossier.
        /// </summary>
        /// <param name="adrcode">code adresse du dossier</param>
        /// <returns>BRIDATOCorresp[]</returns>
        public BRIDATOCorresp[] recupCorrespondantsAvecRoles(string adrcode)
        {
            // Never returns null. No connection, an unknown folder, no correspondents and
            // exceptions all give an empty array, with errmsg set only in the error cases.
            errmsg = "";
            errmsgComplet = "";
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return new BRIDATOCorresp[0];
                }
                BRIDATOMetierDossier metierAdr = new BRIDATOMetierDossier(cnx);
                BRIDATOEnrAdresse folder = metierAdr.getDossier(adrcode, true);
                if (folder == null)
                {
                    errmsg = "le code adresse ne correspond à aucun dossier";
                    return new BRIDATOCorresp[0];
                }

                //Récupération liste des correspondants associés à dossier
                var corList = new BRIDATOMetierCorresp(cnx).RecupererCorrespondantsAvecRoles(folder.idId);
                if (corList == null)
                    return new BRIDATOCorresp[0];
                return corList.Select(T => new BRIDATOCorresp(T)).ToArray();
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récupération des correspondants du dossier";
                errmsgComplet = ex.Message;
                return new BRIDATOCorresp[0];
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.recupWebUsersFiltre(adrids, emails)
        /// Cette méthode produit la liste des rôles des webusers pour les dossiers et les emails indiqués.
        /// </summary>
        /// <param name="adrids">Liste d'identifiants de dossiers</param>
        /// <param name="emails">Liste d'emails des webusers</param>
        /// <returns>BRIDATOWebUserRole[]</returns>
        public BRIDATOWebUserRole[] recupWebUsersFiltre(long[] adrids, string[] emails)
        {
            // Both lists are de-duplicated before the query. A null list makes Distinct throw
            // ArgumentNullException, which the catch turns into an empty array with errmsg set, so
            // the method never returns null.
            List<BRIDATOWebUserRole> webUserRoles = new List<BRIDATOWebUserRole>();
            errmsg = "";
            errmsgComplet = "";
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return webUserRoles.ToArray();
                }

                //récupération des liaisons webusers / dossiers
                var liaisons = new BRIDATOMetierCorresp(cnx).RecupererWebUserRoles(adrids.Distinct().ToArray(), emails.Distinct().ToArray());
                if (liaisons == null)
                    return webUserRoles.ToArray();
                foreach (BRIDATOEnrWebuser_adresse liaison in liaisons)
                {
                    webUserRoles.Add(new BRIDATOWebUserRole(liaison));
                }
                return webUserRoles.ToArray();
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récupération des correspondants du dossier";
                errmsgComplet = ex.Message;
                return webUserRoles.ToArray();
            }
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.recupAdministrateurDossier(adrcode)
        /// Cette méthode produit pour un dossier la liste des correspondants titulaires du rôle administrateur.
        /// </summary>
        /// <param name="adrcode">code adresse du dossier</param>
        /// <returns>BRIDATOCorresp[]</returns>
        public BRIDATOCorresp[] recupAdministrateurDossier(string adrcode)
        {
            errmsg = "";
            errmsgComplet = "";
            try
            {
                //on appelle la méthode de recup de tous les correspondants ac roles 
                var corList = recupCorrespondantsAvecRoles(adrcode);
                if (corList == null)
                    return new BRIDATOCorresp[0];
                // roles -1 marks a correspondent without a web user. Because -1 has every bit set,
                // -1 & ADMINISTRATEUR would be non-zero, so -1 is excluded explicitly. Any other
                // value whose ADMINISTRATEUR bit is set is kept, whatever other role flags it also
                // carries.
                return corList.Where(T => T.roles != -1 && (T.roles & (int)BRIDATOEnrWebuser_adresse.EnumWuserType.ADMINISTRATEUR) > 0).ToArray();
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récupération des administrateurs du dossier";
                errmsgComplet = ex.Message;
                return new BRIDATOCorresp[0];
            }

        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.ajouteAdministrateurDossier(corId,adrcode)
        /// Cette méthode permet d'ajouter un correspondant à la liste des administrateurs du dossier.
        /// </summary>
        /// <param name="corid">id correspondant</param>
        /// <param name="adrcode">code adresse du dossier</param>
        /// <returns>boolean</returns>
        public bool ajouteAdministrateurDossier(long corid, String adrcode)
        {
            return this.modifieAdministrateurDossier(corid, adrcode, true);
        }

        /// <summary>
        /// SYNTAXE : ProxyiSuite.supprimeAdministrateurDossier(corId,adrcode)
        /// Cette méthode permet de supprimer un correspondant à la liste des administrateurs du dossier.
        /// </summary>
        /// <param name="corid">id correspondant</param>
        /// <param name="adrcode">code adresse du dossier</param>
        /// <returns>boolean</returns>
        public bool supprimeAdministrateurDossier(long corid, String adrcode)
        {
            return this.modifieAdministrateurDossier(corid, adrcode, false);
        }

        /// <summary>
        /// Adding succeeds only when the correspondent has no role record on that folder; an
        /// existing record makes it fail with a message saying whether the correspondent is already
        /// an administrator or a plain user. Removal drops the administrator role only when it is
        /// present, and returns true even when there was nothing to remove.
        /// </summary>
        private bool modifieAdministrateurDossier(long corid, String adrcode, bool addAdmin)
        {
            errmsg = "";
            errmsgComplet = "";
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return false;
                }
                BRIDATOMetierDossier metierAdr = new BRIDATOMetierDossier(cnx);
                BRIDATOEnrAdresse folder = metierAdr.getDossier(adrcode, false);
                if (folder == null)
                {
                    errmsg = "le code adresse ne correspond à aucun dossier";
                    return false;
                }

                //on modifie les droits du correspondant
                cnx.changeDossierCourant(folder.idId); //on s'assure que la connexion est bien sur le bon dossier
                // The folder switch just above stays on the shared connection after this method
                // returns, so later calls run against this folder; adriidSession is not updated.
                BRIDATOMetierCorresp metierCorresp = new BRIDATOMetierCorresp(cnx);

                //on vérifie la présence des roles en passant par l'objet correspondant
                var corRole = metierCorresp.RecupererCorrespondantRolesParDossier(corid);
                BRIDATOEnrWebuser_isuite detailRole = null;
                if (corRole != null)
                {
                    // Among the folders where the correspondent holds roles, only the entry whose
                    // folder id matches the requested folder counts. FirstOrDefault gives null
                    // when there is none.
                    detailRole = corRole.Where(T => T.Key.idId == folder.idId).Select(T => T.Value).FirstOrDefault();
                }
                if (addAdmin)
                {
                    //on vérifie qu on a pas déjà un rôle il ne dois pas exister
                    if (detailRole != null)
                    {
                        if (detailRole.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.ADMINISTRATEUR))
                            errmsg = "Affectation impossible : Ce correspondant est déjà défini comme « administrateur » sur ce dossier.";
                        else
                            errmsg = "Affectation impossible : Ce correspondant est déjà défini comme « utilisateur » dans i-Admin." +
                         "Modifier son paramétrage directement dans i-Admin pour en faire un « administrateur » si vous le souhaitez.";

                        return false;
                    }
                    metierCorresp.DeclarerCorrespondantAvecRoleAdministrateur(corid, folder.idId);
                }
                else //remove 
                {
                    if (detailRole != null)
                    {
                        if (detailRole.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.ADMINISTRATEUR))
                            metierCorresp.SupprimerRoleAdministrateurDunCorrespondant(corid, folder.idId);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la modification des permissions administrateurs";
                errmsgComplet = ex.Message;
                return false;
            }
        }

        #region STRUCTURES COMPTES

        /// <summary>
        /// Flat copy of a correspondent returned to callers. roles holds the web user's role flags,
        /// or -1 when the correspondent has no web user, which recupAdministrateurDossier relies
        /// on.
        /// </summary>
        public class BRIDATOCorresp
        {
            public long id { get; set; }

            public string nom { get; set; }

            public string prenom { get; set; }

            /// <summary>
            /// Joins nom and prenom with a single space: nom "X" and prenom "Y" give "X Y".
            /// </summary>
            public string nomPrenom { get { return this.nom + " " + this.prenom; } }

            public string email { get; set; }

            public string titre { get; set; }

            public string critcode { get; set; }

            public string tel { get; set; }

            public string gsm { get; set; }

            public string fax { get; set; }

            public int roles { get; set; }

            public BRIDATOCorresp() { }

            //construccteur à partir d'un correspondant
            public BRIDATOCorresp(BRIDATOEnrCorresp enr)
            {
                this.id = enr.idId;
                this.nom = enr.sNom;
                this.prenom = enr.sPrenom;
                this.email = enr.sEmail;
                // Title and criterion code become empty strings when the related records are
                // absent. The other text fields are copied as they are.
                this.titre = enr.oTitre != null ? enr.oTitre.sCourt : "";
                this.critcode = enr.oCritcor != null ? enr.oCritcor.sCode : "";
                this.tel = enr.sTel1;
                this.gsm = enr.sGsm;
                this.fax = enr.sFax;
                this.roles = enr.Webuser != null ? enr.Webuser.Roles : -1;
            }
        }

        /// <summary>
        /// Pairs a folder with the role flags a correspondent holds on it, using the same -1
        /// convention as BRIDATOCorresp when there is no web user record.
        /// </summary>
        public class BRIDATODossierRoles
        {
            public long id { get; set; }

            public string nom { get; set; }

            public string code { get; set; }

            public int roles { get; set; }

            public BRIDATODossierRoles() { }

            public BRIDATODossierRoles(BRIDATOEnrAdresse dossier, BRIDATOEnrWebuser_isuite webuser)
            {
                this.id = dossier.idId;
                this.nom = dossier.sNom;
                this.code = dossier.sCode;
                this.roles = webuser != null ? webuser.Roles : -1;
            }
        }

        public class BRIDATOWebUserRole
        {
            public long adrId { get; set; }

            public string email { get; set; }

            public int roles { get; set; }

            public BRIDATOWebUserRole() { }

            /// <summary>
            /// The email and role flags are read through the liaison's oWebuser_isuite, so the
            /// liaison must carry that related record.
            /// </summary>
            public BRIDATOWebUserRole(BRIDATOEnrWebuser_adresse liaison)
            {
                this.adrId = liaison.idAdr;
                this.email = liaison.oWebuser_isuite.sEmail;
                this.roles = liaison.oWebuser_isuite.Roles;
            }
        }

        #endregion

        #region STRUCTURE GED

        /// <summary>
        /// Result item of the publication-link methods. Date receives the record's dhValidite, and
        /// Lien holds either the built download URL or the configuration message. The parameterless
        /// constructor leaves 0 and empty strings.
        /// </summary>
        public class BRIDATODocumentPublication
        {
            public long DaaId { get; set; } = 0;
            public int Type { get; set; } = 0;
            public String Date { get; set; } = String.Empty;
            public String Lien { get; set; } = String.Empty;

            public BRIDATODocumentPublication() { }

            public BRIDATODocumentPublication(long daaid, int type, string date, string lien)
            {
                this.DaaId = daaid;
                this.Type = type;
                this.Date = date;
                this.Lien = lien;
            }
        }

        #endregion
    }
}
