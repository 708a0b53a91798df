/*
 * Connects the client firm to Qonto's partner onboarding. It creates the firm's API keys through a
 * bulk apps endpoint and stores them as a JSON memo parameter. It also registers a webhook, posts
 * company registrations and keeps each address's registration status in step with the remote one.
 * OnboarderAPIs is the entry point: it discards configuration with no identifier and deletes the
 * remote key when the scopes no longer match, then generates a new key and creates the webhook, in
 * that order. The onboarding HttpClient reads its headers from ConfigurationApis when it is first
 * built, so the key must exist before the first onboarding request.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.OAuth.Enums;
using BRIDATO.DiaClient.Metier.EspaceClient;
using BRIDATO.DiaClient.Metier.Qonto.Modeles;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Cabinet;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.Qonto
{
    public class BRIDATOMetierQontoOnBoarding : BRIDATOMetierQonto
    {
        #region Urls
        /// <summary>
        /// Servers for the onboarding API, production and sandbox; ClientHttpOnBoarding picks one
        /// from ModeBacASable.
        /// </summary>
        private const string qontoOnBoardingUrlApiProd = "https://thirdparty.qonto.com";
        private const string qontoOnBoardingUrlApiBacASable = "https://thirdparty-sandbox.staging.qonto.co";

        /// <summary>
        /// Servers for the registration page that RecupererLienRedirectionEnregistrement points the
        /// user to.
        /// </summary>
        private const string qontoOnBoardingUrlEnregistrementProd = "https://register-partners-js.qonto.co";
        private const string qontoOnBoardingUrlEnregistrementBacASable = "https://register-partners-js-sandbox.staging.qonto.co";

        /// <summary>
        /// Bulk apps endpoint used to create keys; SupprimerClefApi appends /delete to it for
        /// removal.
        /// </summary>
        private const string qontoCabinetUrlApi = "https://x7uq-gcdy-aidk.p7.xano.io/api:CNAxZi-O/apps/bulk";

        /// <summary>
        /// La variable d'environnement BRIDATO_URL_QONTO (ex. http://127.0.0.1:8733), si elle est
        /// définie, remplace le serveur des URL ci-dessus en gardant leur chemin.
        /// </summary>
        private static string UrlServeur(string url)
        {
            // Only the scheme, host and port come from the variable; the path of the given URL is
            // kept and the query is dropped, since AbsolutePath excludes it. For example, a
            // variable ending in "/" and an onboarding URL with path "/" both lose their trailing
            // slash, leaving just the variable's server.
            string serveur = Environment.GetEnvironmentVariable("BRIDATO_URL_QONTO");
            return string.IsNullOrEmpty(serveur) ? url : serveur.TrimEnd('/') + new Uri(url).AbsolutePath.TrimEnd('/');
        }
        #endregion

        #region Clefs Qonto
        /// <summary>
        /// Both values are decrypted once per instance, when the object is built. The cabinet key
        /// is later sent raw as the Authorization scheme, with no Bearer prefix.
        /// </summary>
        private string clefApiCabinet = BRIDATOCryptographie.BRIDATODecrypte("VRMHv/b3GtQ6dezSyAlSFCc+zuZmH2ntnxajDRRqLbhxpcqp8BxltyTmYO7K5odHrU2vYQL43fMSV5quVsRk1V6M/Pz5SgkdM8pJTgosUaZCl/mAAHLncUjVtM4AeJV3", false);
        /// <summary>
        /// Sent as the webhook secret in CreerWebhook.
        /// </summary>
        private string secretWebHooks = BRIDATOCryptographie.BRIDATODecrypte("Tiq4WCtypL+b8wRkD2RasSJ7jTenqvJJS19Xkrf5BNyHGKiLofTTqkdikVRZfIMu14HiobV3NnK4iYbzHXcM7jTNaj407wk7ikvXa0Bv38ORSbtm8VrfheH/or62vKKl", false);
        #endregion

        /// <summary>
        /// Built once per instance, on first access. The base address and headers are fixed at that
        /// moment, so later changes to ConfigurationApis or ModeBacASable do not reach this client.
        /// When ConfigurationApis is null, the header values are null.
        /// </summary>
        protected HttpClient ClientHttpOnBoarding
        {
            get
            {
                if (_clientHttpOnBoarding == null)
                {
                    _clientHttpOnBoarding = new HttpClient();
                    _clientHttpOnBoarding.BaseAddress = new Uri(UrlServeur(ModeBacASable ? qontoOnBoardingUrlApiBacASable : qontoOnBoardingUrlApiProd));
                    _clientHttpOnBoarding.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", ConfigurationApis?.OnBoardingApiJeton);
                    _clientHttpOnBoarding.DefaultRequestHeaders.Add("Qonto-Partner-Id", ConfigurationApis?.OnBoardingApiId);
                    if (ModeBacASable)
                    {
                        // The staging token is only needed for the sandbox server.
                        _clientHttpOnBoarding.DefaultRequestHeaders.Add("X-Qonto-Staging-Token", ConfigurationApis?.TokenStaging);
                    }
                }
                return _clientHttpOnBoarding;
            }
        }
        private HttpClient? _clientHttpOnBoarding;

        public BRIDATOMetierQontoOnBoarding(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {

        }

        /// <summary>
        /// Makes sure usable API keys exist for the firm, creating them and the webhook when there
        /// are none.
        /// </summary>
        public async Task OnboarderAPIs(string repertoireInstallation)
        {
            if (ConfigurationApis != null)
            {
                // With no identifier, nothing can be deleted remotely, so the configuration is
                // only dropped. If the scopes are joined with spaces (["a","b"] gives "a b") and
                // differ from ListeOAuthScopes, the remote key is deleted first and the
                // configuration is then rebuilt.
                if (ConfigurationApis.Identifiant == null)
                {
                    // Configuation inexploitable
                    ConfigurationApis = null;
                }
                else if (String.Join(" ", ConfigurationApis.Scopes) != ListeOAuthScopes)
                {
                    //on supprime l'ancienne clé et la configuration
                    await SupprimerClefApi(ConfigurationApis.Identifiant);
                    ConfigurationApis = null;
                }
            }

            if (ConfigurationApis == null)
            {
                // Prefers the firm's own logo; the bundled image under the install directory is
                // the fallback when none is found.
                FileInfo? fiLogo = new BRIDATOMetieriIxviNex(cnxDia).RecupererFileInfoLogoCabinet(cnxDia.adresseEnCours.oSociete);
                string cheminLogo = fiLogo?.FullName;
                if (String.IsNullOrEmpty(cheminLogo))
                {
                    cheminLogo = repertoireInstallation + "/web/Content/Images/Logos/iixvinex.png";
                }
                // Reads the whole file; a missing file throws here, before any remote call.
                string base64 = Convert.ToBase64String(File.ReadAllBytes(cheminLogo));
                // The webhook is created through the onboarding client, whose headers need the
                // configuration that GenererClefApi sets.
                await GenererClefApi(base64);
                await CreerWebhook();
            }
        }

        /// <summary>
        /// Creates the firm's app remotely, then stores the identifiers and secrets for the current
        /// environment. Any failure becomes a BRIDATOException after an attempt to delete a
        /// half-created key.
        /// </summary>
        private async Task GenererClefApi(string base64)
        {
            Object? exception = null;
            int etape = 0;
            HttpClient? ClientHttpCabinet;

            // Cached tokens are cleared before the keys change, as in SupprimerClefApi.
            TableOauthJeton.SupprimerJetons(BRIDATOEnumOrigineOauthJeton.BASEAPIACD);

            InformationsCreationCabinet infosCreationCabinet = new InformationsCreationCabinet();
            infosCreationCabinet.Nom = await ConstruireNomCabinet();
            infosCreationCabinet.Logo = "data:image/png;base64," + base64;
            infosCreationCabinet.UrlsRedirection = new List<string>() { UrlRetour };
            // The endpoint takes an array of apps; a single app is wrapped as {"apps":[...]}.
            StringContent payload = new StringContent("{\"apps\":[" + JsonSerializer.Serialize<InformationsCreationCabinet>(infosCreationCabinet) + "]}", Encoding.UTF8, "application/json");

            ConfigurationAPIs? configurationAPIs = null;
            try
            {
                using (ClientHttpCabinet = new HttpClient())
                {
                    ClientHttpCabinet.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(clefApiCabinet);
                    HttpResponseMessage reponse = await ClientHttpCabinet.PostAsync(new Uri(UrlServeur(qontoCabinetUrlApi)), payload);
                    if (!reponse.IsSuccessStatusCode)
                    {
                        var erreur = await reponse.Content.ReadAsStringAsync();
                        throw new Exception(MethodInfo.GetCurrentMethod().Name + " : " + reponse.StatusCode.ToString() + ";" + erreur);
                    }

                    // The response is a list with one entry per app sent, so the first entry is
                    // this firm's.
                    configurationAPIs = (await reponse.Content.ReadFromJsonAsync<List<ConfigurationAPIs>>()).FirstOrDefault();
                    if (configurationAPIs == null)
                    {
                        throw new Exception("Erreur lors de générations des clefs d'APIs business et onboarding");
                    }

                    // The response lists access for several environments; only the one matching
                    // the current mode is kept.
                    string environnement = ModeBacASable ? "sandbox" : "production";
                    ConfigurationApis = new ParametreConfigurationAPIs()
                    {
                        Identifiant = configurationAPIs.Identifiant,
                        TokenStaging = ModeBacASable ? configurationAPIs.TokenStaging : null,
                        BusinessApiId = configurationAPIs.BusinessApiAccess.FirstOrDefault(E => E.Environnement == environnement).Identifiant,
                        BusinessApiSecret = configurationAPIs.BusinessApiAccess.FirstOrDefault(E => E.Environnement == environnement).Secret,
                        OnBoardingApiId = configurationAPIs.OnBoardingApiAccess.FirstOrDefault(E => E.Environnement == environnement).Identifiant,
                        OnBoardingApiJeton = configurationAPIs.OnBoardingApiAccess.FirstOrDefault(E => E.Environnement == environnement).Token,
                        Scopes = infosCreationCabinet.Scopes
                    };
                    // Persisting the configuration lets later instances reuse the keys instead of
                    // creating new ones.
                    cnxDia.parametresWeb.setParamMemo("QONTO", "CONFIGURATION_APIS", JsonSerializer.Serialize<ParametreConfigurationAPIs>(ConfigurationApis));
                }
            }
            catch (Exception e)
            {
                exception = e;
                // Recorded rather than rethrown, so the cleanup below can run first.
                etape = 1; // Une erreur est survenue lors de la création de la clé
            }

            // Dans le cas où on a eu une erreur lors de la création, on supprime au cas où elle serai créée.
            if (etape == 1)
            {
                // ToLower makes the match case-insensitive. The name built by ConstruireNomCabinet
                // must be unique remotely, and this case raises a message asking for another name.
                if (exception is Exception eDup && eDup.Message.ToLower().Contains("duplicate record detected"))
                {
                    throw new BRIDATOException("Impossible de se connecter à QONTO. Un cabinet avec ce nom est déjà enregistré. Veuillez en choisir un autre.");
                }

                try
                {
                    // configurationAPIs is only set once the response was parsed, so the remote
                    // key is deleted only when the failure came after its creation.
                    if (configurationAPIs != null)
                    {
                        await SupprimerClefApi(configurationAPIs.Identifiant);
                    }
                }
                catch (Exception e2)
                {
                    throw new BRIDATOException("Une erreur est survenue lors de la demande de clé API auprès de Qonto ainsi que lors de sa suppression automatique. Merci de réessayer. (Détail technique : " + ((Exception)exception).Message + " ; " + e2.Message + ".");
                }

                // Every failure path throws, so the method only returns normally on success.
                throw new BRIDATOException("Une erreur est survenue lors de la demande de clé API auprès de Qonto. Merci de réessayer. (Détail technique : " + ((Exception)exception).Message + ".");
            }
        }

        /// <summary>
        /// Deletes the app with this identifier remotely and clears the stored configuration.
        /// </summary>
        private async Task SupprimerClefApi(String id)
        {
            // Invalidation des JET de l'API WEB BRIDATO sur ce cabinet stocké en cache, pour empêcher des requêtes lancées entre le moment où on désactive la clé
            // à Qonto, et où le cache parametre est mis à jour
            TableOauthJeton.SupprimerJetons(BRIDATOEnumOrigineOauthJeton.BASEAPIACD);

            // The body has the form {"ids":["<id>"]}, one identifier per call.
            StringContent payload = new StringContent("{\"ids\":[\"" + id + "\"]}", Encoding.UTF8, "application/json");

            try
            {
                using (HttpClient ClientHttpCabinet = new HttpClient())
                {
                    ClientHttpCabinet.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(clefApiCabinet);
                    // HttpRequestMessage is used because DELETE carries a JSON body here.
                    HttpRequestMessage requete = new HttpRequestMessage()
                    {
                        Content = payload,
                        Method = HttpMethod.Delete,
                        RequestUri = new Uri(UrlServeur(qontoCabinetUrlApi) + "/delete")
                    };
                    // The stored configuration is only cleared after a successful response.
                    HttpResponseMessage reponse = await ClientHttpCabinet.SendAsync(requete);
                    if (!reponse.IsSuccessStatusCode)
                    {
                        var erreur = await reponse.Content.ReadAsStringAsync();
                        throw new Exception(MethodInfo.GetCurrentMethod().Name + " : " + reponse.StatusCode.ToString() + ";" + erreur);
                    }

                    // Suppression des paramètres stockées en cache
                    cnxDia.parametresWeb.setParamMemo("QONTO", "CONFIGURATION_APIS", "");
                }
            }
            catch (Exception e)
            {
                // Every failure, including a non-success status, is wrapped the same way.
                throw new BRIDATOException("Une erreur est survenue lors de la suppression de clé API auprès de Qonto. Merci de réessayer. (Détail technique : " + e.Message + ".");
            }
        }

        /// <summary>
        /// Needs at least one argument; when both are given, enregistrement is the one sent.
        /// </summary>
        public async Task<EnregistrementResultat> CreerEnregistrement(Enregistrement? enregistrement=null, EnregistrementSocieteExistante? societeExistante=null)
        {
            if (enregistrement == null && societeExistante == null)
            {
                throw new Exception("Un enregistrement de société en création ou de société existante est requis");
            }

            String url = "/register/registrations";

            // The OAuth block asks for a token bound to the business API client. Its state is a
            // fresh random 10-character string on each call.
            EnregistrementOAuth infosOAuth = new EnregistrementOAuth()
            {
                GenererJeton = true,
                IdentifiantClient = ConfigurationApis.BusinessApiId,
                Scopes = BRIDATOMetierQonto.ListeOAuthScopes,
                Statut = BRIDATO.Util.BRIDATOChaine.genereChaineAlleatoire(10),
                UrlRedirection = UrlRetour
            };

            string contenuEnregistrement;
            if (enregistrement != null) 
            { 
                enregistrement.OAuth = infosOAuth;
                contenuEnregistrement = JsonSerializer.Serialize<Enregistrement>(enregistrement);
            }
            else
            {
                societeExistante.OAuth = infosOAuth;
                contenuEnregistrement = JsonSerializer.Serialize<EnregistrementSocieteExistante>(societeExistante);
            }

            StringContent payload = new StringContent(contenuEnregistrement, Encoding.UTF8, "application/json");
            // Uses the onboarding client, so ConfigurationApis must already hold the onboarding
            // credentials.
            HttpResponseMessage reponse = await ClientHttpOnBoarding.PostAsync(url, payload);
            if (!reponse.IsSuccessStatusCode)
            {
                var erreur = await reponse.Content.ReadAsStringAsync();
                throw new Exception(MethodInfo.GetCurrentMethod().Name + " : " + reponse.StatusCode.ToString() + ";" + erreur);
            }
            EnregistrementResultat? resultat = await reponse.Content.ReadFromJsonAsync<EnregistrementResultat>();

            // Sauvegarde de l'identifiant et du statut dans la table adresse_qonto de la base de données de le dossier client
            BRIDATOTableAdresse_qonto bridatoTableAdresse_qonto = new BRIDATOTableAdresse_qonto(cnxDia);
            // Links the remote registration to the current address, so later webhook calls can
            // find it by its identifier.
            BRIDATOEnrAdresse_qonto? adresseQonto = new BRIDATOEnrAdresse_qonto() { idAdr = cnxDia.adresseEnCours.idId, sStatutEnregistrement = resultat.Enregistrement.Statut.ToString(), sIdEnregistrement = resultat.Enregistrement.Id };
            bridatoTableAdresse_qonto.SauvegardeEnregistrement(adresseQonto);

            return resultat;
        }

        /// <summary>
        /// Returns null when the response body is empty; the URL is relative to the onboarding base
        /// address.
        /// </summary>
        private async Task<Enregistrement> RecupererEnregistrement(string identifiant)
        {
            String url = "/register/registrations/" + identifiant;
            EnregistrementResultat? resultat = await ClientHttpOnBoarding.GetFromJsonAsync<EnregistrementResultat>(url);
            return resultat?.Enregistrement;
        }

        /// <summary>
        /// Registers the callback that MiseAJourStatutEnregistrement handles through the portal's
        /// notification route.
        /// </summary>
        public async Task<Webhook> CreerWebhook()
        {
            Webhook infosWebhook = new Webhook();
            infosWebhook.Autorise = true;
            // Both dates take the local time of creation.
            infosWebhook.DateCreation = DateTime.Now;
            infosWebhook.DateMiseAJour = DateTime.Now;
            infosWebhook.Secret = secretWebHooks;
            infosWebhook.UrlRappel = UrlPortailISuite + "/Qonto/NotificationWebhook";

            String url = "/register/webhooks";

            StringContent payload = new StringContent(JsonSerializer.Serialize<Webhook>(infosWebhook), Encoding.UTF8, "application/json");
            HttpResponseMessage reponse = await ClientHttpOnBoarding.PostAsync(url, payload);
            if (!reponse.IsSuccessStatusCode)
            {
                var erreur = await reponse.Content.ReadAsStringAsync();
                throw new BRIDATOException(MethodInfo.GetCurrentMethod().Name + " : " + reponse.StatusCode.ToString() + ";" + erreur);
            }

            return await reponse.Content.ReadFromJsonAsync<Webhook>();
        }

        /// <summary>
        /// Refreshes the stored status of one registration. Either pass a webhook event, whose
        /// resource identifier locates the row, or pass the row itself.
        /// </summary>
        public async Task<BRIDATOEnrAdresse_qonto> MiseAJourStatutEnregistrement(AppelWebhook evenement, BRIDATOEnrAdresse_qonto adresseQonto)
        {
            if ((evenement == null) && (adresseQonto == null))
            {
                throw new BRIDATOException("Un des deux arguments doit être fournit pour pouvoir mettre à jour le statut d'un enregistrement Qonto");
            }

            BRIDATOTableAdresse_qonto tableAdresse_Qonto = new BRIDATOTableAdresse_qonto(cnxDia);

            if (evenement != null)
            {
                // When an event is given it takes precedence, and the row passed in is replaced by
                // the lookup result, which may be null.
                adresseQonto = tableAdresse_Qonto.RecupererParIdentifiantEnregistrementQonto(evenement.IdentifiantRessource);
            }

            if (adresseQonto != null)
            {
                // Only rows whose address still exists locally trigger a remote call.
                BRIDATOEnrAdresse? enrAdresse = new BRIDATOTableAdresse(cnxDia).SelectUnEnregistrement(adresseQonto.idAdr);
                if (enrAdresse != null)
                {
                    // On vérifie que l'adresse existe bien avant de récupérer le statut auprès de Qonto
                    Enregistrement enregistrement = await RecupererEnregistrement(adresseQonto.sIdEnregistrement);
                    // The row is saved only when the remote status differs from the stored one.
                    if (adresseQonto.sStatutEnregistrement != enregistrement.Statut.ToString())
                    {
                        adresseQonto.sStatutEnregistrement = enregistrement.Statut.ToString();
                        tableAdresse_Qonto.SauvegardeEnregistrement(adresseQonto);
                    }
                }
            }

            // Returns the row as found, or null when no row matched.
            return adresseQonto;
        }

        public string? RecupererLienRedirectionEnregistrement(String identifiant)
        {
            // Joins the registration server for the current mode with the registration identifier.
            return Path.Combine(UrlServeur(ModeBacASable ? qontoOnBoardingUrlEnregistrementBacASable : qontoOnBoardingUrlEnregistrementProd), identifiant); 
        }

        private async Task<String> ConstruireNomCabinet()
        {
            long? identifiantSociete = await new BRIDATOMetierVersion(cnxDia).RecupererAdrId();

            // Example: firm identifier 42 and licence name "Alpha" give "42 - Alpha - v2".
            return $"{identifiantSociete} - {cnxDia.parametres.getParam("LICENCE", "NOM_LICENCE")} - v2";
        }
    }
}
