/*
 * Wraps the customer-area web API for one database connection: it works out the API base address
 * from connection parameters, points a process-wide HttpClient at it, and sends URL-validity
 * checks, token orders and licence queries. Token orders and licence queries need the customer's
 * area id, which is fetched through BRIDATOMetierVersion and then kept on the instance. Failures
 * reach callers as BRIDATOException, except a failed licence request, which throws a plain
 * Exception.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Metier.EspaceClient.Erreurs.Facturation;
using BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Params;
using BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using Newtonsoft.Json;
using HttpClient = System.Net.Http.HttpClient;
using BRIDATOLicence = BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour.BRIDATOLicence;

namespace BRIDATO.DiaClient.Metier.EspaceClient
{
    public class BRIDATOMetierEspaceClients : BRIDATOMetierDia
    {
        private bool? modeBacASable;
        
        /// <summary>
        /// Shared by every instance in the process, so its BaseAddress is whatever the most recent
        /// constructor set; requests pass only relative paths resolved against it.
        /// </summary>
        public static HttpClient ClientHttp { get; set; } = new HttpClient();
        private string urlApiEspaceClient { get; set; }
        /// <summary>
        /// Cached customer-area id, filled by RecupererAdrIdEspaceClient and overwritten by
        /// RecupererLicences with any id passed to it.
        /// </summary>
        private long? adrIdEspaceClient { get; set; }
        
        public bool ModeBacASable
        {
            get
            {
                // Read from the parameters on first access only; later reads on the same instance
                // return the stored value.
                modeBacASable ??= cnxDia.parametres.getParamBool("ESPACE_CLIENT", "MODE_BAC_A_SABLE");
                return (bool)modeBacASable;
            }
        }

        public string UrlApiEspaceClient
        {
            // Computed once per instance: the ESPACE_CLIENT/URL parameter is trimmed and stripped
            // of trailing slashes before '/EspaceClient/' is added, so ' host/api// ' gives
            // 'host/api/EspaceClient/'; the sandbox switch is only read when that parameter is
            // empty.
            get
            {
                // Le paramètre ESPACE_CLIENT/URL, s'il est renseigné, désigne l'espace client (comme pour la facturation de BRIDATOMetierForfaitIA)
                string urlParametre = urlApiEspaceClient == null ? cnxDia.parametres.getParam("ESPACE_CLIENT", "URL", false)?.Trim().TrimEnd('/') : null;
                // Sinon le parametre fait fonction d'interrupteur pour activer le mode bac à sable de l'espace client
                urlApiEspaceClient ??= !string.IsNullOrEmpty(urlParametre) ? urlParametre + "/EspaceClient/" : ModeBacASable ? "https://bac-a-sable.espace-client.example/EspaceClient/" : "https://www.espace-client.example/EspaceClient/";
                return urlApiEspaceClient;
            }
        }

        public BRIDATOMetierEspaceClients(BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        {
            // Compares as strings, so an instance with the same address leaves the shared client
            // alone; because the base ends in '/', a path such as 'v1/licences' resolves to
            // '.../EspaceClient/v1/licences' instead of replacing the last segment.
            if (ClientHttp.BaseAddress?.ToString() != UrlApiEspaceClient)
            {
                ClientHttp.BaseAddress = new Uri(UrlApiEspaceClient);
            }
        }
            
        /// <summary>
        /// Blocks on the async calls. Any failure, including a non-success status, comes out as a
        /// BRIDATOException carrying the inner message.
        /// </summary>
        public AccessibiliteUrl EstUrlValide(string urlAControler)
        {
            // The address to check is percent-encoded so characters such as '&' or '?' stay inside
            // the url value instead of splitting the query.
            string urlRequete = "v1/outils/url/est-valide?url=" + Uri.EscapeDataString(urlAControler);
            try
            {
                HttpResponseMessage reponse = ClientHttp.GetAsync(urlRequete).GetAwaiter().GetResult();
                string contenuReponse = reponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (reponse.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<AccessibiliteUrl>(contenuReponse);
                }
                // Caught just below, so a 404 reaches the caller as the French prefix followed by
                // 'NotFound'.
                throw new BRIDATOException(reponse.StatusCode.ToString());
            }
            catch (Exception err)
            {
                throw new BRIDATOException("Erreur lors de la vérification de validité de l'url auprès de l'espace client: " + err.Message);
            }
            
        }
        
        /// <summary>
        /// Returns the raw response body on success. A negative count is rejected before any
        /// request; a failed id lookup in ConstruireCommandeJetons escapes as is, since it runs
        /// outside the try, while any failure inside the try, including the one
        /// EnvoyerErreurCommande raises, is rewrapped as 'Commande de jetons refusée (...)'.
        /// </summary>
        public async Task<string> CommanderJetons(int nombreJetons)
        {
            // Le nombre de jetons ne peux pas être négatif
            if (nombreJetons < 0)
            {
                throw new BRIDATOException($"Commande de jetons refusée : le nombre de jeton total est négatif ({nombreJetons})");
            }
            
            JsonContent dataToSend = await ConstruireCommandeJetons(nombreJetons);

            try
            {
                // On envoi les informations à l'API de l'espace client pour validation
                HttpResponseMessage reponse = await ClientHttp.PostAsync("v1/facturations/commande-jetons-auto", dataToSend);
                string contenuReponse = await reponse.Content.ReadAsStringAsync();
                if (!reponse.IsSuccessStatusCode)
                {
                    // This call always throws, so the log and return below run only for a success
                    // status.
                    await EnvoyerErreurCommande(reponse, contenuReponse);
                }

                BRIDATOLog.Log(BRIDATOEnumLogMetier.METIER, BRIDATOEnumLogClasse.DIA, $"MetierEspaceClients - Commande de jeton validée");
                return contenuReponse;
            }
            catch (Exception e)
            {
                throw new BRIDATOException($"Commande de jetons refusée ({e.Message})");
            }
        }

        /// <summary>
        /// Without a current collaborator the email is null and the name falls back to a fixed
        /// service name; throws when no customer-area id can be found.
        /// </summary>
        private async Task<JsonContent> ConstruireCommandeJetons(int nbJetonsNouveau)
        {
            long? adrId = await RecupererAdrIdEspaceClient();
            if (!adrId.HasValue)
            {
                throw new BRIDATOException("Commande de jetons impossible : identifiant Espace Client introuvable");
            }
            
            CommandeJetons commande = new CommandeJetons
            {
                AdrId = adrId.Value,
                CodeClient = cnxDia.parametres.getParam("INSTALL", "NUMERO_CLIENT"),
                MotDePasse = cnxDia.parametres.getParam("INSTALL", "NUMERO_CONTRAT"),
                EmailCollaborateur = cnxDia.collabEnCours?.sEmail,
                NomCollaborateur = cnxDia.collabEnCours?.sNom ?? "ServiceRegularisationJetons",
                NomServeur = cnxDia.Serveur,
                NomBase = cnxDia.Base,
                UuidBase = cnxDia.IdentifiantBase,
                NbJetons = nbJetonsNouveau
            };
            BRIDATOLog.Log(BRIDATOEnumLogMetier.METIER, BRIDATOEnumLogClasse.DIA, $"MetierEspaceClients - Nouvelle demande de jeton en cours: {commande}");
            
            return JsonContent.Create(commande, new MediaTypeHeaderValue("application/json"));
        }

        /// <summary>
        /// Sends an unexpected-error alert, then builds the exception message: by default the
        /// numeric status, e.g. '(400) : body'; if the body parses as ErreurCommandeJetons it
        /// becomes '(BadRequest - code) : message'. A body that is not JSON keeps the default,
        /// since JsonException is swallowed.
        /// </summary>
        private async Task EnvoyerErreurCommande(HttpResponseMessage reponse, string contenuReponse)
        {
            await new BRIDATOErreurInattendue("").EnvoyerErreurInattendue(new BRIDATOModelErreurInattendue
            {
                TypeAlerte = BRIDATOModelErreurInattendue.BRIDATOEnumTypeAlerte.ERREUR,
                Programme = BRIDATO.DiaClient.Metier.EspaceClient.Enum.BRIDATOEnumProgramme.DiaClientSQL,
                Version = cnxDia?.parametresWeb.getParam("VERSIONS", "IIXVINEX"),
                NomCabinet = cnxDia?.parametres.getParam("LICENCE", "NOM_LICENCE"),
                Origine = "BRIDATOMetierJetonWeb-EnvoyerCommandeJetons",
                CodeDossier = cnxDia?.adresseEnCours?.sCode,
                Message = contenuReponse,
            });
            
            string message = $"({(int)reponse.StatusCode}) : {contenuReponse}";
            try
            {
                ErreurCommandeJetons erreurCommande = JsonConvert.DeserializeObject<ErreurCommandeJetons>(contenuReponse);
                if (erreurCommande != null)
                {
                    message = $"({reponse.StatusCode} - {erreurCommande.Code}) : {erreurCommande.Message}";
                }
            }
            catch (JsonException)
            {
            }
            throw new BRIDATOException(message);
        }
        
        public async Task<IEnumerable<BRIDATOLicence>> RecupererLicences(long? adrId = null)
        {
            string contenuReponse;
            // A given id is stored in the cache field too, so later token orders on this instance
            // reuse it.
            adrIdEspaceClient = adrId ?? await RecupererAdrIdEspaceClient();
            if (!adrIdEspaceClient.HasValue)
            {
                throw new BRIDATOException("Recupération de la licence impossible : identifiant Espace Client introuvable");
            }

            HttpResponseMessage reponse = await ClientHttp.GetAsync(string.Format($"v1/licences?AdrId={adrIdEspaceClient.Value}"));
            contenuReponse = await reponse.Content.ReadAsStringAsync();
            if (!reponse.IsSuccessStatusCode)
            {
                // Nothing in this class catches this, so it reaches the caller as a plain
                // Exception.
                throw new Exception($"La requête a échouée avec le code {(int)reponse.StatusCode} : {contenuReponse}.");
            }

            return JsonConvert.DeserializeObject<IEnumerable<BRIDATOLicence>>(contenuReponse);
        }
        
        /// <summary>
        /// Récupère l'id associé au client dans l'espace client
        /// </summary>
        private async Task<long?> RecupererAdrIdEspaceClient()
        {
            // Only a found id is cached; a null result leaves the field null, so the next call
            // asks again. BRIDATOMetierVersion reads its address from ESPACE_CLIENT/URL_API, not
            // from UrlApiEspaceClient.
            this.adrIdEspaceClient ??= await new BRIDATOMetierVersion(cnxDia).RecupererAdrId();
            return this.adrIdEspaceClient;
        }
    }
}
