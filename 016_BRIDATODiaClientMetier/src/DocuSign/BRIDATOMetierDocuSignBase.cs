/*
 * Builds a DocuSign eSign API client for one OAuth access token. The authentication host comes
 * from the options, and the token is sent as a bearer header. A user-info call then picks an
 * account, and that account's base URI becomes the REST base path. Derived classes receive
 * validated Options and HttpClient through the constructor. They call CreerClientApiAsync before
 * any API call and use the returned client and account id together.
 */
using BRIDATO.DiaClient.Metier.DocuSign.Modeles;
using DocuSign.eSign.Client;
using DocuSign.eSign.Client.Auth.OAuth;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.DocuSign
{
    // Base commune aux classes métier DocuSign.
    public abstract class BRIDATOMetierDocuSignBase
    {
        protected DocuSignOptions Options { get; }
        protected HttpClient HttpClient { get; }

        protected BRIDATOMetierDocuSignBase(
            DocuSignOptions options,
            HttpClient httpClient)
        {
            // Both dependencies are checked once here, so members can use them without their own
            // null checks.
            Options = options ?? throw new ArgumentNullException(nameof(options));
            HttpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
        }

        // Crée un DocuSignClient configuré, récupère les infos utilisateur (compte + baseUri).
        public async Task<(DocuSignClient apiClient, string accountId)> CreerClientApiAsync(
            string accessToken)
        {
            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("Access token requis", nameof(accessToken));
            }

            if (string.IsNullOrEmpty(Options.UrlBaseAuthentification))
            {
                throw new InvalidOperationException(
                    "Options.UrlBaseAuthentification est vide : verifier la Table Param (DOCUSIGN.URL_AUTH).");
            }
            // Only the host part is kept; scheme and path are dropped before SetOAuthBasePath. A
            // value that is not an absolute URI makes the Uri constructor throw here, before any
            // network call.
            string authServer = new Uri(Options.UrlBaseAuthentification).Host;

            DocuSignClient apiClient = new DocuSignClient();
            apiClient.SetOAuthBasePath(authServer);
            apiClient.Configuration.DefaultHeader["Authorization"] = $"Bearer {accessToken}";

            UserInfo userInfo = await apiClient.GetUserInfoAsync(accessToken);
            // IsDefault is a string compared case-sensitively with "true". With no such account
            // the first one is taken, and an empty account list makes First throw
            // InvalidOperationException.
            UserInfo.Account account =
                userInfo.Accounts.FirstOrDefault(a => a.IsDefault == "true")
                ?? userInfo.Accounts.First();

            // BaseUri est de la forme "https://na4.docusign.net" -> on ajoute "/restapi".
            apiClient.SetBasePath(account.BaseUri + "/restapi");
            return (apiClient, account.AccountId);
        }
    }
}
