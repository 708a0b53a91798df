/*
 * Connects the accounting application to a remote invoicing platform and keeps the local
 * per-dossier membership records (BRIDATOEnrAdresse_pdp) in step with it. Every remote call
 * follows the same path: RecupererJeton returns the cached Token or obtains one from stored or
 * built-in credentials, the call sets the bearer header (and a clef-client header when a client
 * key is given) on the single shared HttpClient, sends the request, and passes the response
 * through TraiterExceptionApi, which turns any failure status into a typed exception.
 * InscrireCabinetPDP must run before cabinet-specific calls when no cabinet credentials are
 * stored, and RecupererCGUs does this by itself. Membership steps (mandate, formal agreement,
 * directory line, platform result) each save the status they reach on the local record.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC;
using BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC.Facture;
using BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC.OnBoarding;
using BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.Facture;
using BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.LigneAnnuaire;
using BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.Webhook;
using BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.Webhook.Exceptions;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.DiaClient.Metier
{
    public class BRIDATOMetierPIC : BRIDATOMetierDia
    {
        /// <summary>
        /// Application-level client id used to authenticate before the cabinet has credentials of
        /// its own, and as a fallback in RecupererJeton when the stored id is empty.
        /// </summary>
        private const string CLIENT_ID_BRIDATO = "<CLIENT_ID_PIC>";
        /// <summary>
        /// Application-level secret used only when ModeBacASable is true; the production one below
        /// is used otherwise.
        /// </summary>
        private const string CLIENT_SECRET_BRIDATO = "<CLIENT_SECRET_BAC_A_SABLE>";
        private const string CLIENT_SECRET_BRIDATO_PROD = "<CLIENT_SECRET_PRODUCTION>";
        /// <summary>
        /// One client is shared by every call, so the Authorization, clef-client and x-facture-type
        /// default headers set by one method stay in place for the following requests.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Cached token shared by all calls: RecupererJeton returns it as long as it is not null,
        /// and InscrireCabinetPDP replaces it with the cabinet token.
        /// </summary>
        public BRIDATOGenererTokenReponse Token { get; set; }
        /// <summary>
        /// Read from the connection parameters on every access, so it picks the token realm and the
        /// built-in secret at call time; it defaults to false (production) when the parameter is
        /// absent.
        /// </summary>
        private bool ModeBacASable
        {
            get
            {
                return cnxDia.parametres.getParamBool("PDP", "PIC_MODE_BAC_A_SABLE", false);
            }
        }

        private BRIDATO.DiaClient.Gestion.BRIDATOTableAdresse_pdp _tableAdressePdp;
        public string UrlPic => ModeBacASable ? UrlPicBacASable : UrlPicProduction;
        private string UrlPicBacASable = "https://pic-rec.plateforme.example/";
        private string UrlPicProduction = "https://pic.plateforme.example/";

        /// <summary>
        /// Created on first use and reused afterwards, so every record read and save in this
        /// instance goes through the same table object.
        /// </summary>
        private BRIDATO.DiaClient.Gestion.BRIDATOTableAdresse_pdp TableAdressePdp
        {
            get
            {
                if (_tableAdressePdp == null)
                    _tableAdressePdp = new BRIDATO.DiaClient.Gestion.BRIDATOTableAdresse_pdp(cnxDia);
                return _tableAdressePdp;
            }
        }

        /// <summary>
        /// The base address is taken from UrlPic once, here, so all relative endpoints below are
        /// resolved against the mode in force at construction.
        /// </summary>
        public BRIDATOMetierPIC(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
            BRIDATOLog.Log("Adhesion PDP - Constructeur MetierPIC");
            _httpClient = new HttpClient()
            {
                BaseAddress = new Uri(UrlPic),
            };
            BRIDATOLog.Log($"Adhesion PDP - Url de base de la PIC: {_httpClient.BaseAddress}");
        }

        /// <summary>
        /// Looks up the membership record by dossier id; callers such as MandatExterne rely on it
        /// returning null when the dossier has none.
        /// </summary>
        public BRIDATOEnrAdresse_pdp RecupererAdressePdpParDossier(long adrId)
        {
            return TableAdressePdp.RecupererPdpAdresseParDossier(adrId);
        }

        public BRIDATOEnrAdresse_pdp RecupererAdressePdp(long adrPdpId)
        {
            return TableAdressePdp.RecupererPdpAdresse(adrPdpId);
        }

        /// <summary>
        /// Unlike the overloads above, throws ResourceNotFoundException instead of returning null
        /// when no record matches the client GUID.
        /// </summary>
        public BRIDATOEnrAdresse_pdp RecupererAdressePdp(System.Guid uuidClient)
        {
            BRIDATOEnrAdresse_pdp pdpAdresse = TableAdressePdp.RecupererPdpAdresse(uuidClient);
            if (pdpAdresse == null)
            {
                throw new ResourceNotFoundException($"Aucune adresse PDP trouvée pour le client {uuidClient}", "UUID Client");
            }
            return pdpAdresse;
        }

        public bool SupprimerAdressePDP(BRIDATOEnrAdresse_pdp enrPdpAdresse)
        {
            return TableAdressePdp.DeleteEnregistrement(enrPdpAdresse);
        }

        /// <summary>
        /// Applies the platform's onboarding result to the record found by client GUID; the lookup
        /// throws when no record matches.
        /// </summary>
        public void ModifierStatutAdressePDP(System.Guid uuidClient, BRIDATOParametresResultatOnBoarding resultatOnBoarding)
        {
            BRIDATOEnrAdresse_pdp pdpAdresse = RecupererAdressePdp(uuidClient);

            if (pdpAdresse != null)
            {
                BRIDATOLog.Log($"AdressePdpId: {pdpAdresse.idId}");

                // Only a Statut string equal to "400" counts as acceptance; any other value,
                // including null, is treated as a rejection.
                if (resultatOnBoarding.Statut == "400")
                {
                    BRIDATOLog.Log("Statut 400 en résultat de l'onBoarding, adhésion validée");
                    pdpAdresse.iStatut = (int)AdressePdp_Statut.AdhesionValidee;
                }
                else
                {
                    BRIDATOLog.Log("Adhésion rejetée par la PIC");
                    pdpAdresse.iStatut = (int)AdressePdp_Statut.AdhesionRejetee;
                    pdpAdresse.iOrigineErreur = (int)AdressePdp_OrigineErreur.Pic;
                    // A rejection clears the start date, platform GUID, validating collaborator
                    // code and CGU version, so the record no longer carries the data of the
                    // refused agreement.
                    pdpAdresse.dDateDebut = null;
                    pdpAdresse.sGuidPic = null;
                    pdpAdresse.sColCodeValidationCgu = null;
                    pdpAdresse.sVersionCgu = null;
                }
                TableAdressePdp.SauvegardeEnregistrement(pdpAdresse);
            }
            else
                BRIDATOLog.Log("Aucune AdressePdp trouvée pour le guid client fournit");
        }



        /// <summary>
        /// Registers the cabinet on the platform in three steps that must stay in this order: get a
        /// token with the application credentials, create the cabinet with that token, then store
        /// the returned id and secret and switch Token to one obtained with them.
        /// </summary>
        public async Task InscrireCabinetPDP()
        {
            BRIDATOLog.Log("Adhesion PDP - InscrireCabinetPDP");

            var genererTokenParametres = new PIC.Entites.BRIDATOGenererTokenParametres
            {
                ClientId = CLIENT_ID_BRIDATO,
                ClientSecret = ModeBacASable ? CLIENT_SECRET_BRIDATO : CLIENT_SECRET_BRIDATO_PROD,
                GrantType = "client_credentials", 
            };
            BRIDATOLog.Log("Adhesion PDP - Paramètres de génération de token prêts: " + genererTokenParametres.GrantType + ", " + genererTokenParametres.ClientId);
            // Setting Token before OnBoardingTechnique matters, because that call obtains its
            // bearer through RecupererJeton, which returns this cached value.
            Token = await GenererToken(genererTokenParametres);
            //inscription du cabinet
            var onBoardingParam = new BRIDATOOnBoardingTechniqueParametres
            {
                TypeOd = "BRIDATO",
                UrlCabinet = new BRIDATOMetieriIxviNex(cnxDia).RecupererUrlWeb() + "/",
                LibelleCabinet = cnxDia.parametres.getParam("LICENCE", "NOM_LICENCE", false),
                IdentifiantCabinet = (await new BRIDATOMetierVersion(cnxDia).RecupererAdrId()).ToString(),
            };

            BRIDATOOnBoardingTechniqueParametres param = onBoardingParam;
            BRIDATOOnBoardingTechniqueReponse onBoardingTechniqueReponse = await OnBoardingTechnique(param);

            // Both Id and Secret are required; a null response or either value empty stops here
            // before anything is written to the parameters.
            if (string.IsNullOrEmpty(onBoardingTechniqueReponse?.Id) || string.IsNullOrEmpty(onBoardingTechniqueReponse?.Secret))
            {
                throw new ApplicationException("Erreur lors de l'appel à OnBoardingTechnique. Erreur lors de la génération des identifiants client.");
            }

            //Ajout des paramètres de connection dans les paramètres de connexion du cabinet
            cnxDia.parametres.setParam("PDP", "CLIENT_ID_PIC", onBoardingTechniqueReponse.Id);
            cnxDia.parametres.setParam("PDP", "CLIENT_SECRET_PIC", onBoardingTechniqueReponse.Secret);
            BRIDATOLog.Log("Adhesion PDP - Ajout des paramètres cabinet: ClientId:" + onBoardingTechniqueReponse.Id);
            //on génère le JWT
            var genererTokenParametresCabinet = new PIC.Entites.BRIDATOGenererTokenParametres
            {
                GrantType = "client_credentials",
                ClientId = onBoardingTechniqueReponse.Id,
                ClientSecret = onBoardingTechniqueReponse.Secret,
            };

            // From here on RecupererJeton returns this cabinet token, so later calls on this
            // instance authenticate as the cabinet.
            Token = await GenererToken(genererTokenParametresCabinet);

        }

        /// <summary>
        /// Publishes a buyer directory line for the dossier linked to the record, then records the
        /// returned platform GUID and moves the record to AccordFormel with the start date, the
        /// current collaborator's code and the accepted CGU version.
        /// </summary>
        public async Task ValiderDemandeAdhesionPdp(long adrPdpId, DateTime dateDebut, string versionCGUs)
        {
            BRIDATOLog.Log("Adhesion PDP - AjouterAdhesionPDP");

            BRIDATOEnrAdresse_pdp enrPdpAdresse = RecupererAdressePdp(adrPdpId);
            BRIDATOEnrAdresse enrAdresse = new BRIDATOTableAdresse(cnxDia).getDossier(enrPdpAdresse.idAdr, true);

            if (enrAdresse == null)
            {
                throw new BRIDATOException("Le dossier n'a pas été trouvé " + enrPdpAdresse);
            }

            // The SIREN is the first nine characters of the SIRET; for a 14-character SIRET such
            // as "12345678900012" it gives "123456789", and Substring throws when the SIRET is
            // shorter than nine characters.
            var parametres = new BRIDATOLigneAnnuaireAcheteurParametres
            {
                ImmatPlateforme = "0057",
                Siret = enrAdresse.sSiret,
                Siren = (enrAdresse.sSiret).Substring(0, 9),
                DateDebutEffet = dateDebut,
            };
            BRIDATOLog.Log("Adhesion PDP - Paramètres d'ajout de ligne d'annuaire: " + JsonConvert.SerializeObject(parametres));


            var idClient = await AjouterLigneAnnuaireAcheteur(parametres);
            BRIDATOLog.Log("Adhesion PDP - Guid du dossier: " + idClient);
            //on génère l'enreg pour any DB
            enrPdpAdresse.sGuidPic = idClient.ToString();
            enrPdpAdresse.idAdr = enrAdresse.idId;
            enrPdpAdresse.iStatut = (int)AdressePdp_Statut.AccordFormel;
            // The start date is stored as a string in the SQL format produced by
            // DateTimeVersDateChaine, not as a DateTime.
            enrPdpAdresse.dDateDebut = dateDebut.DateTimeVersDateChaine(BRIDATODate.Format.SQL);
            enrPdpAdresse.sColCodeValidationCgu = cnxDia.collabEnCours.sCode;
            enrPdpAdresse.sVersionCgu = versionCGUs;
            BRIDATOLog.Log("Adhesion PDP - Enr AdressePdp créé: " + JsonConvert.SerializeObject(enrPdpAdresse));
            TableAdressePdp.SauvegardeEnregistrement(enrPdpAdresse);
            BRIDATOLog.Log("Adhesion PDP - Enr sauvegardé en base");
        }

        public async Task<BRIDATOFactureReponse> RecupererFacture(Guid uuidFacture, Guid cleClient)
        {
            return await RecupererFactureParIdGuid(uuidFacture, cleClient);
        }

        /// <summary>
        /// Always builds a new record for the dossier with status MandatEnvoye and delegation Oui;
        /// it does not look up an existing record first.
        /// </summary>
        public void EnvoyerMandatClient(long adrId)
        {
            BRIDATOEnrAdresse_pdp enrPdpAdresse = new BRIDATOEnrAdresse_pdp
            {
                idAdr = adrId,
                iStatut = (int)AdressePdp_Statut.MandatEnvoye,
                iMandatDelegation = (int)AdressePdp_MandatDelegation.Oui,
                iOrigineErreur = (int)AdressePdp_OrigineErreur.Aucune,
            };
            TableAdressePdp.SauvegardeEnregistrement(enrPdpAdresse);
        }

        /// <summary>
        /// Creates or updates the dossier's record with status MandatExterne; only a newly created
        /// record gets a validation date, set to the current UTC time.
        /// </summary>
        public void MandatExterne(long adrId)
        {
            BRIDATOEnrAdresse_pdp enrPdpAdresse = RecupererAdressePdpParDossier(adrId);

            if (enrPdpAdresse == null)
            {
                enrPdpAdresse = new BRIDATOEnrAdresse_pdp
                {
                    idAdr = adrId,
                    iStatut = (int)AdressePdp_Statut.MandatExterne,
                    iMandatDelegation = (int)AdressePdp_MandatDelegation.MandatExterne,
                    iOrigineErreur = (int)AdressePdp_OrigineErreur.Aucune,
                    dDateValidationMandat = DateTime.UtcNow.DateTimeVersDateChaine(BRIDATODate.Format.SQL)
                };
            }
            else
            {
                // An existing record keeps its other fields, including any earlier validation date
                // and error origin.
                enrPdpAdresse.iMandatDelegation = (int)AdressePdp_MandatDelegation.MandatExterne;
                enrPdpAdresse.iStatut = (int)AdressePdp_Statut.MandatExterne;
            }

            TableAdressePdp.SauvegardeEnregistrement(enrPdpAdresse);
        }

        /// <summary>
        /// Posts an OAuth 2.0 client-credentials form to the token endpoint of the realm chosen by
        /// ModeBacASable and returns the deserialized token; it does not store it in Token, so
        /// callers decide whether to cache it.
        /// </summary>
        public async Task<BRIDATOGenererTokenReponse> GenererToken(PIC.Entites.BRIDATOGenererTokenParametres parametres)
        {
            BRIDATOLog.Log("Adhesion PDP - GenererToken");

            var urlRealm = ModeBacASable ? "PIC-REC" : "PIC";
            var urlEndPoint = $"auth/realms/{urlRealm}/protocol/openid-connect/token";
            BRIDATOLog.Log("Adhesion PDP - Url de génération de token: " + urlEndPoint);

            var formContent = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", parametres.GrantType },
                { "client_id", parametres.ClientId },
                { "client_secret", parametres.ClientSecret },
            });

            HttpResponseMessage response = await _httpClient.PostAsync(urlEndPoint, formContent);
            BRIDATOLog.Log($"Adhesion PDP - Requête de génération de token effectuée retour avec statut: {response.StatusCode}");

            // A 401 is turned into a BRIDATOException with a message about invalid credentials;
            // any other non-success status makes EnsureSuccessStatusCode throw
            // HttpRequestException.
            if (response.StatusCode.Equals(HttpStatusCode.Unauthorized))
            {
                throw new BRIDATOException("Impossible d'authentifier le cabinet auprès de la PIC, les identifiants configurés sont invalides ou le cabinet n'est pas reconnu par la PIC.");
            }
            response.EnsureSuccessStatusCode();
            string responseContent = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log("Adhesion PDP - Url de génération de token: " + urlEndPoint);
            var t = JsonConvert.DeserializeObject<BRIDATOGenererTokenReponse>(responseContent);
            BRIDATOLog.Log("Adhesion PDP - Token reçu");
            return t;
        }

        /// <summary>
        /// Creates the cabinet on the platform and returns the id and secret it issues.
        /// </summary>
        public async Task<BRIDATOOnBoardingTechniqueReponse> OnBoardingTechnique(BRIDATOOnBoardingTechniqueParametres onBoarding)
        {
            BRIDATOLog.Log("Adhesion PDP - OnboardingTechnique");
            var urlEndPoint = "api/od/cabinet-comptable";
            BRIDATOLog.Log("Adhesion PDP - Url d'OnboardingTechnique: " + urlEndPoint);

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);

            //PIC n'accepte pas les espaces
            onBoarding.LibelleCabinet = onBoarding.LibelleCabinet.Replace(' ', '_');
            BRIDATOLog.Log("Adhesion PDP - Paramètres d'onboarding technique: " + JsonConvert.SerializeObject(onBoarding));
            var content = new StringContent(JsonConvert.SerializeObject(onBoarding), Encoding.UTF8, "application/json");


            // ConfigureAwait(false) lets the rest of the method continue without returning to the
            // caller's synchronization context.
            HttpResponseMessage response = await _httpClient.PostAsync(urlEndPoint, content).ConfigureAwait(false);
            BRIDATOLog.Log($"Adhesion PDP - Requête d'onboarding technique effectuée retour avec statut: {response.StatusCode}");

            await TraiterExceptionApi(response);

            var responseContent = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log("Adhesion PDP - Réponse d'onboarding technique reçue");
            return JsonConvert.DeserializeObject<BRIDATOOnBoardingTechniqueReponse>(responseContent);
        }

        /// <summary>
        /// Lists the platforms known to the remote service, using the cached or newly obtained
        /// token.
        /// </summary>
        public async Task<List<BRIDATOPdpReponse>> RecupererListePDP()
        {
            var jeton = await RecupererJeton();

            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", jeton.AccessToken);
            HttpResponseMessage response = await _httpClient.GetAsync("api/od/pdps");
            await TraiterExceptionApi(response);
            return JsonConvert.DeserializeObject<List<BRIDATOPdpReponse>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Fetches the current terms of use, first making sure the cabinet credentials exist: both
        /// parameters empty triggers InscrireCabinetPDP, exactly one empty is treated as a broken
        /// configuration and throws, and both present goes straight to the request.
        /// </summary>
        public async Task<ACDCGUsReponse> RecupererCGUs()
        {
            if (string.IsNullOrEmpty(cnxDia.parametres.getParam("PDP", "CLIENT_ID_PIC", false)) && string.IsNullOrEmpty(cnxDia.parametres.getParam("PDP", "CLIENT_SECRET_PIC", false)))
            {
                await InscrireCabinetPDP();
            }
            else if (string.IsNullOrEmpty(cnxDia.parametres.getParam("PDP", "CLIENT_ID_PIC", false)) || string.IsNullOrEmpty(cnxDia.parametres.getParam("PDP", "CLIENT_SECRET_PIC", false)))
            {
                throw new ApplicationException("Les paramètres de connexion à la pdp sont incorrects");
            }
            // After an inscription this returns the cabinet token that InscrireCabinetPDP just
            // cached.
            var jeton = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", jeton.AccessToken);
            HttpResponseMessage response = await _httpClient.GetAsync("api/cgu");
            await TraiterExceptionApi(response);
            return JsonConvert.DeserializeObject<ACDCGUsReponse>(await response.Content.ReadAsStringAsync());

        }

        /// <summary>
        /// Sends the formal agreement for the dossier of the given record, built from the dossier
        /// identity, the fixed platform identity, the CGU version already saved on the record and
        /// the legal representative, and returns the raw response body.
        /// </summary>
        public async Task<string> EnvoyerAccordFormel(long adrPdpId, DateTime dateDebut, BRIDATORepresentantLegal representantLegal)
        {
            BRIDATOLog.Log("Adhesion PDP - EnvoyerAccordFormel");
            var urlEndPoint = "api/od/accords-formel";
            BRIDATOLog.Log("Adhesion PDP - Url d'envoi d'accord formel: " + urlEndPoint);

            BRIDATOEnrAdresse_pdp enrPdpAdresse = RecupererAdressePdp(adrPdpId);

            var enrAdresse = new BRIDATOMetierDossier(cnxDia).getDossier(enrPdpAdresse.idAdr, false);


            var parametres = new BRIDATOParametreAccordFormel
            {
                RaisonSocialeDossier = enrAdresse.sNom,
                SirenDossier = (enrAdresse.sSiret).Substring(0, 9),
                AdressePostaleDossier = enrAdresse.sAdr1 + " " + enrAdresse.sAdr2 + " " + enrAdresse.sAdr3 + ", " + enrAdresse.sPostalCode + " " + enrAdresse.sVille,
                RaisonSocialePdp = "Plateforme Exemple",
                SirenPdp = "432577898",
                MatriculePdp = "0057",
                DateDebutEffet = dateDebut.ToString("yyyy-MM-dd"),
                MaillesAdressage = new BRIDATOMailleAdressage[]
                {
                    new ()
                    {
                    Siren = (enrAdresse.sSiret).Substring(0, 9),
                    Siret = enrAdresse.sSiret,
                    }
                },
                VersionCGU = enrPdpAdresse.sVersionCgu,
                DateValidation = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture),
                NomRepresentantLegal = representantLegal.Nom,
                PrenomRepresentantLegal = representantLegal.Prenom,
                FonctionRepresentantLegal = representantLegal.Fonction,
            };

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);

            BRIDATOLog.Log("Adhesion PDP - Paramètre de la requête d'envoie d'accord formel: " + JsonConvert.SerializeObject(parametres));
            var content = new StringContent(JsonConvert.SerializeObject(parametres), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await _httpClient.PostAsync(urlEndPoint, content);
            BRIDATOLog.Log($"Adhesion PDP - Requête d'envoi de l'accord formel effectuée retour avec statut: {response.StatusCode}");

            await TraiterExceptionApi(response);

            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The service answers with a JSON string holding the new GUID; the surrounding quotes are
        /// trimmed before Guid.Parse, which throws FormatException if what remains is not a GUID.
        /// </summary>
        public async Task<Guid> AjouterLigneAnnuaire(BRIDATOLigneAnnuaireParametres parametres)
        {
            BRIDATOLog.Log("Adhesion PDP - AjouterLigneAnnuaire");
            var urlEndPoint = "api/od/lignes-annuaire";
            BRIDATOLog.Log("Adhesion PDP - Url d'ajout de ligne d'annuaire: " + urlEndPoint);

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);

            BRIDATOLog.Log("Adhesion PDP - Paramètre de la requête d'ajout de ligne d'annuaire: " + JsonConvert.SerializeObject(parametres));
            var content = new StringContent(JsonConvert.SerializeObject(parametres), Encoding.UTF8, "application/json");

            var response = await _httpClient.PostAsync(urlEndPoint, content);
            BRIDATOLog.Log($"Adhesion PDP - Requête d'ajout de ligne d'annuaire effectuée retour avec statut: {response.StatusCode}");

            await TraiterExceptionApi(response);

            var reponse = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log("Adhesion PDP - Guid généré pour le dossier: " + reponse);
            reponse = reponse.Trim('"');
            return Guid.Parse(reponse);
        }

        /// <summary>
        /// Same flow as AjouterLigneAnnuaire against the buyer endpoint; ValiderDemandeAdhesionPdp
        /// uses the GUID it returns as the record's platform GUID.
        /// </summary>
        public async Task<Guid> AjouterLigneAnnuaireAcheteur(BRIDATOLigneAnnuaireAcheteurParametres parametres)
        {
            BRIDATOLog.Log("Adhesion PDP - AjouterLigneAnnuaireAcheteur");
            var urlEndPoint = "api/od/lignes-annuaire/acheteur";
            BRIDATOLog.Log("Adhesion PDP - Url d'ajout de ligne d'annuaire: " + urlEndPoint);

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);

            BRIDATOLog.Log("Adhesion PDP - Paramètre de la requête d'ajout de ligne d'annuaire: " + JsonConvert.SerializeObject(parametres));
            var content = new StringContent(JsonConvert.SerializeObject(parametres), Encoding.UTF8, "application/json");

            var response = await _httpClient.PostAsync(urlEndPoint, content);
            BRIDATOLog.Log($"Adhesion PDP - Requête d'ajout de ligne d'annuaire effectuée retour avec statut: {response.StatusCode}");

            await TraiterExceptionApi(response);

            var reponse = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log("Adhesion PDP - Guid généré pour le dossier: " + reponse);
            reponse = reponse.Trim('"');
            return Guid.Parse(reponse);
        }

        /// <summary>
        /// Same flow as AjouterLigneAnnuaire against the supplier endpoint, with the supplier
        /// parameter type.
        /// </summary>
        public async Task<Guid> AjouterLigneAnnuaireFournisseur(BRIDATOLigneAnnuaireFournisseurParametres parametres)
        {
            BRIDATOLog.Log("Adhesion PDP - AjouterLigneAnnuaireFournisseur");
            var urlEndPoint = "api/od/lignes-annuaire/fournisseur";
            BRIDATOLog.Log("Adhesion PDP - Url d'ajout de ligne d'annuaire: " + urlEndPoint);

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);

            BRIDATOLog.Log("Adhesion PDP - Paramètre de la requête d'ajout de ligne d'annuaire: " + JsonConvert.SerializeObject(parametres));
            var content = new StringContent(JsonConvert.SerializeObject(parametres), Encoding.UTF8, "application/json");

            var response = await _httpClient.PostAsync(urlEndPoint, content);
            BRIDATOLog.Log($"Adhesion PDP - Requête d'ajout de ligne d'annuaire effectuée retour avec statut: {response.StatusCode}");

            await TraiterExceptionApi(response);

            var reponse = await response.Content.ReadAsStringAsync();
            BRIDATOLog.Log("Adhesion PDP - Guid généré pour le dossier: " + reponse);
            reponse = reponse.Trim('"');
            return Guid.Parse(reponse);
        }

        /// <summary>
        /// Sets the end date of a directory line with a PATCH whose body holds only dateFinEffet as
        /// a year-month-day string.
        /// </summary>
        public async Task ModifierLigneAnnuaire(Guid idClient, DateTime dateFinEffet, Guid cleClient)
        {
            var urlEndPoint = $"api/od/lignes-annuaire/{idClient}";

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);
            // Add on default headers appends to any existing value, so the previous client key is
            // removed first to send only this one; the header then stays on the shared client for
            // later calls.
            _httpClient.DefaultRequestHeaders.Remove("clef-client");
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            var dateObject = new { dateFinEffet = dateFinEffet.ToString("yyyy-MM-dd") };
            var content = new StringContent(JsonConvert.SerializeObject(dateObject), Encoding.UTF8, "application/json");
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), urlEndPoint) { Content = content };

            var response = await _httpClient.SendAsync(request);

            await TraiterExceptionApi(response);
        }

        /// <summary>
        /// Sends an invoice as JSON with the file embedded in Base64; the file is read into the
        /// caller's facture.ContenuBase64 before serialization, so that property is overwritten.
        /// </summary>
        public async Task<Guid> EnvoyerFactureAvecBodyJSON(BRIDATOFactureOdParametresCII facture, Guid cleClient)
        {
            var urlEndPoint = "api/od/factures";

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);
            _httpClient.DefaultRequestHeaders.Remove("clef-client");
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());
            if (!string.IsNullOrWhiteSpace(facture.CheminFichier) && File.Exists(facture.CheminFichier))
            {
                var fichierBytes = File.ReadAllBytes(facture.CheminFichier);
                facture.ContenuBase64 = Convert.ToBase64String(fichierBytes);
            }
            else
            {
                // An empty, whitespace or non-existent path fails here before any request is sent.
                throw new FileNotFoundException("Fichier XML introuvable.", facture.CheminFichier);
            }
            var stringContent = new System.Net.Http.StringContent(
                JsonConvert.SerializeObject(facture),encoding: System.Text.Encoding.UTF8, mediaType: "application/json");

            string stringPayload = await stringContent.ReadAsStringAsync(); 

            HttpResponseMessage response = await _httpClient.PostAsync(urlEndPoint, stringContent);

            await TraiterExceptionApi(response);

            var reponse = await response.Content.ReadAsStringAsync();
            // The GUID comes back as a quoted JSON string; unlike the directory methods, a
            // non-GUID answer is reported with a FormatException carrying a fixed message.
            reponse = reponse.Trim('"');
            if (Guid.TryParse(reponse, out Guid guidFacture))
                return guidFacture;
            throw new FormatException("Le retour n'est pas un GUID valide.");
        }

        /// <summary>
        /// Sends an invoice as multipart form data with the raw file, its year and number, and the
        /// supplier and buyer serialized as JSON parts.
        /// </summary>
        public async Task<Guid> EnvoyerFactureAvecFormData(BRIDATOFactureOdParametresFacturX facture, Guid cleClient)
        {
            var urlEndPoint = "api/od/factures";

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);
            _httpClient.DefaultRequestHeaders.Remove("clef-client");
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            if (string.IsNullOrWhiteSpace(facture.CheminFichier) || !System.IO.File.Exists(facture.CheminFichier))
                throw new System.IO.FileNotFoundException("Fichier introuvable.", facture.CheminFichier);


            // The extension is lowercased so "facture.PDF" maps to application/pdf just like
            // "facture.pdf"; anything other than .pdf or .xml throws NotSupportedException before
            // the request is built.
            var extension = System.IO.Path.GetExtension(facture.CheminFichier)?.ToLowerInvariant();

            var contentType = extension switch
            {
                ".pdf" => "application/pdf",
                ".xml" => "application/xml",
                _ => throw new NotSupportedException("Extension de fichier non supportée : " + extension)
            };
            // The chosen media type is also sent as an x-facture-type default header, replaced on
            // each call so only the current value goes out.
            _httpClient.DefaultRequestHeaders.Remove("x-facture-type");
            _httpClient.DefaultRequestHeaders.Add("x-facture-type", contentType);

            var content = new MultipartFormDataContent
            {
                { new StringContent(facture.Millesime.ToString()), "Millesime" },
                { new StringContent(facture.NumeroFacture.ToString()), "NumeroFacture" }
            };

            var fileContent = new System.Net.Http.ByteArrayContent(System.IO.File.ReadAllBytes(facture.CheminFichier));
            fileContent.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(contentType);
            content.Add(fileContent, "file", System.IO.Path.GetFileName(facture.CheminFichier));

            var fournisseurJson = JsonConvert.SerializeObject(facture.Fournisseur);
            content.Add(new StringContent(fournisseurJson, System.Text.Encoding.UTF8, "application/json"), "Fournisseur");

            var acheteurJson = JsonConvert.SerializeObject(facture.Acheteur);
            content.Add(new StringContent(acheteurJson, System.Text.Encoding.UTF8, "application/json"), "Acheteur");
            

            HttpResponseMessage response = await _httpClient.PostAsync(urlEndPoint, content);

            await TraiterExceptionApi(response);

            var reponse = await response.Content.ReadAsStringAsync();
            reponse = reponse.Trim('"');

            if (Guid.TryParse(reponse, out Guid guidFacture))
                return guidFacture;
            throw new FormatException("Le retour n'est pas un GUID valide.");
        }

        /// <summary>
        /// Downloads an invoice document by its GUID and returns the bytes with the file name taken
        /// from the response's Content-Disposition header.
        /// </summary>
        public async Task<BRIDATOFactureReponse> RecupererFactureParIdGuid(Guid idFacture, Guid cleClient)
        {
            var urlEndPoint = $"api/od/factures/{idFacture}";

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);
            _httpClient.DefaultRequestHeaders.Remove("clef-client");
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            HttpResponseMessage response = await _httpClient.GetAsync(urlEndPoint);

            await TraiterExceptionApi(response);

            var nomDocument = response.Content.Headers.ContentDisposition.FileName;
            var document = await response.Content.ReadAsByteArrayAsync();

            return new BRIDATOFactureReponse { NomFichier = nomDocument, ContenuFichier = document, };
        }

        /// <summary>
        /// Downloads an invoice located by SIREN, number and year; text values are percent-escaped,
        /// so numeroFacture "F 1/2" is sent as "F%201%2F2", while the numeric year needs no
        /// escaping.
        /// </summary>
        public async Task<byte[]> RecupererFactureParInfos(string siren, string numeroFacture, short millesime, Guid cleClient)
        {
            string urlEndPoint = "api/od/factures"
                + "?siren=" + Uri.EscapeDataString(siren)
                + "&numeroFacture=" + Uri.EscapeDataString(numeroFacture)
                + "&" + $"millesime={millesime}";

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);
            _httpClient.DefaultRequestHeaders.Remove("clef-client");
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            HttpResponseMessage response = await _httpClient.GetAsync(urlEndPoint);

            await TraiterExceptionApi(response);

            return await response.Content.ReadAsByteArrayAsync();
        }

        /// <summary>
        /// Posts a new invoice status as multipart data with the status text and an "o"-formatted
        /// date; the CDAR file is attached as an XML part named "cdar" only when FichierCdar is not
        /// null.
        /// </summary>
        public async Task MettreAJourStatutFacture(BRIDATOFactureStatutParametres factureStatut, Guid cleClient)
        {
            var urlEndPoint = $"api/od/factures/{factureStatut.UUIDFacture}/statut";

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);
            _httpClient.DefaultRequestHeaders.Remove("clef-client");
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            var content = new MultipartFormDataContent
            {
                { new StringContent(factureStatut.Statut.ToString()), "Statut" },
                { new StringContent(factureStatut.DateStatut.ToString("o")), "dateStatut" }
            };

            if (factureStatut.FichierCdar != null)
            {
                var fileContent = new ByteArrayContent(factureStatut.FichierCdar);
                fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/xml");
                content.Add(fileContent, "cdar", factureStatut.FichierCdarNom);
            }

            HttpResponseMessage response = await _httpClient.PostAsync(urlEndPoint, content);

            await TraiterExceptionApi(response);

            string result = await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Returns the raw response body of the status endpoint without deserializing it.
        /// </summary>
        public async Task<string> RecupererSatutFacture(Guid uuidFacture, Guid cleClient)
        {
            var urlEndPoint = $"api/od/factures/{uuidFacture}/statut";

            var t = await RecupererJeton();
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", t.AccessToken);
            _httpClient.DefaultRequestHeaders.Remove("clef-client");
            _httpClient.DefaultRequestHeaders.Add("clef-client", cleClient.ToString());

            HttpResponseMessage response = await _httpClient.GetAsync(urlEndPoint);

            await TraiterExceptionApi(response);

            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Marks the dossier's record as MandatValide and stamps the validation date with the
        /// current UTC time in SQL format.
        /// </summary>
        public void ValiderMandatClient(long adrId)
        {
            BRIDATOEnrAdresse_pdp enrPdpAdresse = RecupererAdressePdpParDossier(adrId);
            enrPdpAdresse.iStatut = (int)AdressePdp_Statut.MandatValide;
            enrPdpAdresse.dDateValidationMandat = DateTime.UtcNow.DateTimeVersDateChaine(BRIDATODate.Format.SQL);
            TableAdressePdp.SauvegardeEnregistrement(enrPdpAdresse);
        }

        /// <summary>
        /// Traiter les exceptions retournées par les api de la PIC, ce traitement passe par l'interceptaton des codes d'erreurs HTTP et de la désérialisation des informations complémentaires retournées par la PIC
        /// </summary>
        private async Task TraiterExceptionApi(HttpResponseMessage response)
        {
            // Success statuses return at once without reading the body, so the caller can still
            // read it.
            if (response.IsSuccessStatusCode)
                return;

            var errorContent = await response.Content.ReadAsStringAsync();

            // The exceptions thrown inside this block are not JsonException, so they pass through
            // the catch below; only a body that cannot be parsed as JSON ends up there.
            try
            {
                var picError = JsonConvert.DeserializeObject<BRIDATOPicErreur>(errorContent);
                // A body that deserializes to null gives a generic error carrying only the HTTP
                // status.
                if (picError != null)
                {
                    switch (response.StatusCode)
                    {
                        case System.Net.HttpStatusCode.NotFound:
                            throw new ResourceNotFoundException($"Ressource non trouvée : {picError.Message} (Source: {picError.Source})", "");

                        case System.Net.HttpStatusCode.Unauthorized:
                            throw new UnauthorizedAccessException($"Accès non autorisé : {picError.Message} (Source: {picError.Source})");

                        case System.Net.HttpStatusCode.Forbidden:
                            throw new ForbiddenAccessException($"Accès interdit : {picError.Message} (Source: {picError.Source})");

                        case System.Net.HttpStatusCode.InternalServerError:
                            throw new InvalidOperationException($"Erreur serveur interne: {picError.Message} (Source: {picError.Source})");

                        case System.Net.HttpStatusCode.BadRequest:
                            throw new ArgumentException($"Requête invalide : {picError.Message} (Source: {picError.Source})");

                        // For statuses not listed above the message uses the status code reported
                        // inside the error body, not the HTTP status of the response.
                        default:
                            throw new ApplicationException($"Erreur {picError.StatusCode}: {picError.Message} (Source: {picError.Source})");
                    }
                }
                else
                {
                    throw new ApplicationException($"Erreur HTTP {response.StatusCode}");
                }
            }
            catch (JsonException)
            {
                // The raw error body is included in the message when it is not valid JSON, for
                // instance an HTML error page.
                throw new ApplicationException($"Erreur {response.StatusCode}: impossible de désérialiser l'erreur --> {errorContent}");
            }
        }

        /// <summary>
        /// Returns the cached Token whenever it is set, so at most one token request is made per
        /// instance until Token is replaced or cleared.
        /// </summary>
        private async Task<BRIDATOGenererTokenReponse> RecupererJeton()
        {
            if (Token != null)
            {
                return Token;
            }

            /* Récupérer le token */
            var clientId = cnxDia.parametres.getParam("PDP", "CLIENT_ID_PIC", false);
            // Stored cabinet credentials take precedence; an empty stored id or secret falls back
            // to the built-in value, and the fallback secret depends on ModeBacASable.
            var clientSecret = cnxDia.parametres.getParam("PDP", "CLIENT_SECRET_PIC", false);
            var tokenParametres = new PIC.Entites.BRIDATOGenererTokenParametres
            {
                GrantType = "client_credentials",
                ClientId = string.IsNullOrEmpty(clientId) ? CLIENT_ID_BRIDATO : clientId,
                ClientSecret = string.IsNullOrEmpty(clientSecret) ? (ModeBacASable ? CLIENT_SECRET_BRIDATO : CLIENT_SECRET_BRIDATO_PROD) : clientSecret,
            };
            // The new token is cached so the next call on this instance reuses it.
            Token = await GenererToken(tokenParametres);
            return Token;
        }
    }
}
