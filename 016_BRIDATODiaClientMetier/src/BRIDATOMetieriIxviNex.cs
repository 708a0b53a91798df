using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.EspaceClient;
using BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour;
using BRIDATO.Secu;
using System.Linq;
using BRIDATO.DiaClient.Gestion.OAuth.Enums;
using System.Security.Cryptography;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Relies on the connection objects cnx and cnxDia inherited from BRIDATOMetierDia, so every
    /// method works against the database and web parameters of the connection passed to the
    /// constructor.
    /// </summary>
    public class BRIDATOMetieriIxviNex : BRIDATOMetierDia
    {
        /// <summary>
        /// Default home-page colour for collaborator logins, held as a hex colour string.
        /// </summary>
        public const string CouleurParDefautAccueilCollaborateur = "#00035C";
        /// <summary>
        /// Default home-page colour for client logins, held as a hex colour string.
        /// </summary>
        public const string CouleurParDefautAccueilClient = "#00A6EC";

        /// <summary>
        /// Holds no state of its own; all context comes from the connection handed to the base
        /// class.
        /// </summary>
        public BRIDATOMetieriIxviNex(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        /// <summary>
        /// Récupère l'URL d'i-Suite Expert pour le cabinet en cours
        /// </summary>
        public string RecupererUrliIxviNex()
        {
            // Returns the portal base URL with the SITEE_ISE description appended, or null when no
            // portal URL is configured.
            return RecupererUrlWeb(BRIDATOEnumApplicationIIS.SITEE_ISE);
        }

        /// <summary>
        /// Récupère l'URL d'i-Suite Expert mobile pour le cabinet en cours
        /// </summary>
        public string RecupererUrliIxviNexMobile()
        {
            // Same base URL as the desktop site, with the SITEM_ISE description appended instead.
            return RecupererUrlWeb(BRIDATOEnumApplicationIIS.SITEM_ISE);
        }

        /// <summary>
        /// Récupère l'URL de l'API Isuite pour le cabinet en cours
        /// </summary>
        public string RecupererUrlAPI()
        {
            // The API base URL; VerifierValiditeUrlApi appends "/informations" to it.
            return RecupererUrlWeb(BRIDATOEnumApplicationIIS.ISUITE_API);
        }

        /// <summary>
        /// URL d'i-Suite Expert du cabinet (RecupererUrliIxviNex), null si elle n'est pas paramétrée.
        /// </summary>
        public Uri getUrlIsuite()
        {
            // Goes through RecupererUrlWeb, so it can still throw when the portal parameter is
            // malformed or CNX is missing.
            string url = RecupererUrliIxviNex();
            // An empty or null result becomes null instead of an exception; any other value must
            // parse as an absolute URI.
            return string.IsNullOrEmpty(url) ? null : new Uri(url);
        }

        /// <summary>
        /// Supprime les sessions web ouvertes avant aujourd'hui (jetons de session et leurs
        /// variables) ; les liens envoyés par e-mail restent.
        /// </summary>
        public static int EpureSession(BRIDATOBddDiaClientCnx cnx)
        {
            // The cutoff is the server date at midnight, so every session opened on an earlier day
            // is removed and today's sessions stay; the count comes straight from
            // SupprimerSessionsAnterieures.
            return new BRIDATOTableWeb_identity(cnx).SupprimerSessionsAnterieures(cnx.getDateHeureServer().Date);
        }

        public string RecupererUrlWeb(BRIDATOEnumApplicationIIS? application = null)
        {
            string urlPortail = cnxDia.parametresWeb.getParam("URL", "IIXVINEX", false);

            // A missing parameter is not an error here: callers get null and decide what to do
            // with it.
            if (string.IsNullOrEmpty(urlPortail))
            {
                return null;
            }
            // A value that is present but not an absolute URI raises an exception, whereas an
            // absent value returns null.
            if (!Uri.TryCreate(urlPortail, UriKind.Absolute, out Uri uri))
            {
                throw new BRIDATO.Util.BRIDATOException("Le format de l'url du portail défini dans les paramètres est incorrect");
            }

            StringBuilder sbUrl = new StringBuilder();

            sbUrl.AppendFormat("{0}{1}{2}", uri.Scheme, Uri.SchemeDelimiter, uri.Host);

            // The port is written only when it differs from the scheme's default (443 for https,
            // 80 for http), so a default port never appears in the result.
            if (!uri.IsDefaultPort)
            {
                sbUrl.Append($":{uri.Port}");
            }

            //On ajoute le cabinet pour les applications qui sont mutlis bases en paramètres
            if (string.IsNullOrEmpty(cnxDia.CNX)) { throw new BRIDATO.Util.BRIDATOException("Aucun CNX n'est défini dans les paramètres web de votre base"); }

            // CNX has already been checked as non-empty on the line above; lowercasing keeps the
            // path segment the same whatever case is stored in the parameters.
            sbUrl.AppendFormat("/{0}", cnxDia.CNX.ToLower());

            if (application != null)
            {
                // The description is appended as-is with no separator, so any leading slash must
                // come from the description text itself.
                sbUrl.AppendFormat("{0}", BRIDATO.Util.BRIDATOChaine.getEnumDescription(application));
            }
            return sbUrl.ToString();
        }

        #region Vérification de la validité de l'url
        /// <summary>
        /// Returns true only when the API's "/informations" endpoint answers with a success status,
        /// and messageErreur is then null. Every failure, including an exception during the call,
        /// returns false with a user-facing French message.
        /// </summary>
        public bool VerifierValiditeUrlApi(out string messageErreur)
        {
            try
            {
                string urlIse = RecupererUrlAPI();
                if (string.IsNullOrEmpty(urlIse))
                {
                    messageErreur = "L'url d'i-Suite Expert n'est pas paramétrée.";
                    return false;
                }

                // EstUrlValide returns an AccessibiliteUrl carrying the HTTP status, a business
                // error code and the server message, which are read below.
                BRIDATOMetierEspaceClients metier = new BRIDATOMetierEspaceClients(cnxDia);

                AccessibiliteUrl resultatVerificationAccessibiliteURL = metier.EstUrlValide(urlIse + "/informations");
                messageErreur = null;
                if (!resultatVerificationAccessibiliteURL.IsSuccessStatusCode)
                {
                    // Only a 400 answer is read as a business refusal whose CodeErreurMetier picks
                    // the message. Other statuses report the raw status and server message.
                    if (resultatVerificationAccessibiliteURL.StatusCode == 400)
                    {
                        switch (resultatVerificationAccessibiliteURL.CodeErreurMetier)
                        {
                            case 501:
                                messageErreur = "L'url paramétrée pour i-Suite Expert est mal formatée.";
                                break;
                            case 502:
                                messageErreur = "L'url paramétrée pour i-Suite Expert n'est pas sécurisée, le protocole HTTPS est obligatoire.";
                                break;
                            case 503:
                                messageErreur = "L'url paramétrée pour i-Suite Expert ne doit pas contenir de port spécifique.";
                                break;
                            default:
                                messageErreur = $"L'url paramétrée pour i-Suite Expert est invalide.";
                                break;
                        }
                    }
                    else
                    {
                        messageErreur = $"La vérification de l'URL d'i-Suite Expert à rencontré un problème - Statut serveur : {resultatVerificationAccessibiliteURL.StatusCode} - Message : {resultatVerificationAccessibiliteURL.Message}.";
                    }
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Exceptions from the URL build, for example a malformed portal parameter or a
                // missing CNX, also end here as a false result.
                messageErreur = $"La vérification de l'URL d'i-Suite Expert à rencontré un problème: {e.Message}.";
                return false;
            }
        }
        #endregion

        #region Récupère la bannière du cabinet
        /// <summary>
        /// Extracts the company's SOC_BLOB_BANNER blob to "&lt;code&gt;_banner.png" in the
        /// temporary folder on every call. It returns the relative web path, or an empty string
        /// (not null) when the company or the blob is missing.
        /// </summary>
        public string getBannerCabinet(string sSocCode)
        {
            BRIDATOTableSociete tSociete = new BRIDATOTableSociete(cnx);
            BRIDATOEnrSociete enrSociete = tSociete.SelectUnEnregistrement(sSocCode);
            string urlLogoCabinet;
            if (enrSociete != null)
            {
                // The file path is built with a backslash separator inside the per-database
                // temporary directory named after GenererIdentifiantBase.
                FileInfo oFileLogoCabinet = new FileInfo(BRIDATO.Util.BRIDATOFile.RecupererRepertoireTemporaire(cnx.GenererIdentifiantBase(), string.Empty, true).FullName + "\\" + enrSociete.sCode + "_banner.png");
                if (tSociete.getBlob(enrSociete, "SOC_BLOB_BANNER", oFileLogoCabinet))
                {
                    // The returned path uses forward slashes and the same base identifier,
                    // matching the file just written.
                    urlLogoCabinet = @"Temp/" + cnx.GenererIdentifiantBase() + @"/" + enrSociete.sCode + "_banner.png";
                }
                else
                {
                    urlLogoCabinet = "";
                }
            }
            else
            {
                urlLogoCabinet = "";
            }
            return urlLogoCabinet;
        }
        #endregion

        #region Récupère le logo du cabinet
        /// <summary>
        /// A null or empty code returns null without a query; an unknown code gives a null record,
        /// which the internal method also turns into null.
        /// </summary>
        public string RecupererLogoCabinet(string codeSociete)
        {
            if (string.IsNullOrEmpty(codeSociete))
            {
                return null;
            }

            var societe = new BRIDATOTableSociete(cnx).SelectUnEnregistrement(codeSociete);

            return RecupererLogoCabinet(societe);
        }

        /// <summary>
        /// Mobile variant of RecupererLogoCabinet; it follows the same null rules but reads a
        /// different blob column.
        /// </summary>
        public string RecupererLogoMobileCabinet(string codeSociete)
        {
            if (string.IsNullOrEmpty(codeSociete))
            {
                return null;
            }

            var societe = new BRIDATOTableSociete(cnx).SelectUnEnregistrement(codeSociete);
            return RecupererLogoMobileCabinet(societe);
        }

        /// <summary>
        /// Reads the SOC_BLOB_ISUITE column and writes "&lt;code&gt;.png".
        /// </summary>
        public string RecupererLogoCabinet(BRIDATOEnrSociete enrSociete)
        {
            return RecupererLogoCabinetInterne(enrSociete, "SOC_BLOB_ISUITE", string.Empty);
        }

        /// <summary>
        /// Reads the SOC_BLOB_ISUITE_MOBILE column and writes "&lt;code&gt;_mobile.png", so desktop
        /// and mobile logos never overwrite each other.
        /// </summary>
        public string RecupererLogoMobileCabinet(BRIDATOEnrSociete societe)
        {
            return RecupererLogoCabinetInterne(societe, "SOC_BLOB_ISUITE_MOBILE", "_mobile");
        }

        public FileInfo RecupererFileInfoLogoCabinet(BRIDATOEnrSociete societe)
        {
            // Called first so that the .png is extracted or refreshed before a FileInfo is
            // returned for it.
            string cheminLogo = RecupererLogoCabinetInterne(societe, "SOC_BLOB_ISUITE", string.Empty);
            string tempFolder = BRIDATO.Util.BRIDATOFile.RecupererRepertoireTemporaire(cnx.GenererIdentifiantBase(), string.Empty, true).FullName;

            if (string.IsNullOrEmpty(cheminLogo))
            {
                return null;
            }
            // Path.Combine returns its second argument when that argument is rooted, so the result
            // is the temp folder followed by \<code>.png, which is the same file the internal
            // method writes.
            return new System.IO.FileInfo(Path.Combine(tempFolder, $@"{tempFolder}\{societe.sCode}.png"));
        }

        /// <summary>
        /// Shared worker for both logo variants. It reuses the cached .png when it exists and
        /// ComparerLogoMD5 reports that it matches the blob. Otherwise it extracts the blob to a
        /// .tmp file and swaps it into place, returning the relative web path on success and null
        /// on any failure.
        /// </summary>
        private string RecupererLogoCabinetInterne(BRIDATOEnrSociete enrSociete, string nomRubriqueBlob, string suffixeFichier)
        {
            if (enrSociete == null)
            {
                return null;
            }
            BRIDATOTableSociete tSociete = new BRIDATOTableSociete(cnx);

            string repertoireTemp = BRIDATO.Util.BRIDATOFile.RecupererRepertoireTemporaire(cnx.GenererIdentifiantBase(), string.Empty, true).FullName;
            FileInfo fichierLogo = new FileInfo(Path.Combine(repertoireTemp, $@"{enrSociete.sCode}{suffixeFichier}.png"));

            // When the cache check passes, nothing is written and the database blob is not
            // extracted again.
            if (fichierLogo.Exists && tSociete.ComparerLogoMD5(enrSociete, fichierLogo, nomRubriqueBlob))
            {
                return string.Format(@"Temp/{0}/{1}{2}.png", cnx.GenererIdentifiantBase(), enrSociete.sCode, suffixeFichier);
            }

            // Extracting to a separate .tmp file leaves any existing .png untouched until the
            // swap.
            FileInfo tempFile = new FileInfo(Path.Combine(repertoireTemp, $@"{enrSociete.sCode}{suffixeFichier}.tmp"));

            // A missing record or an empty blob returns null, and nothing in the temporary folder
            // is changed.
            if (!tSociete.getBlob(enrSociete, nomRubriqueBlob, tempFile))
            {
                return null;
            }

            // Up to five attempts. A failure on attempts 0 to 3 waits 200 ms and tries again, and
            // a failure on the fifth attempt returns null.
            for (int tentatives = 0; tentatives < 5; tentatives++)
            {
                try
                {
                    if (fichierLogo.Exists)
                    {
                        // File.Replace with no backup file overwrites the existing .png with the
                        // .tmp contents and removes the .tmp file.
                        File.Replace(tempFile.FullName, fichierLogo.FullName,null);
                    }
                    else
                    {
                        // With no existing .png, a plain move puts the extracted file in place.
                        File.Move(tempFile.FullName, fichierLogo.FullName);
                    }
                    return string.Format(@"Temp/{0}/{1}{2}.png", cnx.GenererIdentifiantBase(), enrSociete.sCode, suffixeFichier);
                }
                catch (Exception) when (tentatives < 4)
                {
                    System.Threading.Thread.Sleep(200);
                    continue;
                }
                catch (Exception)
                {
                    return null;
                }
                finally
                {

                    // Runs after every attempt, whether it succeeded or failed. Refresh reloads
                    // the file state, and any .tmp file still present is deleted.
                    tempFile.Refresh();
                    if (tempFile.Exists)
                    {
                        tempFile.Delete();
                    }
                }
            }
            return null;
        }
        #endregion

        #region Récupère la photo
        /// <summary>
        /// Branches on the record's runtime type: a collaborator photo goes to
        /// "Col_&lt;code&gt;_photo.png", an address logo to "Adr_&lt;code&gt;_logo.png", and a
        /// correspondent photo to "Cor_&lt;idId&gt;_photo.png". Any other type, or any exception,
        /// gives null.
        /// </summary>
        public string RecupererPhoto(Object enr)
        {
            if (enr == null)
            {
                return null;
            }
            try
            {
                var fileInfoRep = BRIDATO.Util.BRIDATOFile.RecupererRepertoireTemporaire(cnx.GenererIdentifiantBase(), string.Empty, true);
                // If no directory comes back, safeRep is null and Path.Combine throws; the catch
                // below then turns that into a null result.
                string safeRep = fileInfoRep?.FullName;

                #region Contact
                if (enr is BRIDATOEnrCollab)
                {
                    BRIDATOEnrCollab enrCollab = enr as BRIDATOEnrCollab;
                    FileInfo filePhoto = new FileInfo(Path.Combine(safeRep, @"Col_" + enrCollab.sCode + @"_photo.png"));
                    // For collaborators, only a successful extraction counts; a file left from an
                    // earlier call is not accepted on its own.
                    if (new BRIDATOMetierCollab(cnxDia).RecupererPhoto(enrCollab, filePhoto))
                    {
                        return @"Temp/" + cnx.GenererIdentifiantBase() + @"/Col_" + enrCollab.sCode + @"_photo.png";
                    }
                }
                #endregion
                #region Logo
                else if (enr is BRIDATOEnrAdresse)
                {
                    BRIDATOEnrAdresse enrAdresse = enr as BRIDATOEnrAdresse;
                    FileInfo filePhoto = new FileInfo(Path.Combine(safeRep, @"Adr_" + enrAdresse.sCode + @"_logo.png"));
                    // For addresses, a logo file already in the temporary folder is enough, even
                    // when this extraction returns false.
                    if (new BRIDATOMetierDossier(cnxDia).RecupererLogo(enrAdresse, filePhoto) || filePhoto.Exists)
                    {
                        return @"Temp/" + cnx.GenererIdentifiantBase() + @"/Adr_" + enrAdresse.sCode + @"_logo.png";
                    }
                }
                #endregion
                #region Correspondant
                else if (enr is BRIDATOEnrCorresp)
                {
                    BRIDATOEnrCorresp enrCorresp = enr as BRIDATOEnrCorresp;
                    // Correspondents are keyed by their numeric id rather than a code.
                    FileInfo filePhoto = new FileInfo(Path.Combine(safeRep, string.Format(@"Cor_{0}_photo.png", enrCorresp.idId)));
                    // Like addresses, an existing file is accepted when the extraction returns
                    // false.
                    if (new BRIDATOMetierCorresp(cnxDia).RecupererPhoto(enrCorresp, filePhoto) || filePhoto.Exists)
                    {
                        return string.Format(@"Temp/{0}/Cor_{1}_photo.png", cnx.GenererIdentifiantBase(), enrCorresp.idId);
                    }
                }
                #endregion

            }
            catch
            {
                // Ne devrait pas générer d'erreur car le fichier photo existe ou pas forcément
                // Dans ce cas on ignore la récupération de la photo/logo
            }
            return null;
        }
        #endregion

        #region iSuite
        /// <summary>
        /// Connaitre le paramètre système nous autorisant la connexion pour l'accueil du formulaire "formulaire externe" avec identifiant cabinet sur côté client de l'i-Suite
        /// </summary>
        public bool isFormExtAutorise()
        {
            // Reads the AUTORISE_CNX_FORMULAIRE flag of the SECURITE section from the web
            // parameters.
            return cnxDia.parametresWeb.getParamBool("SECURITE", "AUTORISE_CNX_FORMULAIRE", false);
        }
        /// <summary>
        /// Connaitre le paramètre système nous autorisant le translation en temps réel sur côté client de l'i-Suite
        /// </summary>
        public bool isTranslate()
        {
            // Reads the TRANSLATE flag of the GENERAL section from the web parameters.
            return cnxDia.parametresWeb.getParamBool("GENERAL", "TRANSLATE", false);
        }
        #endregion

        #region Demande de Réinitialisation du Mot de Passe
        /// <summary>
        /// Looks up the code in a fixed order: web user by email, then collaborator by code, then
        /// address by code. A reset email goes to the first match. An unknown code sends nothing
        /// and raises no error. code must not be null, because IndexOf is called on it.
        /// </summary>
        public void DemanderChangementMotDePasse(string code)
        {
            // on va chercher en premier dans les comptes clients
            BRIDATOEnrWebuser_isuite enrWebuser = null;
            // The "@" must appear after the first character: "a@b" gives index 1 and goes to the
            // web-user lookup, while "@x" gives index 0 and skips it.
            if (code.IndexOf("@") > 0)
            {
                long lIdAdr;
                new BRIDATOTableWebuser_adresse(cnx).isUtilisateurValide(code, out enrWebuser, out lIdAdr, true);

                if (enrWebuser != null)
                {
                    // The web user's email is merged with the folder found from the address id
                    // that isUtilisateurValide returned.
                    BRIDATOEnrAdresse enrAdr =  new BRIDATOTableAdresse(cnx).getDossier(lIdAdr, true);
                    EnvoyerChangementMotDePasse(enrWebuser, enrAdr);
                }
            }
            //Sinon, on va chercher dans les collaborateurs connexion web
            if (enrWebuser == null)
            {
                BRIDATOEnrCollab enrCollab = new BRIDATOTableCollab(cnx).SelectUnEnregistrement(code);

                if (enrCollab != null)
                {
                    EnvoyerChangementMotDePasse(enrCollab);
                }
                //Sinon, on va chercher dans les comptes clients sans mot de passe
                else
                {
                    BRIDATOEnrAdresse enrAdr = new BRIDATOTableAdresse(cnx).getDossier(code, true);
                    if (enrAdr != null)
                    {
                        EnvoyerChangementMotDePasse(enrAdr);
                    }
                }
            }
        }

        /// <summary>
        /// Matches on the exact runtime type, so a subclass of any of the three record types
        /// matches no branch and sends nothing. Within each branch, the template must be loaded,
        /// then merged, then sent, because the email service keeps state between those calls.
        /// </summary>
        private void EnvoyerChangementMotDePasse(object destinataire, BRIDATOEnrAdresse dossier = null)
        {
            BRIDATOMetierEmail metier = new BRIDATOMetierEmail(cnxDia);

            if (destinataire.GetType() == typeof(BRIDATOEnrWebuser_isuite))
            {
                BRIDATOEnrWebuser_isuite webUser = (BRIDATOEnrWebuser_isuite)destinataire;
                metier.RecupererModeleEmail(BRIDATOEnumModeleEmail._USER_RESET_MDP, null);
                metier.FusionnerEmail(webUser, dossier);
                metier.PreparerEtEnvoyerEmail(new string[] { webUser.sEmail });
            }
            else if (destinataire.GetType() == typeof(BRIDATOEnrAdresse))
            {
                BRIDATOEnrAdresse adr = (BRIDATOEnrAdresse)destinataire;

                // An address without portal authorization raises an exception for the caller
                // instead of failing silently.
                if (!adr.isIsuiteAutorise())
                {
                    throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à vous connecter à iIxviNex. Veuillez contacter votre administrateur.");
                }

                // An address with no email address is skipped without an error.
                if (!string.IsNullOrEmpty(adr.sEmail))
                {
                    metier.RecupererModeleEmail(BRIDATOEnumModeleEmail._DOSSIER_RESET_MDP, null);
                    metier.FusionnerEmail(adr);
                    metier.PreparerEtEnvoyerEmail(new string[] { adr.sEmail });
                }
            }
            else if (destinataire.GetType() == typeof(BRIDATOEnrCollab))
            {
                BRIDATOEnrCollab col = (BRIDATOEnrCollab)destinataire;

                // A collaborator whose web access is blocked raises an exception before the
                // collaborator type is checked.
                if (col.iModecnxweb == (int)BRIDATOEnumCollabModeCnxWeb._ACCES_WEB_BLOQUE)
                {
                    throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à vous connecter au portail web. Veuillez contacter votre administrateur.");
                }

                // RESSOURCE collaborators may not reset their password from the portal, even when
                // web access is open.
                if (col.iType == (int)BRIDATOEnrCollab.BRIDATOEnumType.RESSOURCE)
                {
                    throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à changer de mot de passe depuis le portail web. Veuillez contacter votre administrateur.");
                }

                if (col != null && !string.IsNullOrEmpty(col.sEmail))
                {
                    metier.RecupererModeleEmail(BRIDATOEnumModeleEmail._COLLAB_RESET_MDP, null);
                    metier.FusionnerEmail(col);
                    metier.PreparerEtEnvoyerEmail(new string[] { col.sEmail });
                }
            }
        }
        #endregion Demande de Réinitialisation du Mot de Passe

        #region Demande de Liaison
        /// <summary>
        /// Picks the recipient and the sender from the connection type. A collaborator gets its
        /// company as sender, and a client folder gets its own company. A web user is taken from
        /// its first linked address, and that address's folder is the sender. A
        /// CONFIRMATION_LIAISON_COMPTE token is then generated for the recipient before the email
        /// is sent.
        /// </summary>
        public void DemanderConfirmationLiaison(string code, BRIDATOEnumTypeConnexion identiteType, string emailFournisseur, BRIDATOEnumOrigineOauthJeton fournisseur)
        {
            object destinataire = null;
            object expediteur = null;
            switch (identiteType)
            {
                case BRIDATOEnumTypeConnexion.Collaborateur:
                    var collaborateur = new BRIDATOMetierCollab(cnxDia).RecupererCollaborateur(code, true);
                    destinataire = collaborateur;
                    expediteur = collaborateur.oSociete;
                    break;
                case BRIDATOEnumTypeConnexion.Client:
                    var dossier = new BRIDATOMetierDossier(cnxDia).getDossier(code, false);
                    destinataire = dossier;
                    expediteur = dossier.oSociete;
                    break;
                case BRIDATOEnumTypeConnexion.Utilisateur:
                    // For web users, code is passed to RecupererLiaisonsUtilisateur, and only the
                    // first link found is used for both the recipient and the sender.
                    var adressesLiees = new BRIDATOTableWebuser_adresse(cnx).RecupererLiaisonsUtilisateur(code);
                    destinataire = adressesLiees?.First().oWebuser_isuite;
                    expediteur = new BRIDATOMetierDossier(cnxDia).getDossier(adressesLiees.First().idAdr, false);
                    break;
            }

            // The provider's email and the provider enum's member name travel with the token as
            // extra data.
            var donnees = new Dictionary<string, string> { { "EMAIL_FOURNISSEUR", emailFournisseur }, { "FOURNISSEUR", fournisseur.ToString() } };
            new BRIDATOTableWeb_identity(cnxDia).GenererJetonIdentification(destinataire, BRIDATOEnumModeJeton.CONFIRMATION_LIAISON_COMPTE, donnees);

            EnvoyerEmailLiaison(destinataire, expediteur);
        }

        /// <summary>
        /// Unlike the reset flow, each branch only prepares the email, and one EnvoyerEmail call at
        /// the end sends it. That final call runs even when no branch prepared anything, for
        /// example for an address with no email address. The merge receives the sender first and
        /// the recipient second.
        /// </summary>
        private void EnvoyerEmailLiaison(object destinataire, object expediteur)
        {
            BRIDATOMetierEmail metier = new BRIDATOMetierEmail(cnxDia);

            if (destinataire.GetType() == typeof(BRIDATOEnrWebuser_isuite))
            {
                BRIDATOEnrWebuser_isuite webUser = (BRIDATOEnrWebuser_isuite)destinataire;
                metier.RecupererModeleEmail(BRIDATOEnumModeleEmail.IDENTIFICATION_CONFIRMATION_WEBUSER_h, null);
                metier.FusionnerEmail(expediteur, webUser);
                metier.PreparerEmail(new string[] { webUser.sEmail });
            }
            else if (destinataire.GetType() == typeof(BRIDATOEnrAdresse))
            {
                BRIDATOEnrAdresse adr = (BRIDATOEnrAdresse)destinataire;
                if (!string.IsNullOrEmpty(adr.sEmail))
                {
                    metier.RecupererModeleEmail(BRIDATOEnumModeleEmail.IDENTIFICATION_CONFIRMATION_CLIENT_h, null);
                    metier.FusionnerEmail(expediteur, destinataire);
                    metier.PreparerEmail(new string[] { adr.sEmail });
                }
            }
            else if (destinataire.GetType() == typeof(BRIDATOEnrCollab))
            {
                BRIDATOEnrCollab col = (BRIDATOEnrCollab)destinataire;

                // A blocked collaborator returns here, so in this flow, and only here,
                // EnvoyerEmail is never reached.
                if (col.iModecnxweb == (int)BRIDATOEnumCollabModeCnxWeb._ACCES_WEB_BLOQUE)
                {
                    return;
                }

                if (col != null && !string.IsNullOrEmpty(col.sEmail))
                {
                    metier.RecupererModeleEmail(BRIDATOEnumModeleEmail.IDENTIFICATION_CONFIRMATION_COLLABORATEUR_h, null);
                    metier.FusionnerEmail(expediteur, col);
                    metier.PreparerEmail(new string[] { col.sEmail });
                }
            }

            metier.EnvoyerEmail();
        }
        #endregion

        #region 2fa
        /// <summary>
        /// Builds and saves a web connection record. The address is the one passed in, or else the
        /// current connection's address. Who is recorded depends on the connection mode, and the
        /// method returns whatever SauvegardeEnregistrement returns.
        /// </summary>
        public BRIDATOEnrWeb_connexion AjouterWebConnexion(BRIDATOEnumOptionWeb option, BRIDATOEnrAdresse dossier = null, bool mobile = false)
        {
            BRIDATOEnrWeb_connexion enrCon = new BRIDATOEnrWeb_connexion();
            enrCon.idAdr = dossier?.idId ?? cnxDia.adresseEnCours.idId;
            enrCon.iOption = (int)option;
            enrCon.bMobile = mobile;

            switch (cnxDia.Mode)
            {
                case BRIDATOEnumTypeConnexion.Utilisateur:
                    enrCon.idWuser = cnxDia.webuserEnCours.idId;
                    enrCon.sCol = string.Empty;
                    break;
                case BRIDATOEnumTypeConnexion.Collaborateur:
                    enrCon.idWuser = 0;
                    // For collaborators the web-user id is 0 and the collaborator code identifies
                    // the session.
                    enrCon.sCol = cnxDia.collabEnCours.sCode;
                    break;
                case BRIDATOEnumTypeConnexion.Client:
                    // For client connections, the web-user id is stored only when the current web
                    // user has the Administrateur role; otherwise it is 0.
                    enrCon.idWuser = cnxDia.webuserEnCours != null && cnxDia.webuserEnCours.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur) ? cnxDia.webuserEnCours.idId : 0;
                    enrCon.sCol = string.Empty;
                    break;
            }
            return new BRIDATOTableWeb_connexion(cnx).SauvegardeEnregistrement(enrCon);
        }

        /// <summary>
        /// Depends only on the identifier and the default VersionHash, so the secret is recomputed
        /// on every call and never stored by this class.
        /// </summary>
        private string GenererClefSecrete(string identifiant)
        {
            //le compte ne devra avoir qu'un seul code TOTP de principale, peu importe le periphérique et la page du portail web, le code doit être le même
            //( Pour l'utilisateur web, c'est </ email > , pour le collaborateur dia, c'est </ sCode > )
            return BRIDATO.Util.BRIDATOCryptographie.GenererHash(identifiant, default(VersionHash));
        }

        /// <summary>
        /// Produces a six-digit code from an HMAC-SHA1 of the current time window. A window lasts
        /// 300 s for INSCRIPTION and 3000 s for every other type. With verifierPrecedent, the time
        /// is moved back one window first, which gives the previous code.
        /// </summary>
        public string GenererTOTP(string identifiant, BRIDATOEnumTypeTOTP type, bool verifierPrecedent = false)
        {
            int delaiSecondes = type == BRIDATOEnumTypeTOTP.INSCRIPTION ? 300 : 3000;
            //A chaque intervalle, on génère un code a 6 digits différent, 
            //Si il y a un écart d'un intervalle avec l'heure du serveur, on acceptera le jeton précédent

            //Génération de la clef secrete
            string clefSecrete = GenererClefSecrete(identifiant);//Génération de la clef secrete

            //Génération du décallage horaire secondelement
            //L'époque actuelle (c'est à dire l'heure actuelle en nombre de temps passé depuis le 1 janvier 1970)
            //on divise par l'intervalle du TOTP, ce qui est non sensible au changement d'heure
            byte[] time = BitConverter.GetBytes((verifierPrecedent ? DateTimeOffset.Now.ToUnixTimeSeconds() - delaiSecondes : DateTimeOffset.Now.ToUnixTimeSeconds()) / delaiSecondes);
            // BitConverter writes the counter little-endian on little-endian machines; reversing
            // it gives the big-endian 8-byte counter that the HMAC input expects.
            Array.Reverse(time);
            // The key is the ASCII bytes of the hash string itself, not a decoded binary value.
            byte[] clef = Encoding.ASCII.GetBytes(clefSecrete);
            byte[] hash = new HMACSHA1
            {
                Key = clef
            }.ComputeHash(time);
            // The low 4 bits of the last hash byte give an offset from 0 to 15, so the four bytes
            // read from it always fit inside the 20-byte SHA-1 output.
            int offset = hash[hash.Length - 1] & 0xf;
            // Convert the 4 bytes into an integer, ignoring the sign.
            int binaire = ((hash[offset] & 0x7f) << 24 | (hash[offset + 1] & 0xff) << 16 | (hash[offset + 2] & 0xff) << 8 | (hash[offset + 3] & 0xff)) % 1000000;

            // divisor is 10^6, the same modulus already applied above, so this second remainder
            // leaves the value unchanged.
            int divisor = (int)Math.Pow(10, 6);
            int otp = binaire % divisor;

            //Il nous retourne un TOTP de 6 digits
            return otp.ToString().PadLeft(6, '0');
        }

        /// <summary>
        /// Validates a code in two steps. First, a code already recorded for this identity is
        /// rejected. Then the code must equal the current or the previous window's code for the
        /// identity's identifier. An accepted code is stored with its time and IP, so the same
        /// identity can never use it again.
        /// </summary>
        public bool VerifierTotp(object identite, string totp, BRIDATOEnumTypeTOTP typeTotp)
        {
            BRIDATOTableWeb_connexion_2fa tWeb_connexion_2fa = new BRIDATOTableWeb_connexion_2fa(cnxDia);
            BRIDATOFiltreWeb_connexion_2fa filtreRecupererCodesDejaUtilisesParNotreIdentite = new BRIDATOFiltreWeb_connexion_2fa();
            string identifiant = string.Empty;

            #region En premier, check que le TOTP saisi n'est pas déjà utilisé par la même identité
            //voila l'identite utilisée pour le filtre, on prend son adresse mail, ou son code unique.
            if (identite.GetType() == typeof(BRIDATOEnrCollab))
            {
                BRIDATOEnrCollab collab = (BRIDATOEnrCollab)identite;
                identifiant = collab.sCode;
                filtreRecupererCodesDejaUtilisesParNotreIdentite.CodeCollaborateur = collab.sCode;
            }
            else if (identite.GetType() == typeof(BRIDATOEnrWebuser_isuite))
            {
                BRIDATOEnrWebuser_isuite webUser = (BRIDATOEnrWebuser_isuite)identite;
                identifiant = webUser.sEmail;
                filtreRecupererCodesDejaUtilisesParNotreIdentite.IdUtilisateur = webUser.idId;
            }
            else if (identite.GetType() == typeof(BRIDATOEnrAdresse))
            {
                BRIDATOEnrAdresse adresse = (BRIDATOEnrAdresse)identite;
                identifiant = adresse.sCode;
                filtreRecupererCodesDejaUtilisesParNotreIdentite.IdAdresse = adresse.idId;
            }
            filtreRecupererCodesDejaUtilisesParNotreIdentite.Totps = new string[] { totp };

            //Comme vole les TOTP sont dans la même fenetre, on vérifie que le TOTP utilisé, n'a jamais été utilisé par la même identité
            if (tWeb_connexion_2fa.RecupererConnexion2fa(filtreRecupererCodesDejaUtilisesParNotreIdentite).FirstOrDefault() != null)
            {
                return false;
            }
            #endregion

            #region En second, autentifier le TOTP
            // Accepting the previous window as well tolerates a code entered just after a window
            // boundary. With a 300 s window, a code issued at t=599 is still accepted at t=600.
            string totpActuel = GenererTOTP(identifiant, typeTotp);
            string totpPrecedent = GenererTOTP(identifiant, typeTotp, true);
            if (string.Equals(totpActuel, totp) || string.Equals(totpPrecedent, totp))
            {
                //on ajoute le totp utilisé pour la même identité
                BRIDATOEnrWeb_connexion_2fa webConnexion_2fa = new BRIDATOEnrWeb_connexion_2fa();
                webConnexion_2fa.sTotp = totp;
                webConnexion_2fa.timestpTimestp = DateTime.Now;
                webConnexion_2fa.sIp = cnxDia.IP;

                if (identite.GetType() == typeof(BRIDATOEnrCollab))
                {
                    webConnexion_2fa.sCol = ((BRIDATOEnrCollab)identite).sCode;
                }
                else if (identite.GetType() == typeof(BRIDATOEnrWebuser_isuite))
                {
                    webConnexion_2fa.idWuser = ((BRIDATOEnrWebuser_isuite)identite).idId;
                }
                else if (identite.GetType() == typeof(BRIDATOEnrAdresse))
                {
                    webConnexion_2fa.idAdr = ((BRIDATOEnrAdresse)identite).idId;
                }
                // Saved only after a successful match, so rejected attempts leave no record that
                // could block a later valid code.
                tWeb_connexion_2fa.SauvegardeEnregistrement(webConnexion_2fa);
                return true;
            }
            #endregion

            return false;
        }
        #endregion

        /// <summary>
        /// Uses the same lookup order as DemanderChangementMotDePasse but returns the match instead
        /// of sending an email. The result is a web user, a collaborator or an address record, the
        /// types VerifierTotp branches on, or null when nothing matches.
        /// </summary>
        public object RecupererIdentite(string code)
        {
            // on va chercher en premier dans les comptes clients
            BRIDATOEnrWebuser_isuite enrWebuser = null;
            // As in the reset flow, only a code with an "@" after its first character goes to the
            // web-user lookup.
            if (code.IndexOf("@") > 0)
            {
                long lIdAdr;
                new BRIDATOTableWebuser_adresse(cnx).isUtilisateurValide(code, out enrWebuser, out lIdAdr, true);

                if (enrWebuser != null)
                {
                    return enrWebuser;
                }
            }
            //Sinon, on va chercher dans les collaborateurs connexion web
            if (enrWebuser == null)
            {
                BRIDATOEnrCollab enrCollab = new BRIDATOTableCollab(cnx).SelectUnEnregistrement(code);

                if (enrCollab != null)
                {
                    return enrCollab;
                }
                //Sinon, on va chercher dans les comptes clients sans mot de passe
                else
                {
                    BRIDATOEnrAdresse enrAdr = new BRIDATOTableAdresse(cnx).getDossier(code, true);
                    if (enrAdr != null)
                    {
                        return enrAdr;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sends the second-factor email to the identity of the current connection, checking web
        /// user first, then client folder, then collaborator. Web users are sent the email without
        /// any check on their address, while the other two are skipped when their email address is
        /// empty.
        /// </summary>
        public void EnvoyerEmailSecondFacteur()
        {
            BRIDATOMetierEmail metier = new BRIDATOMetierEmail(cnxDia);
            if (cnxDia.estUnUtilisateur)
            {
                metier.RecupererModeleEmail(BRIDATOEnumModeleEmail.WEBUSER_CODE_2FA, null);
                metier.FusionnerEmail(cnxDia.webuserEnCours, cnxDia.adresseEnCours);
                metier.PreparerEtEnvoyerEmail(new string[] { cnxDia.webuserEnCours.sEmail });
            }
            else if (cnxDia.estUnDossier && !string.IsNullOrEmpty(cnxDia.adresseEnCours.sEmail))
            {
                metier.RecupererModeleEmail(BRIDATOEnumModeleEmail.CLIENT_CODE_2FA, null);
                metier.FusionnerEmail(cnxDia.adresseEnCours);
                metier.PreparerEtEnvoyerEmail(new string[] { cnxDia.adresseEnCours.sEmail });
            }
            else if (cnxDia.estUnCollaborateur && !string.IsNullOrEmpty(cnxDia.collabEnCours.sEmail))
            {
                metier.RecupererModeleEmail(BRIDATOEnumModeleEmail.COLLABORATEUR_CODE_2FA, null);
                metier.FusionnerEmail(cnxDia.collabEnCours);
                metier.PreparerEtEnvoyerEmail(new string[] { cnxDia.collabEnCours.sEmail });
            }
        }
    }
}
