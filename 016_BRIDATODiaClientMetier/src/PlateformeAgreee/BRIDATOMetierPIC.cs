/*
 * Wraps one remote HTTP API, called PIC in the code, for onboarding this installation, sending
 * formal agreements, adding directory lines, exchanging invoices and their lifecycle events. The
 * constructor reads the environment settings (URL, realm, API key, credentials) from the parameter
 * store, and every public call then follows the same path: reset the shared client's default
 * headers and attach a bearer token, add any per-call headers, send, pass the response through
 * TraiterExceptionApi, then parse the body. The client-role token is cached on the instance and
 * refreshed through RecupererToken. When no stored client credentials exist, that refresh first
 * runs the technical onboarding with a separate token, then saves the returned credentials. All
 * requests share one HttpClient, so its default headers hold state between calls.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.OAuth;
using BRIDATO.DiaClient.Gestion.OAuth.Enums;
using BRIDATO.DiaClient.Gestion.PA;
using BRIDATO.DiaClient.Gestion.PA.Enum;
using BRIDATO.DiaClient.Metier.EspaceClient;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Exceptions;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.LigneAnnuaire;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.OnBoarding;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Token;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee
{
    /// <summary>
    /// cnxDia, inherited from the base class, supplies the parameter store, the OAuth profile
    /// table, the installation URL and the current collaborator used throughout this class.
    /// </summary>
    public class BRIDATOMetierPIC : BRIDATOMetierDia
    {
        /// <summary>
        /// Sent as MatriculePA inside every formal agreement built by EnvoyerAccordFormel.
        /// </summary>
        private const string ImmatriculationPlateforme = "0057";
        /// <summary>
        /// Set once by the constructor, which throws rather than leave it null, so every other
        /// member reads it without a null check.
        /// </summary>
        private readonly PicEnvironnement _environnement;
        /// <summary>
        /// One client per instance with a fixed base address; methods pass relative paths, and
        /// headers set on DefaultRequestHeaders stay on every later request until the next Clear.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Cached client-role token, reused by RecupererToken while its EstValide check passes and
        /// replaced whenever a new one is generated.
        /// </summary>
        private GenererTokenReponse _tokenClient;
        /// <summary>
        /// Bearer header built from _tokenClient each time a new client token is obtained;
        /// PreparerEntetesRequeteClient puts it back on the client after clearing the headers.
        /// </summary>
        private AuthenticationHeaderValue _authenticationHeaderClient;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="BRIDATOMetierPIC"/> 
        /// et configure la connexion HTTP pour communiquer avec la Plateforme Agréée (PA).
        /// </summary>
        /// <param name="cnx">Connexion base de données utilisée pour l'accès aux données.</param>
        /// <exception cref="BRIDATOException">
        /// Levée si la configuration de l'environnement de la PIC ne peut pas être récupérée.
        /// </exception>
        public BRIDATOMetierPIC(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
            BRIDATOLog.Log("Adhesion PA - Constructeur MetierPIC");
            // The configuration must be read before the HttpClient is built, because its base
            // address comes from it; a null result means the stored environment name is missing or
            // not a defined value.
            _environnement = RecupererConfigurationEnvironnement();
            if (_environnement == null)
            {
                BRIDATOLog.Log("Adhesion PA - Erreur lors de la récupération de la configuration de l'environnement de la PIC : null");
                throw new BRIDATOException("Erreur lors de la récupération de la configuration de l'environnement de la PIC");
            }
            // Relative endpoints such as api/cgu are resolved against BaseAddress by standard Uri
            // rules, so the base needs a trailing slash or its last path segment would be
            // replaced.
            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(_environnement.Url)
            };
            BRIDATOLog.Log($"Adhesion PA - Url de base : {_httpClient.BaseAddress}");
        }

        /// <summary>URL de base de la PIC.</summary>
        public string UrlPic => _environnement.Url;

        /// <summary>Indique si la connexion est un environnement de test ou de production.</summary>
        public bool ModeBacASable => _environnement.Environnement != BRIDATOEnumPicEnvironnement.Production;

        /// <summary>
        /// Initie un onboarding technique pour l'OD
        /// </summary>
        /// <param name="onBoarding">Paramètres de l'onboarding technique</param>
        /// <returns>Informations de l'onboarding technique</returns>
        private async Task<OnBoardingTechniqueReponse> InitierOnBoardingTechnique(OnBoardingTechniqueParametres onBoarding)
        {
            BRIDATOLog.Log("Adhesion PA - OnboardingTechnique");
            var urlEndPoint = "api/od/cabinet-comptable";
            BRIDATOLog.Log($"Adhesion PA - Url d'OnboardingTechnique: {urlEndPoint}");

            // Onboarding uses the BRIDATO-role token, not the client token, because the client
            // credentials do not exist until this call returns them.
            await PreparerEntetesRequeteBRIDATO();

            // The caller's object is changed in place, so the underscored label is also what the
            // caller sees afterwards; for example "Mon Cabinet" is sent as "Mon_Cabinet".
            onBoarding.LibelleCabinet = onBoarding.LibelleCabinet.Replace(' ', '_');
            var content = new StringContent(JsonConvert.SerializeObject(onBoarding), Encoding.UTF8, "application/json");
            BRIDATOLog.Log($"Adhesion PA - Paramètres d'onboarding technique: {content}");
            // ConfigureAwait(false) lets the rest of this method run without returning to the
            // caller's synchronization context.
            var response = await _httpClient.PostAsync(urlEndPoint, content).ConfigureAwait(false);
            BRIDATOLog.Log($"Adhesion PA - Requête d'onboarding technique effectuée retour avec statut: {response.StatusCode}");
            // Throws a PicErreurApiException on any non-success status, so the body below is only
            // parsed for a successful reply.
            await TraiterExceptionApi(response);
            var content_string = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log("Adhesion PA - Contenu de la réponse d'onboarding technique reçu");
            // The reply carries the new client Id and Secret that RecupererToken stores as the
            // client OAuth profile.
            return JsonConvert.DeserializeObject<OnBoardingTechniqueReponse>(content_string);
        }

        /// <summary>
        /// Met à jour l'OD dans l'API de la PA
        /// </summary>
        /// <param name="onBoarding"></param>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<OnBoardingTechniqueReponse> ModifierOnBoardingTechnique(OnBoardingTechniqueParametres onBoarding)
        {
            BRIDATOLog.Log("MAJ PA - PutBoardingTechnique");
            // The cabinet identifier from the parameters selects the record to update, so it must
            // be the one sent at onboarding.
            var urlEndPoint = $"api/od/cabinet-comptable/{onBoarding.IdentifiantCabinet}";
            BRIDATOLog.Log($"MAJ PA - Url de ModifierOnBoardingTechnique: {urlEndPoint}");

            // Like the initial onboarding, this update uses the environment-level token, not the
            // per-client credentials.
            await PreparerEntetesRequeteBRIDATO();
            onBoarding.LibelleCabinet = onBoarding.LibelleCabinet.Replace(' ', '_');
            BRIDATOLog.Log($"MAJ PA - Paramètres de la modification de l'onboarding technique: {JsonConvert.SerializeObject(onBoarding)}");
            var content = new StringContent(JsonConvert.SerializeObject(onBoarding), Encoding.UTF8, "application/json");
            var response = await _httpClient.PutAsync(urlEndPoint, content).ConfigureAwait(false);
            BRIDATOLog.Log($"MAJ PA - Requête de la modification de l'onboarding technique effectuée retour avec statut: {response.StatusCode}");
            await TraiterExceptionApi(response);
            var content_string = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log("MAJ PA - Contenu de la réponse de modification de l'onboarding technique reçu");
            return JsonConvert.DeserializeObject<OnBoardingTechniqueReponse>(content_string);

        }

      
        /// <summary>
        /// Retourne la liste des PA dans l'API de la PA
        /// </summary>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<List<PAReponse>> RecupererListePA()
        {
            var urlEndPoint = "api/od/pas";

            // May trigger token generation, or even the full onboarding, if no valid client token
            // is cached yet.
            await PreparerEntetesRequeteClient();

            var response = await _httpClient.GetAsync(urlEndPoint);

            // Checked before the body is read, so a JSON error body is never deserialized as a
            // list of PA entries.
            await TraiterExceptionApi(response);

            var content = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<List<PAReponse>>(content);
        }

 
        /// <summary>
        /// Liste les identifiants d'adressage actifs d'un acheteur
        /// </summary>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<List<BRIDATOIdentifiantsAdressageResponse>> RecupererIDsAdressageAcheteur(string siren)
        {
            // The siren goes into the query string as given, without escaping.
            var urlEndPoint = $"api/od/identifiants-adressage-acheteur?siren={siren}";

            await PreparerEntetesRequeteClient();

            var response = await _httpClient.GetAsync(urlEndPoint);

            await TraiterExceptionApi(response);

            var content = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<List<BRIDATOIdentifiantsAdressageResponse>>(content);
        }

        /// <summary>
        /// Retourne les CGUs de l'API de la PA
        /// </summary>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<CGUReponse> RecupererCGUs()
        {
            var urlEndPoint = "api/cgu";

            await PreparerEntetesRequeteClient();

            var response = await _httpClient.GetAsync(urlEndPoint);

            await TraiterExceptionApi(response);

            var content = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<CGUReponse>(content);
        }


        /// <summary>
        /// Liste les identifiants d'adressage actifs d'un acheteur
        /// </summary>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<BRIDATOIdentifiantsAdressageResponse> RecupererIdentifiantsAdressageAcheteur(string siren)
        {
            // Same endpoint as RecupererIDsAdressageAcheteur, but the reply is read as a single
            // object and two known business errors are turned into a result.
            var urlEndPoint = $"api/od/identifiants-adressage-acheteur?siren={siren}";

            await PreparerEntetesRequeteClient();

            var response = await _httpClient.GetAsync(urlEndPoint);
            // The body is read once here, so it can be inspected as an error and still be
            // deserialized as the normal result below.
            var contenuReponse = await response.Content.ReadAsStringAsync();

            // The error body is parsed only when the reply declares a JSON media type; other error
            // replies go straight to TraiterExceptionApi.
            if (!response.IsSuccessStatusCode && TryDeserializePicErreur(response.Content, contenuReponse, out var erreurPic))
            {
                // The error's StatusCode string is matched against the enum names, ignoring case,
                // so "aucun_adressage_actif" also matches.
                if (Enum.TryParse(erreurPic?.StatusCode, true, out BRIDATOEnumPicStatutCode statutCode)
                    && (statutCode == BRIDATOEnumPicStatutCode.AUCUN_ADRESSAGE_ACTIF
                        || statutCode == BRIDATOEnumPicStatutCode.SIREN_INCONNU_ANNUAIRE))
                {
                    // Returns an object carrying only StatutCode, so callers can tell "no active
                    // addressing" or "unknown siren" apart from a failure without catching an
                    // exception.
                    return new BRIDATOIdentifiantsAdressageResponse
                    {
                        StatutCode = statutCode
                    };
                }
            }

            // Any other error, including JSON errors with a different code, is raised here as a
            // PicErreurApiException.
            await TraiterExceptionApi(response);

            return JsonConvert.DeserializeObject<BRIDATOIdentifiantsAdressageResponse>(contenuReponse);
        }




        /// <summary>
        /// Envoie un accord formel à la PA
        /// </summary>
        /// <param name="enrAdresse"></param>
        /// <param name="dateDebut"></param>
        /// <param name="versionCGu"></param>
        /// <param name="typeMailleAdressage"></param>
        /// <param name="engagementVerificationKyc"></param>
        /// <param name="preuveKyc"></param>
        /// <param name="suffixe"></param>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<string> EnvoyerAccordFormel(
        BRIDATOEnrAdresse enrAdresse,
        DateTime dateDebut,
        int versionCGu,
        BRIDATOEnumTypeMailleAdressage typeMailleAdressage,
        bool engagementVerificationKyc,
        string preuveKyc = null,
        string suffixe = null)
        {
            BRIDATOLog.Log("Adhesion PA - EnvoyerAccordFormel");
            var urlEndPoint = $"api/od/v3/accords-formel";
            BRIDATOLog.Log($"Adhesion PA - Url d'envoi d'accord formel: {urlEndPoint}");

            // Rejects the request only when both names are empty; a first name alone or a last
            // name alone passes.
            if (string.IsNullOrEmpty(enrAdresse.oSociete.PrenomResponsable) && string.IsNullOrEmpty(enrAdresse.oSociete.NomResponsable))
            {
                throw new BRIDATOException("Le nom et/ou le prénom du responsable du cabinet sont manquants.");
            }

            // Only blank values and values shorter than 9 characters are rejected; the content
            // itself is not checked here.
            if (string.IsNullOrWhiteSpace(enrAdresse.sSiret) || enrAdresse.sSiret.Length < 9)
            {
                throw new BRIDATOException($"SIRET invalide pour le dossier idId={enrAdresse.idId} : '{enrAdresse.sSiret}'.");
            }




            // Falls back to the fixed code "COL01" when no collaborator is attached to the
            // connection.
            var codeCollaborateur = cnxDia.collabEnCours?.sCode ?? "COL01";
            var ipValideur = RecupererIpValideur();

            // Each address part is trimmed, and the parts are joined with single spaces, so empty
            // parts leave repeated spaces, for example "1 rue A" followed by two empty lines gives
            // "1 rue A  ".
            var adresse = enrAdresse.sAdr1.Trim() + " " + enrAdresse.sAdr2.Trim() + " " + enrAdresse.sAdr3.Trim();
            var villeCp = enrAdresse.sPostalCode.Trim() + " " + enrAdresse.sVille.Trim();
            // Keeps the total under 150 characters by cutting only the street part: with villeCp
            // "75001 Paris" (11 characters) the street is cut to at most 150 - 12 = 138
            // characters, then a space and the city are appended, giving at most 150.
            var adresseTotale = adresse.Substring(0, Math.Min(adresse.Length, 150 - (villeCp.Length + 1))) + " " + villeCp;

            // ******************************************************************************************
            // Paramètres de la requête :
            // 
            // * SirenDossier (obligatoire) - Le numéro de Siren de l’entreprise.
            // * RaisonSocialeDossier (obligatoire) - La raison sociale de l’entreprise.
            // * AdressePostaleDosssier (obligatoire) - L’adresse postale légale correspondante à l’entreprise.
            // * PlateformeAgreee (obligatoire) - L'objet de la plateforme agréée.
            // * DateDebutEffet (obligatoire) - La date d’effet de début du mandat.
            // * MaillesAdressage (obligatoire) - Tableau d'objet où est spécifié l'identifiant de l'adresse de l'acheteur.
            // * VersionCGU (obligatoire) - Le numéro de la version des conditions d'utilisation acceptées.
            // * DateValidation (obligatoire) - La date de validation de l'accord.
            // * RepresentantLegal (obligatoire) - Les informations du représentant légal du cabinet.
            // * IdentifiantCollaborateurValideur (obligatoire) - L'identifiant du collaborateur validant le contrat.
            // * IpValideur (obligatoire) - L'adresse IP du collaborateur validant le contrat
            // ******************************************************************************************



            var parametres = new ParametreAccordFormel
            {
                SirenDossier = enrAdresse.Siren,
                RaisonSocialeDossier = enrAdresse.sNom,
                AdressePostaleDossier = adresseTotale,
                PlateformeAgreee = new InformationsPlateformeAgreee
                {
                    MatriculePA = ImmatriculationPlateforme,
                    SirenPA = "432577898",
                    RaisonSocialePA = "Le Village Connecte"
                },
                DateDebutEffet = dateDebut.ToString("yyyy-MM-dd"),
                MaillesAdressage = new[] { ConstruireMailleAdressage(enrAdresse, typeMailleAdressage, suffixe) },
                VersionCGU = versionCGu,
                DateValidation = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture),
                RepresentantLegal = new RepresentantLegal
                {
                    Prenom = enrAdresse.oSociete.PrenomResponsable,
                    Nom = enrAdresse.oSociete.NomResponsable,
                    Fonction = enrAdresse.oSociete.FonctionResponsable,
                },
                IdentifiantCollaborateurValideur = codeCollaborateur,
                IpValideur = ipValideur,
                Kyc = new KycAccordFormel
                {
                    EngagementVerification = engagementVerificationKyc,
                    PreuveKYC = preuveKyc
                }

            };

            // Headers are prepared only after all local checks, so a validation failure above
            // never calls the token endpoint.
            await PreparerEntetesRequeteClient();
            var content = new StringContent(JsonConvert.SerializeObject(parametres), Encoding.UTF8, "application/json");
            BRIDATOLog.Log($"Adhesion PA - Paramètre de la requête d'envoie d'accord formel: {content}");
            var response = await _httpClient.PostAsync(urlEndPoint, content);
            BRIDATOLog.Log($"Adhesion PA - Requête d'envoi de l'accord formel effectuée retour avec statut: {response.StatusCode}");
            await TraiterExceptionApi(response);

            // The raw body is returned as is, without JSON parsing or quote trimming.
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Ajoute une ligne à l'annuaire PA (adhésion dossier)
        /// </summary>
        /// <param name="parametres"></param>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<Guid> AjouterLigneAnnuaire(LigneAnnuaireParametres parametres)
        {

            BRIDATOLog.Log("Adhesion PA - AjouterLigneAnnuaire");
            var urlEndPoint = $"api/od/lignes-annuaire";
            BRIDATOLog.Log($"Adhesion PA - Url d'ajout de ligne d'annuaire: {urlEndPoint}");
            await PreparerEntetesRequeteClient();
            // The IsoDateTimeConverter writes every DateTime in the parameters as a bare date, for
            // example a start date becomes "yyyy-MM-dd" with no time part.
            BRIDATOLog.Log($"Adhesion PA - Paramètre de la requête d'ajout de ligne d'annuaire: {JsonConvert.SerializeObject(parametres, new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd" })}");
            var content = new StringContent(JsonConvert.SerializeObject(parametres, new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd" }), Encoding.UTF8, "application/json");
            var response = await _httpClient.PostAsync(urlEndPoint, content);
            BRIDATOLog.Log($"Adhesion PA - Requête d'ajout de ligne d'annuaire effectuée retour avec statut: {response.StatusCode}");
            await TraiterExceptionApi(response);

            var ret = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log($"Adhesion PA - Guid généré pour le dossier: {ret}");
            // The API returns the identifier as a JSON string, quotes included; trimming them lets
            // Guid.Parse accept it, and any other shape throws FormatException.
            ret = ret.Trim('"');
            return Guid.Parse(ret);
        }

        /// <summary>
        /// Ajoute une ligne destinée à un acheteur dans l'annuaire PA
        /// </summary>
        /// <param name="parametres"></param>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<Guid> AjouterLigneAnnuaireAcheteur(LigneAnnuaireAcheteurParametres parametres)
        {
            BRIDATOLog.Log("Adhesion PA - AjouterLigneAnnuaireAcheteur");
            var urlEndPoint = $"api/od/lignes-annuaire/acheteur";
            BRIDATOLog.Log($"Adhesion PA - Url d'ajout de ligne d'annuaire: {urlEndPoint}");
            await PreparerEntetesRequeteClient();
            BRIDATOLog.Log($"Adhesion PA - Paramètre de la requête d'ajout de ligne d'annuaire: {JsonConvert.SerializeObject(parametres, new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd" })}");
            var content = new StringContent(JsonConvert.SerializeObject(parametres, new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd" }), Encoding.UTF8, "application/json");
            var response = await _httpClient.PostAsync(urlEndPoint, content);
            BRIDATOLog.Log($"Adhesion PA - Requête d'ajout de ligne d'annuaire effectuée retour avec statut: {response.StatusCode}");

            await TraiterExceptionApi(response);

            var resultat = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log($"Adhesion PA - Guid généré pour le dossier: {resultat}");
            // Same quote trimming as AjouterLigneAnnuaire; Guid.Parse throws FormatException if
            // the body is not a GUID.
            return Guid.Parse(resultat.Trim('"'));
        }


        /// <summary>
        /// Ajoute une ligne pour le fournisseur
        /// </summary>
        /// <param name="parametres"></param>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<Guid> AjouterLigneAnnuaireFournisseur(LigneAnnuaireFournisseurParametres parametres)
        {
            BRIDATOLog.Log("Adhesion PA - AjouterLigneAnnuaireFournisseur");
            var urlEndPoint = $"api/od/lignes-annuaire/fournisseur";
            BRIDATOLog.Log($"Adhesion PA - Url d'ajout de ligne d'annuaire: {urlEndPoint}");
            await PreparerEntetesRequeteClient();
            BRIDATOLog.Log($"Adhesion PA - Paramètre de la requête d'ajout de ligne d'annuaire: {JsonConvert.SerializeObject(parametres)}");
            // Unlike the two other directory calls, no date converter is passed, so DateTime
            // values use the serializer's default format.
            var content = new StringContent(JsonConvert.SerializeObject(parametres), Encoding.UTF8, "application/json");
            var response = await _httpClient.PostAsync(urlEndPoint, content);
            BRIDATOLog.Log($"Adhesion PA - Requête d'ajout de ligne d'annuaire effectuée retour avec statut: {response.StatusCode}");
            await TraiterExceptionApi(response);

            var ret = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log($"Adhesion PA - Guid généré pour le dossier: {ret}");
            ret = ret.Trim('"');
            return Guid.Parse(ret);
        }


        public async Task ModifierLigneAnnuaire(Guid cleClient, DateTime dateFinEffet)
        {
            // The client key is used both in the path and in the clef-client header.
            var urlEndPoint = $"api/od/lignes-annuaire/{cleClient}";
            await PreparerEntetesRequeteClient();
            // Must come after PreparerEntetesRequeteClient, which clears all default headers;
            // added earlier, the header would be removed.
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            var content = new StringContent(
                JsonConvert.SerializeObject(new { dateFinEffet = dateFinEffet.ToString("yyyy-MM-dd") }),
                Encoding.UTF8,
                "application/json");


            // PATCH is built from its name and sent through SendAsync because HttpClient offers no
            // PATCH shortcut here.
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), urlEndPoint)
            {
                Content = content
            };

            var response = await _httpClient.SendAsync(request);

            // A 404 is handled before TraiterExceptionApi, so it becomes a BRIDATOException whose
            // message is itself a JSON text, never a PicErreurApiException.
            if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                throw new BRIDATOException("{\"message\": \"La fonctionnalité permettant de clôturer une adhésion à la PA sera prochainement disponible\", \"status\": \"404\"}");
            }

            // Every other non-success status is raised as a PicErreurApiException; on success
            // nothing is returned.
            await TraiterExceptionApi(response);
        }

        /// <summary>
        /// Envoyer une facture (attend du JSON)
        /// </summary>
        /// <param name="facture"></param>
        /// <param name="cleClient"></param>
        /// <returns></returns>
        /// <exception cref="FileNotFoundException"></exception>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        /// <exception cref="FormatException"></exception>
        public async Task<Guid> EnvoyerFactureAvecBodyJSON(FactureOdParametresCII facture, Guid cleClient)
        {
            await PreparerEntetesRequeteClient();
            // Added after header preparation for the same reason as in ModifierLigneAnnuaire; it
            // stays on the client until the next preparation clears it.
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            // The file must exist on disk; its bytes are sent inside the JSON rather than as a
            // separate part.
            if (!string.IsNullOrWhiteSpace(facture.CheminFichier) && File.Exists(facture.CheminFichier))
            {
                byte[] fichierBytes = File.ReadAllBytes(facture.CheminFichier);
                // Writes into the caller's facture object, so ContenuBase64 remains filled after
                // the call.
                facture.ContenuBase64 = Convert.ToBase64String(fichierBytes);
            }
            else
            {
                throw new FileNotFoundException("Fichier XML introuvable.", facture.CheminFichier);
            }


            // The whole object, path included, is serialized as the request body.
            var content = new StringContent(JsonConvert.SerializeObject(facture), Encoding.UTF8, "application/json");
            var response = await _httpClient.PostAsync("api/od/v2/factures", content);
            await TraiterExceptionApi(response);

            // The body is a quoted GUID string; quotes are trimmed before parsing.
            var strIdFacture = (await response.Content.ReadAsStringAsync()).Trim('"');

            // TryParse is used so a malformed body raises FormatException with a fixed message
            // instead of the parser's own.
            if (Guid.TryParse(strIdFacture, out var idFacture))
            {
                return idFacture;
            }
            else
            {
                throw new FormatException("Le retour n'est pas un GUID valide.");
            }
        }

        /// <summary>
        /// Envoyer une facture (attend du FormData)
        /// </summary>
        /// <param name="facture"></param>
        /// <param name="cleClient"></param>
        /// <returns></returns>
        /// <exception cref="FileNotFoundException"></exception>
        /// <exception cref="NotSupportedException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        /// <exception cref="FormatException"></exception>
        public async Task<Guid> EnvoyerFactureAvecFormData(FactureOdParametresFacturX facture, Guid cleClient)
        {
            await PreparerEntetesRequeteClient();
            // The clef-client header must follow header preparation, which clears all default
            // headers.
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            var filePath = facture.CheminFichier;

            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            { 
                throw new FileNotFoundException("Fichier introuvable.", facture.CheminFichier);
            }

            // Lower-casing makes the match case-insensitive, so "FACTURE.PDF" is sent as
            // application/pdf.
            string extension = Path.GetExtension(filePath)?.ToLowerInvariant();
            // Only .pdf and .xml are accepted; a file with any other extension, or none
            // (GetExtension then returns an empty string), throws NotSupportedException before
            // anything is sent.
            string mimeType = extension switch
            {
                ".pdf" => "application/pdf",
                ".xml" => "application/xml",
                _ => throw new NotSupportedException("Extension de fichier non supportée : " + extension)
            };

            // The MIME type goes both into this default header and into the file part's
            // Content-Type below.
            _httpClient.DefaultRequestHeaders.Add("x-facture-type", mimeType);

            // DateFacture and NumeroFacture are sent as plain text parts using their ToString
            // output.
            var content = new MultipartFormDataContent
            {
                { new StringContent(facture.DateFacture.ToString()), "DateFacture" },
                { new StringContent(facture.NumeroFacture.ToString()), "NumeroFacture" },
            };

            // The whole file is read into memory and sent as one byte array part named "file",
            // with the original file name.
            var fileBytes = File.ReadAllBytes(facture.CheminFichier);
            var fileContent = new ByteArrayContent(fileBytes);
            fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse(mimeType);
            content.Add(fileContent, "file", Path.GetFileName(facture.CheminFichier));

            // Supplier and buyer are each sent as a JSON text part with an application/json
            // content type.
            string jsonStrFournisseur = JsonConvert.SerializeObject(facture.Fournisseur);       
            content.Add(new StringContent(jsonStrFournisseur, Encoding.UTF8, "application/json"), "Fournisseur");

            string jsonStrAcheteur = JsonConvert.SerializeObject(facture.Acheteur);
            content.Add(new StringContent(jsonStrAcheteur, Encoding.UTF8, "application/json"), "Acheteur");

            // Same endpoint as the JSON variant; the server tells the two apart by the body type.
            var response = await _httpClient.PostAsync("api/od/v2/factures", content);
            await TraiterExceptionApi(response);

            var strIdFacture = (await response.Content.ReadAsStringAsync()).Trim('"');

            if (Guid.TryParse(strIdFacture, out var idFacture))
            {
                return idFacture;
            }
            else
            {
                throw new FormatException("Le retour n'est pas un GUID valide.");
            }
        }

        /// <summary>
        /// Récupère une facture via son id.
        /// </summary>
        /// <param name="idFacture"></param>
        /// <param name="cleClient"></param>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<FactureReponse> RecupererFactureParIdGuid(Guid idFacture, Guid cleClient)
        {
            BRIDATOLog.Log("Récupération Facture PA - RecupererFactureParIdGuid");

            var urlEndPoint = $"api/od/factures/{idFacture}";
            BRIDATOLog.Log($"Récupération Facture PA - Url de récupération de facture : {urlEndPoint}");
            await PreparerEntetesRequeteClient();
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            var response = await _httpClient.GetAsync(urlEndPoint);
            await TraiterExceptionApi(response);

            // The file name is taken from the reply's Content-Disposition header, so the server
            // must send one for this line to succeed.
            var nomDocument = response.Content.Headers.ContentDisposition.FileName;

            // The body is read as raw bytes, since the reply is the invoice document itself, not
            // JSON.
            var contenuDocument = await response.Content.ReadAsByteArrayAsync();

            return new FactureReponse() { NomFichier = nomDocument, ContenuFichier = contenuDocument };
        }


        /// <summary>
        /// Récupérer une facture par informations complémentaires
        /// </summary>
        /// <param name="siren"></param>
        /// <param name="numeroFacture"></param>
        /// <param name="millesime"></param>
        /// <param name="cleClient"></param>
        /// <returns></returns>
        /// <exception cref="PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<byte[]> RecupererFactureParInfos(string siren, string numeroFacture, short millesime, Guid cleClient)
        {
            // siren and numeroFacture are escaped so reserved characters survive, for example "F
            // 12/3" becomes "F%2012%2F3"; millesime is a number and needs no escaping.
            var urlEndPoint = $"api/od/factures?siren={Uri.EscapeDataString(siren)}&numeroFacture={Uri.EscapeDataString(numeroFacture)}&" +
                             $"millesime={millesime}";
            await PreparerEntetesRequeteClient();
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            var response = await _httpClient.GetAsync(urlEndPoint);

            await TraiterExceptionApi(response);

            // The document bytes are returned without the file name, unlike
            // RecupererFactureParIdGuid.
            return await response.Content.ReadAsByteArrayAsync(); 
        }

        /// <summary>
        /// Mettre à jour le statut d'une facture
        /// </summary>
        /// <param name="factureStatut"></param>
        /// <param name="cleClient"></param>
        /// <returns></returns>
        /// <exception cref="Exceptions.PicErreurApiException"></exception>
        /// <exception cref="FormatException"></exception>
        internal async Task<Guid> MettreAJourCycleDeVieFacture(FactureStatutParametres factureStatut, Guid cleClient)
        {
            // The invoice UUID from the parameters selects the invoice whose lifecycle gets a new
            // entry.
            var urlEndPoint = $"api/od/factures/{factureStatut.UUIDFacture}/cycles-de-vie";
            await PreparerEntetesRequeteClient();
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            // The lifecycle value is sent by its ToString name, and the date uses the "o"
            // round-trip format, which keeps the fraction of seconds and the offset.
            var content = new MultipartFormDataContent
            {
                { new StringContent(factureStatut.CycleDeVie.ToString()), "cycleDeVie" },
                { new StringContent(factureStatut.DateCDV.ToString("o")), "dateCDV" },
            };

            // The CDAR file part is optional; when present it is sent as application/xml under the
            // given file name.
            if (factureStatut.FichierCdar != null)
            {
                var fileContent = new ByteArrayContent(factureStatut.FichierCdar);
                fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/xml");
                content.Add(fileContent, "cdar", factureStatut.FichierCdarNom);
            }

            var response = await _httpClient.PostAsync(urlEndPoint, content);
            await TraiterExceptionApi(response);

            // The reply is a quoted GUID; quotes are trimmed before TryParse, and a malformed
            // value raises FormatException.
            var guid = (await response.Content.ReadAsStringAsync()).Trim('"');
            if (Guid.TryParse(guid, out var uuidFacture))
            {
                return uuidFacture;
            }
            else
            {
                throw new FormatException("Le retour n'est pas un GUID valide.");
            }

        }

        /// <summary>
        /// Récupère les cycles de vie d'une facture via son uuid.
        /// </summary>
        /// <param name="uuidFacture"></param>
        /// <param name="cleClient"></param>
        /// <returns></returns>
        /// <exception cref="Exceptions.PicErreurApiException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<FactureCycleDeVie> RecupererCycleDeVieFacture(Guid uuidFacture, Guid cleClient)
        {
            // Same path as MettreAJourCycleDeVieFacture, read with GET instead of POST.
            var urlEndPoint = $"api/od/factures/{uuidFacture}/cycles-de-vie";
            await PreparerEntetesRequeteClient();
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            var response = await _httpClient.GetAsync(urlEndPoint);
            await TraiterExceptionApi(response);

            // The JSON body is mapped to a FactureCycleDeVie object.
            var content = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<FactureCycleDeVie>(content);
        }

        #region --- Méthodes privées de l'API ---

        /// <summary>
        /// Définit les entêtes de la requête pour l'API de la PA utilisé pour tous les accès = > role client.
        /// Le token est nécessaire.
        /// </summary>
        private async Task PreparerEntetesRequeteClient()
        {
            // Clearing first drops any clef-client or x-facture-type header left by an earlier
            // call.
            _httpClient.DefaultRequestHeaders.Clear();
            // RecupererToken may itself send requests that clear the headers again (token
            // generation, onboarding), so the Authorization header is set only after it returns.
            await RecupererToken();
            // Uses the cached header, which RecupererToken has just refreshed if the token had to
            // be regenerated.
            _httpClient.DefaultRequestHeaders.Authorization = _authenticationHeaderClient;
        }

        /// <summary>
        /// Définit les entêtes de la requête pour l'API de la PA utilisé uniquement pour les informations de onboarding => role bridato.
        /// Le token est nécessaire.
        /// </summary>
        private async Task PreparerEntetesRequeteBRIDATO()
        {
            // Removes any client header or per-call header before the environment-level token is
            // used.
            _httpClient.DefaultRequestHeaders.Clear();
            var tokenBridato = await RecupererTokenBRIDATO();
            // The environment-level token is not cached; every call to this method requests a new
            // one.
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenBridato.AccessToken);
        }

        /// <summary>
        /// Récupère ou génère un jeton d'accès pour accéder aux ressources API sur role client
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<GenererTokenReponse> RecupererToken()
        {
            // A cached token is reused as long as its own EstValide check passes, avoiding a token
            // request on every API call.
            if (_tokenClient != null && _tokenClient.EstValide())
            {
                return _tokenClient;
            }

            // Only the first profile of the client type is used if several are stored.
            var tableProfilOauth = new BRIDATOTableOauth_profil(cnxDia);
            BRIDATOEnrOauth_profil profilBase = tableProfilOauth.RecupererProfils(BRIDATOEnumTypeOauthProfil.PA_CLIENT).FirstOrDefault();
            string clientId = profilBase?.sClientId;
            string clientSecret = profilBase?.sClientSecret;

            // Both values empty means this installation was never onboarded; exactly one empty
            // means the stored profile is inconsistent and is rejected below.
            if (string.IsNullOrEmpty(clientId) && string.IsNullOrEmpty(clientSecret))
            {
                // The onboarding request identifies this installation by its URL with a trailing
                // slash, its licence name and its address identifier.
                var parametres = new OnBoardingTechniqueParametres
                {
                    TypeOd = "BRIDATO",
                    UrlCabinet = $"{cnxDia.Url}/",
                    LibelleCabinet = cnxDia.parametres.getParam("LICENCE", "NOM_LICENCE", false),
                    IdentifiantCabinet = (await new BRIDATOMetierVersion(cnxDia).RecupererAdrId()).ToString()
                };

                // Runs with the environment-level token, since no client credentials exist yet.
                var reponse = await InitierOnBoardingTechnique(parametres);

                // The secret is encrypted before storage, so clientSecret holds the encrypted form
                // on both paths and is decrypted once, when the token request is built.
                profilBase = new BRIDATOEnrOauth_profil
                {
                    sClientId = reponse.Id,
                    sClientSecret = BRIDATOCryptographie.BRIDATOCrypte(reponse.Secret),
                    iType = (int)BRIDATOEnumTypeOauthProfil.PA_CLIENT,
                    sNom = "Identifiants PIC"
                };

                // Saved before the token request, so if that request fails the next call finds
                // stored credentials and does not onboard again.
                tableProfilOauth.SauvegardeEnregistrement(profilBase);

                clientId = profilBase.sClientId;
                clientSecret = profilBase.sClientSecret;

            }
            else if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(clientSecret))
            {
                // ApplicationException, not BRIDATOException, is thrown for a profile with only
                // one of the two values.
                throw new ApplicationException("Le paramétrage de connexion à la PA est incorrect dans la base de données.");
            }

            // Client-credentials grant with the decrypted secret; the encrypted form is never
            // sent.
            var parametresToken = new GenererTokenParametres
            {
                GrantType = "client_credentials",
                ClientId = clientId,
                ClientSecret = BRIDATOCryptographie.BRIDATODecrypte(clientSecret)
            };

            // Both the token and its bearer header are replaced together, so they always match.
            var nouveauToken = await GenererToken(parametresToken);
            _tokenClient = nouveauToken;
            _authenticationHeaderClient = new AuthenticationHeaderValue("Bearer", _tokenClient.AccessToken);

            return nouveauToken;
        }

        /// <summary>
        /// Récupère ou génère un jeton d'accès pour accéder aux ressources API sur role BRIDATO
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        /// <exception cref="BRIDATOException"></exception>
        public async Task<GenererTokenReponse> RecupererTokenBRIDATO()
        {
            // Only the token request is limited to five seconds; the shared HttpClient keeps its
            // own timeout for every other request on this instance.
            var parametres = new GenererTokenParametres
            {
                ClientId = _environnement.ClientIdBRIDATO,
                ClientSecret = _environnement.ClientSecretBRIDATO,
                GrantType = "client_credentials"
            };

            // Only the grant type and client id are logged; the secret is left out.
            BRIDATOLog.Log($"Adhesion PA - Paramètres de génération de token prêts: {parametres.GrantType}, {parametres.ClientId}");
            // The task is started before the race, so it keeps running even when the delay wins.
            var tacheToken = GenererToken(parametres);
            // If five seconds pass first, TaskCanceledException is thrown and the token task is no
            // longer awaited.
            if (await Task.WhenAny(tacheToken, Task.Delay(TimeSpan.FromSeconds(5))) != tacheToken)
            {
                throw new TaskCanceledException("Délai dépassé lors de la génération du token.");
            }
            // Awaiting again returns the result or rethrows any error from token generation.
            return await tacheToken;
        }

        /// <summary>
        /// Génère ou récupère un token pour l'API de la PA
        /// </summary>
        /// <param name="parametres"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="SerializationException"></exception>
        private async Task<GenererTokenReponse> GenererToken(GenererTokenParametres parametres)
        {
            BRIDATOLog.Log("Adhesion PA - GenererToken");

            // The realm name comes from the environment, so each environment uses its own token
            // endpoint.
            var urlVersion = _environnement.UrlVersion;
            var urlEndPoint = $"api/auth/realms/{urlVersion}/protocol/openid-connect/token";

            BRIDATOLog.Log($"Adhesion PA - Url de génération de token: {urlEndPoint}");
            // Sent as a form-encoded body, the form the OpenID Connect token endpoint expects.
            var formContent = new Dictionary<string, string>
            {
                { "grant_type", parametres.GrantType },
                { "client_id", parametres.ClientId },
                { "client_secret", parametres.ClientSecret }
            };
            // No Authorization header may go with the token request, so any header left by a
            // previous call is removed.
            _httpClient.DefaultRequestHeaders.Clear();
            var reponse = await _httpClient.PostAsync(urlEndPoint, new FormUrlEncodedContent(formContent));

            BRIDATOLog.Log($"Adhesion PA - Requête de génération de token effectuée retour avec statut: {reponse.StatusCode}");
            // For a failed request the error body is logged before any exception is thrown.
            if (!reponse.IsSuccessStatusCode)
            {
                string error = reponse.Content != null ? await reponse.Content.ReadAsStringAsync() : "(aucun contenu dans l'erreur ...)";
                BRIDATOLog.Log("Adhesion PA - Erreur lors de la génération du token : " + error);
            }


            // A 401 becomes a BRIDATOException with a readable message; any other failure status
            // is raised by EnsureSuccessStatusCode below as an HttpRequestException.
            if (reponse.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new BRIDATOException("Impossible d'authentifier le cabinet auprès de la PIC, les identifiants " +
                    "configurés sont invalides ou le cabinet n'est pas reconnu par la PIC.");
            }

            reponse.EnsureSuccessStatusCode();
            var contenuReponse = await reponse.Content.ReadAsStringAsync();
            BRIDATOLog.Log($"Adhesion PA - Url de génération de token: {urlEndPoint}");
            // The token JSON is mapped to GenererTokenReponse, whose AccessToken is used for the
            // bearer header.
            return JsonConvert.DeserializeObject<GenererTokenReponse>(contenuReponse);
        }


        #endregion

        #region Méthodes privées

        /// <summary>
        /// Valide une clé pour l'API souhaitée.
        /// </summary>
        /// <param name="clefAPI"></param>
        /// <returns></returns>
        public bool ValiderClefApiPIC(string clefAPI)
        {
            // A null or empty key is rejected before any comparison; otherwise the check is done
            // by ComparerHash against the configured API key of the current environment.
            return !string.IsNullOrEmpty(clefAPI) && BRIDATOCryptographie.ComparerHash(_environnement.CleApi, clefAPI);
        }

        /// <summary>
        /// Each API call passes its reply through here before reading the body: a success returns
        /// at once, and every failure ends in a PicErreurApiException.
        /// </summary>
        private static async Task TraiterExceptionApi(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                return;
            }

            // The error body is read as text so it can be both parsed and, on parse failure,
            // quoted in the message.
            var contenu = await response.Content.ReadAsStringAsync();

            try
            {

                // An empty body or the literal null gives a null result, handled just below with a
                // message built from the HTTP status alone.
                PicErreur erreur = JsonConvert.DeserializeObject<PicErreur>(contenu);
                // The PicErreurApiException thrown here is not a JsonException, so it passes
                // through the catch below unchanged.
                if (erreur == null)
                {
                    var message = $"Erreur HTTP {response.StatusCode}";
                    throw new PicErreurApiException(message, new PicErreur { Message = message });
                }

                // The five common statuses get a French label; the parsed error object is attached
                // to every exception for callers to inspect.
                switch (response.StatusCode)
                {
                    case HttpStatusCode.BadRequest:
                        throw new PicErreurApiException($"Requête invalide : {erreur.Message} (Source: {erreur.Source})", erreur);
                    case HttpStatusCode.Unauthorized:
                        throw new PicErreurApiException($"Accès non autorisé : {erreur.Message} (Source: {erreur.Source})", erreur);
                    case HttpStatusCode.Forbidden:
                        throw new PicErreurApiException($"Accès interdit : {erreur.Message} (Source: {erreur.Source})", erreur);
                    case HttpStatusCode.NotFound:
                        throw new PicErreurApiException($"Ressource non trouvée : {erreur.Message} (Source: {erreur.Source})", erreur);
                    case HttpStatusCode.InternalServerError:
                        throw new PicErreurApiException($"Erreur serveur interne: {erreur.Message} (Source: {erreur.Source})", erreur);
                    default:
                        // For any other status the code shown is the one from the error body, not
                        // the HTTP status.
                        throw new PicErreurApiException($"Erreur {erreur.StatusCode}: {erreur.Message} (Source: {erreur.Source})", erreur);
                }
            }
            catch (JsonException)
            {
                // A body that is not valid JSON, such as an HTML error page, is quoted in full,
                // and the HTTP status is stored as the error's StatusCode.
                var message = $"Erreur {response.StatusCode}: impossible de désérialiser l'erreur --> {contenu}";
                throw new PicErreurApiException(message, new PicErreur
                {
                    Message = message,
                    StatusCode = response.StatusCode.ToString()
                });
            }
        }

        /// <summary>
        /// A non-blank argument is returned unchanged; otherwise the local host's address is looked
        /// up.
        /// </summary>
        private string RecupererIpValideur(string ipCollaborateur = null)
        {
            if (!string.IsNullOrWhiteSpace(ipCollaborateur))
            {
                return ipCollaborateur;
            }

            try
            {
                // DNS lookup of the local host name; any failure falls through to the fixed
                // fallback.
                var host = Dns.GetHostEntry(Dns.GetHostName());
                // Only IPv4 addresses are taken, in the order the lookup returns them; a host with
                // IPv6 addresses only also gets the fallback.
                var ipv4 = host.AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                if (ipv4 != null)
                {
                    return ipv4.ToString();
                }
            }
            catch
            {
                // Valeur de repli explicite pour rester compatible avec l'obligation du champ.
            }

            // Reached when the lookup fails or finds no IPv4 address.
            return "0.0.0.0";
        }

        /// <summary>
        /// Used only by RecupererIdentifiantsAdressageAcheteur, to inspect an error body without
        /// throwing.
        /// </summary>
        private static bool TryDeserializePicErreur(HttpContent content, string contenu, out PicErreur erreur)
        {
            erreur = null;

            // Exact JSON media types accepted, compared without case.
            var allowedJsonMediaTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "application/json",
                "text/json"
            };

            // Any missing link (no content, no header, no Content-Type) leaves mediaType null,
            // which counts as not JSON.
            var mediaType = content?.Headers?.ContentType?.MediaType;
            // Suffix types count as JSON too, so "application/problem+json" is accepted while
            // "text/html" is not.
            var isJsonLikeMediaType = !string.IsNullOrWhiteSpace(mediaType)
                && (allowedJsonMediaTypes.Contains(mediaType) || mediaType.EndsWith("+json", StringComparison.OrdinalIgnoreCase));

            if (!isJsonLikeMediaType)
            {
                return false;
            }

            try
            {
                // Returns true only when a non-null error object comes back; invalid JSON is
                // caught and reported as false.
                erreur = JsonConvert.DeserializeObject<PicErreur>(contenu);
                return erreur != null;
            }
            catch (JsonException)
            {
                erreur = null;
                return false;
            }
        }

        /// <summary>
        /// Builds the single addressing entry sent in a formal agreement, according to the chosen
        /// granularity.
        /// </summary>
        private static MailleAdressage ConstruireMailleAdressage(
            BRIDATOEnrAdresse enrAdresse,
            BRIDATOEnumTypeMailleAdressage typeMailleAdressage,
            string suffixe = null)
        {
            // SIREN granularity sends the siren alone.
            if (typeMailleAdressage == BRIDATOEnumTypeMailleAdressage.SIREN)
            {
                return new MailleAdressage
                {
                    Siren = enrAdresse.Siren
                };
            }

            // SIRET granularity sends both siren and SIRET.
            if (typeMailleAdressage == BRIDATOEnumTypeMailleAdressage.SIRET)
            {
                return new MailleAdressage
                {
                    Siren = enrAdresse.Siren,
                    Siret = enrAdresse.sSiret
                };
            }

            // Suffix granularity sends the siren plus the caller's suffix, which must not be
            // blank.
            if (typeMailleAdressage == BRIDATOEnumTypeMailleAdressage.SIREN_SUFFIXE)
            {
                if (string.IsNullOrWhiteSpace(suffixe))
                {
                    throw new BRIDATOException("Un suffixe est requis pour la maille d'adressage SIREN_SUFFIXE.");
                }

                return new MailleAdressage
                {
                    Siren = enrAdresse.Siren,
                    SirenSuffixe = suffixe
                };
            }

            // Any other enum value, including undefined numeric values, is rejected.
            throw new BRIDATOException("Le type de maille d'adressage est invalide.");
        }

        /// <summary>
        /// Returns null instead of throwing when the environment name is unusable; the constructor
        /// turns that null into an exception.
        /// </summary>
        private PicEnvironnement RecupererConfigurationEnvironnement()
        {
            // The environment name is stored under the PDP group and is compared to the enum names
            // without case.
            var environnement = cnxDia.parametres.getParam("PDP", "PIC_ENVIRONNEMENT", false);
            // When parsing fails, typeEnvironnement is the enum's default value. Enum.TryParse also
            // accepts numeric strings such as "99", which isDefined then rejects; the test below
            // returns null when either fails.
            var isParsed = Enum.TryParse(environnement, true, out BRIDATOEnumPicEnvironnement typeEnvironnement);
            var isDefined = Enum.IsDefined(typeof(BRIDATOEnumPicEnvironnement), typeEnvironnement);
            // An empty name is rejected as well, even though its parse already fails.
            if (string.IsNullOrEmpty(environnement) || !isParsed || !isDefined)
            {
                return null;
            }

            // The environment-level client id is the same for every environment and is stored
            // encrypted.
            var config = new PicEnvironnement
            {
                ClientIdBRIDATO = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametres.getParam("PDP", "CLIENT_ID_PIC_BRIDATO", false)),
                Environnement = typeEnvironnement,
            };
            // Each environment sets its own URL, realm, API key and encrypted client secret; the
            // values are decrypted here, once per instance.
            switch (typeEnvironnement)
            {
                case BRIDATOEnumPicEnvironnement.Recette:
                    config.Url = "https://pic-rec.village-connecte.com/";
                    config.UrlVersion = "PIC-REC";
                    config.CleApi = cnxDia.parametres.getParam("PDP", "CLE_API_PIC_RECETTE", false);
                    config.ClientSecretBRIDATO = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametres.getParam("PDP", "CLIENT_SECRET_PIC_RECETTE_BRIDATO", false));
                    break;
                case BRIDATOEnumPicEnvironnement.Preproduction:
                    config.Url = "https://pic-pre.village-connecte.com/";
                    config.UrlVersion = "PIC-PRE";
                    config.CleApi = cnxDia.parametres.getParam("PDP", "CLE_API_PIC_RECETTE", false);
                    config.ClientSecretBRIDATO = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametres.getParam("PDP", "CLIENT_SECRET_PIC_PREPROD_BRIDATO", false));
                    break;

                case BRIDATOEnumPicEnvironnement.Production:
                    config.Url = "https://pic.village-connecte.com/";
                    config.UrlVersion = "PIC";
                    config.CleApi = cnxDia.parametres.getParam("PDP", "CLE_API_PIC_PROD", false);
                    config.ClientSecretBRIDATO = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametres.getParam("PDP", "CLIENT_SECRET_PIC_PROD_BRIDATO", false));
                    break;
            }
            // La variable d'environnement BRIDATO_URL_PIC (ex. http://127.0.0.1:8734/), si elle est
            // définie, remplace l'adresse de l'environnement choisi.
            config.Url = Environment.GetEnvironmentVariable("BRIDATO_URL_PIC") ?? config.Url;
            return config;
        }

        #endregion
    }
}
