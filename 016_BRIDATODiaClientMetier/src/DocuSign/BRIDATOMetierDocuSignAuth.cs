/*
 * Talks to the DocuSign OAuth endpoints for the authorization code flow. ConstruireUrlAutorisation
 * produces the URL the user is sent to, and EchangerCodeContreJetonAsync trades the code that
 * comes back. Later, RafraichirJetonAsync trades the refresh token for a new pair. Both exchanges
 * go through DemanderJetonAsync. It posts a form body to the token endpoint with the client id and
 * secret as Basic credentials and turns the JSON reply into a DocusignToken.
 */
using BRIDATO.DiaClient.Metier.DocuSign.Modeles;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.DocuSign
{
    public class BRIDATOMetierDocuSignAuth : BRIDATOMetierDocuSignBase
    {
        public BRIDATOMetierDocuSignAuth(DocuSignOptions options, HttpClient httpClient) : base(options, httpClient)
        {
        }

        /// <summary>
        /// Construit directement l'URL d'autorisation OAuth (code flow), avec "prompt=login".
        /// </summary>
        public string ConstruireUrlAutorisation(string etat, string redirectUri)
        {
            // ParseQueryString on an empty string yields a collection whose ToString URL-encodes
            // every key and value. Scopes with spaces, or a redirect URI with its own query, are
            // escaped as a result.
            NameValueCollection parametres = HttpUtility.ParseQueryString(string.Empty);
            parametres["response_type"] = "code";
            parametres["scope"] = Options.Portees;
            parametres["client_id"] = Options.ClientId;
            parametres["redirect_uri"] = redirectUri;
            parametres["state"] = etat;
            // prompt=login makes the provider ask for credentials even when the browser already
            // has a session.
            parametres["prompt"] = "login";

            // The base URL is expected without a trailing slash, since the path is appended as
            // text.
            UriBuilder builder = new UriBuilder(Options.UrlBaseAuthentification + "/oauth/auth");
            builder.Query = parametres.ToString();
            return builder.ToString();
        }

        /// <summary>
        /// Echange un code d'autorisation contre un jeton d'acces et un jeton
        /// de renouvellement (code flow OAuth).
        /// </summary>
        public async Task<DocusignToken> EchangerCodeContreJetonAsync(string code, string redirectUri, CancellationToken ct)
        {
            // redirect_uri must match the one used when building the authorization URL, or the
            // token endpoint refuses the code.
            Dictionary<string, string> corps = new Dictionary<string, string>
            {
                ["grant_type"] = "authorization_code",
                ["code"] = code,
                ["redirect_uri"] = redirectUri,
            };

            return await DemanderJetonAsync(corps, ct);
        }

        /// <summary>
        /// Renouvelle le jeton d'acces a partir du jeton de renouvellement
        /// (grant_type=refresh_token).
        /// </summary>
        public async Task<DocusignToken> RafraichirJetonAsync(string jetonRafraichissement, CancellationToken ct)
        {
            // The reply carries a new refresh token, which the token service stores in place of
            // the old one.
            Dictionary<string, string> corps = new Dictionary<string, string>
            {
                ["grant_type"] = "refresh_token",
                ["refresh_token"] = jetonRafraichissement,
            };

            return await DemanderJetonAsync(corps, ct);
        }

        // Appel direct de l'endpoint token DocuSign.
        private async Task<DocusignToken> DemanderJetonAsync(Dictionary<string, string> corps, CancellationToken ct)
        {
            HttpRequestMessage requete = new HttpRequestMessage(
                HttpMethod.Post,
                Options.UrlBaseAuthentification + "/oauth/token")
            {
                Content = new FormUrlEncodedContent(corps)
            };

            // Authentification Basic du client (ClientId:ClientSecret) sur /oauth/token.
            string authBrute = Options.ClientId + ":" + Options.ClientSecret;
            // UTF-8 bytes of "id:secret", Base64-encoded, as the Basic scheme requires.
            string authBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(authBrute));
            requete.Headers.Authorization = new AuthenticationHeaderValue("Basic", authBase64);

            HttpResponseMessage reponse = await HttpClient.SendAsync(requete, ct);
            // The body is read before the status check, so the error message includes what the
            // server sent back.
            string contenu = await reponse.Content.ReadAsStringAsync();

            if (!reponse.IsSuccessStatusCode)
            {
                throw new BRIDATOException(string.Format("Erreur jeton DocuSign {0}: {1}", reponse.StatusCode, contenu));
            }

            // An empty body or "null" deserializes to null and is turned into an exception, so
            // callers never receive a null token.
            return JsonConvert.DeserializeObject<DocusignToken>(contenu)
                ?? throw new InvalidOperationException("Reponse de jeton invalide");
        }
    }
}
