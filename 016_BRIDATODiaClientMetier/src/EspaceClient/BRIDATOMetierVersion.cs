/*
 * Queries the customer-area API for a program's latest version, readme link and version
 * compatibility, and finds the customer's area id that those queries and
 * BRIDATOMetierEspaceClients rely on. The API address comes from the ESPACE_CLIENT/URL_API
 * parameter or is passed in directly; each public method checks it is set, then opens its own
 * HttpClient for one request. Non-success responses yield null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Metier.EspaceClient.Enum;
using BRIDATO.DiaClient.Metier.EspaceClient.Model;
using BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Params;
using BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.EspaceClient
{
    public class BRIDATOMetierVersion : BRIDATOMetierDia
    {
        /// <summary>
        /// Request paths starting with '/v1/' are appended to this directly.
        /// </summary>
        private readonly string _espaceClientApiUrl;
        
        public BRIDATOMetierVersion(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
            _espaceClientApiUrl = cnxDia.parametres.getParam("ESPACE_CLIENT", "URL_API");
        }

        /// <summary>
        /// With no connection, RecupererAdrId returns null, so RecupererDerniereVersion returns
        /// null without sending anything and TesterCompatibilite sends a null AdrId.
        /// </summary>
        public BRIDATOMetierVersion(string espaceClientApiUrl) : base(null)
        {
            _espaceClientApiUrl = espaceClientApiUrl;
        }

        public async Task<DerniereVersion> RecupererDerniereVersion(long idProgramme, string? numeroContrat = null)
        {
            VerifierEspaceClientApiUrl();

            DerniereVersion? derniereVersion = null;
            long? adrId = await RecupererAdrId();
            if (adrId != null)
            {
                using var httpClient = new HttpClient();
                var data = new ProgrammesDerniereVersionApiParams
                {
                    AdrId = adrId.Value,
                    NumeroContrat = numeroContrat,
                    IdProgramme = idProgramme
                };
                
                string url = _espaceClientApiUrl + "/v1/espace-client/programmes/derniere-version";
                HttpResponseMessage response = await httpClient.PostAsJsonAsync(url, data);
                if (response.IsSuccessStatusCode)
                {
                    derniereVersion = await response.Content.ReadFromJsonAsync<DerniereVersion>();
                }
            }

            return derniereVersion;
        }

        public async Task<string?> RecupererLienLisezMoi(BRIDATOEnumProgramme programme, string version)
        {
            VerifierEspaceClientApiUrl();

            string? lienLisezMoi = null;
            using var httpClient = new HttpClient();
            // The program is sent as its integer value and the version as given; on success the
            // response body itself is the link.
            HttpResponseMessage response = await httpClient.GetAsync(string.Format("{0}/v1/espace-client/programmes/lisez-moi?idProgramme={1}&version={2}", _espaceClientApiUrl, (int)programme, version));
            if (response.IsSuccessStatusCode)
            {
                lienLisezMoi = await response.Content.ReadAsStringAsync();
            }

            return lienLisezMoi;
        }
        
        public async Task<ComptabiliteVersions?> TesterCompatibilite(List<VersionProgramme> versionsProgrammes)
        {
            VerifierEspaceClientApiUrl();

            ComptabiliteVersions? comptabilite = null;
            // Unlike RecupererDerniereVersion, the request is sent even when no id is found, with
            // AdrId left null.
            var adrId = await RecupererAdrId();
            
            using var httpClient = new HttpClient();
            var data = new ProgrammesComptabiliteApiParams
            {
                AdrId = adrId,
                VersionsProgrammes = versionsProgrammes
            };
            string url = _espaceClientApiUrl + "/v1/espace-client/programmes/compatibilite";
            HttpResponseMessage response = await httpClient.PostAsJsonAsync(url, data);
            if (response.IsSuccessStatusCode)
            {
                comptabilite = await response.Content.ReadFromJsonAsync<ComptabiliteVersions>();
            }

            return comptabilite;
        }
        
        /// <summary>
        /// Resolves the id in three steps: no connection gives null; a non-empty
        /// INSTALL/ADR_ID_ESPACECLIENT parameter is parsed and returned, throwing on non-numeric
        /// text; otherwise the client number and encrypted contract number are posted to the
        /// dossiers endpoint.
        /// </summary>
        public async Task<long?> RecupererAdrId()
        {
            if (cnxDia == null || !cnxDia.isConnecte())
            {
                return null;
            }
            VerifierEspaceClientApiUrl();
            
            long? adrId = null;
            // Vérification si l'espace client est configuré pour ce cabinet
            string adrIdString = cnxDia.parametres.getParam("INSTALL", "ADR_ID_ESPACECLIENT");
            if (!string.IsNullOrEmpty(adrIdString))
            {
                return long.Parse(adrIdString);
            }

            // Recherche de l'espace client via les identifiants
            string numClient = cnxDia.parametres.getParam("INSTALL", "NUMERO_CLIENT");
            string mdp = cnxDia.parametres.getParam("INSTALL", "NUMERO_CONTRAT") ?? "";
            // Sécurité : le mot de passe ne peux pas être en clair sur les outils, on le crypte
            try
            {
                mdp = BRIDATOCryptographie.CryptageAES128(mdp);
            }
            catch 
            {
                // ignored
            }
            var authData = new Authentification
            {
                identifiant = numClient,
                mdp = mdp
            };
            var httpContent = new StringContent(
                JsonSerializer.Serialize(authData),
                Encoding.UTF8,
                "application/json"
            );

            // With no client number the lookup is skipped and null is returned.
            if (!string.IsNullOrEmpty(numClient))
            {
                using var httpClient = new HttpClient();
                HttpResponseMessage response = await httpClient.PostAsync(_espaceClientApiUrl + "/v1/espace-client/dossiers", httpContent);
                if (response.IsSuccessStatusCode)
                {
                    Dossier[] dossiers = await response.Content.ReadFromJsonAsync<Dossier[]>();
                    // Only the first dossier returned is used.
                    Dossier? dossierAssocie = dossiers.FirstOrDefault();

                    if (dossierAssocie != null)
                    {
                        adrId = dossierAssocie.Id;
                        // Saving the id as a parameter lets later calls take the parameter path
                        // and skip this request.
                        cnxDia.parametres.setParam("INSTALL", "ADR_ID_ESPACECLIENT", dossierAssocie.Id.ToString());
                    }
                }
            }

            return adrId;
        }

        /// <summary>
        /// Throws a plain Exception when the address is null or empty, before any request is built.
        /// </summary>
        private void VerifierEspaceClientApiUrl()
        {
            if (string.IsNullOrEmpty(_espaceClientApiUrl))
            {
                throw new Exception("Impossible de déterminer l'URL de l'API Espace Client");
            }
        }
    }
}
