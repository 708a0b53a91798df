/*
 * Pulls invoice lists and invoice files for one client dossier from a remote invoicing HTTP API
 * and files each downloaded invoice as a document linked back to its remote name. Connect must run
 * first: it reads the API base URL, picks the software identifier, and creates the throttle clock
 * and the set of companies. chargerListeFacture then fills facturesPropriete from four list
 * queries, and stockerFacture downloads one listed invoice into the temp folder before
 * stockerDocument records it. factureExiste lets callers skip names already linked, and
 * affecterDatesRecup finally saves the run date per company. That saved date becomes the next
 * run's lower bound.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Threading;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Accumulates every error of a run as text in errmsg, and every HTTP call is spaced at least
    /// DELAI_REQUETE seconds apart.
    /// </summary>
    public class BRIDATOMetierJeFacture : BRIDATOMetierDia
    {
        /// <summary>
        /// External field under which a stored document's remote file name is linked; it matches
        /// the JSON "name" field of FacturePropriete.
        /// </summary>
        public const string RUBRIQUE_EXTERNE_JEFACTURE = "name";
        public const string RUBRIQUE_EXTERNE_LIENJEFACTURE = "LienJFE";
        public const string RUBRIQUE_EXTERNE_APIKEY = "apiKey";
        /// <summary>
        /// Section and keys read from the application and per-company parameters.
        /// </summary>
        public const string PARAMETRE_JEFACTURE = "JEFACTURE";
        public const string PARAMETRE_DATE_RECUP = "DATE_DERNIERE_RECUP";
        public const string PARAMETRE_URL_API = "URL_API";

        /// <summary>
        /// Headers sent on every request to identify the firm's key and the calling software.
        /// </summary>
        private const string HEADER_API_KEY = "X-API-KEY";
        private const string HEADER_SOFTWARE_ID = "X-SOFTWARE-ID";
        private const string SOFTWARE_ID_TEST = "SOFTWARE-ID-TEST-PLACEHOLDER";
        private const string SOFTWARE_ID = "SOFTWARE-ID-PLACEHOLDER";
        /// <summary>
        /// Placeholders are SIREN, invoice direction (AP or AR), status (Archived or Transfer), and
        /// for downloads the URL-encoded file name.
        /// </summary>
        private const string URL_GET_LISTE_FACT = "/comapi/invoice/{0}/{1}/{2}";
        private const string URL_GET_FACT = "/comapi/invoice/download/{0}/{1}/{2}/{3}";
        /// <summary>
        /// TYPE_AC maps to the "AP" path segment and TYPE_VE to "AR"; TYPE_ARCHIVED and
        /// TYPE_TRANSFER pick the status segment the same way.
        /// </summary>
        private const string FACTURE_AC = "AP";
        private const string FACTURE_VE = "AR";
        private const string ARCHIVED = "Archived";
        private const string TRANSFER = "Transfer";
        private const int TYPE_AC = 0;
        private const int TYPE_VE = 1;
        private const int TYPE_ARCHIVED = 0;
        private const int TYPE_TRANSFER = 1;
        /// <summary>
        /// Request timeout in milliseconds (10 s).
        /// </summary>
        private const int TIMEOUT = 10000;
        /// <summary>
        /// Minimum gap in seconds between two requests, enforced by AttenteRequete.
        /// </summary>
        private const int DELAI_REQUETE = 2;

        /// <summary>
        /// Start time of the previous request; the default value means none has been sent yet.
        /// </summary>
        private DateTime _derniereRequete;
        /// <summary>
        /// Lower bound sent as the fromdate query value, loaded per company in chargerListeFacture.
        /// </summary>
        private DateTime _fromDate;
        /// <summary>
        /// Day of Connect, later saved by affecterDatesRecup as each company's last retrieval date.
        /// </summary>
        private DateTime _dateDernierRecup;
        /// <summary>
        /// Companies whose lists were loaded this run, so only they get their retrieval date
        /// updated.
        /// </summary>
        private HashSet<BRIDATOEnrSociete> _listeSocieteRecup;
        /// <summary>
        /// Combined result of the last chargerListeFacture call.
        /// </summary>
        private FacturePropriete[] _facturesPropriete;
        private string _apiKey = string.Empty;
        private string _softwareID = string.Empty;
        private string _url = string.Empty;
        private string _errmsg = string.Empty;

        public string errmsg { get { return _errmsg; } }
        public FacturePropriete[] facturesPropriete { get { return _facturesPropriete; } }

        public BRIDATOMetierJeFacture(BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Trace, "BRIDATOMetierJeFacture >");
        }

        /// <summary>
        /// Must be called before any other public method, since it creates _listeSocieteRecup and
        /// sets the URL that all requests build on.
        /// </summary>
        public void Connect()
        {
            _url = cnxDia.parametres.getParam(PARAMETRE_JEFACTURE, PARAMETRE_URL_API, false);
            // When the configured URL contains the test host name, the test software identifier is
            // sent instead of the production one.
            _softwareID = _url.Contains("jefacture.nomadeskpartner.com") ? SOFTWARE_ID_TEST : SOFTWARE_ID;
            // new DateTime() equals DateTime.MinValue, so the first request is not delayed.
            _derniereRequete = new DateTime();
            _dateDernierRecup = DateTime.Now.Date;
            _listeSocieteRecup = new HashSet<BRIDATOEnrSociete>();
        }

        /// <summary>
        /// Appends the fromdate filter to url, sends a GET, and deserializes the JSON array on 200;
        /// any other outcome adds to _errmsg and yields an empty list, so callers can always
        /// concatenate.
        /// </summary>
        private List<FacturePropriete> recupererFactures(string url)
        {
            // Called before building the request so the throttle wait is not counted in the
            // timeout.
            AttenteRequete();
            string erreurRetour = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(_url))
                {
                    BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, "L'url n'est pas renseignée.");
                }
                else
                {
                    BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Trace, "Url utilisée : " + _url);
                }

                erreurRetour = string.Empty;
                // Seconds since the Unix epoch, truncated to int: a _fromDate of 1970-01-02 gives
                // "?fromdate=86400".
                url += "?fromdate=" + ((int)_fromDate.Subtract(new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = TIMEOUT;
                request.Method = "GET";
                request.Headers.Add(HEADER_API_KEY, _apiKey);
                request.Headers.Add(HEADER_SOFTWARE_ID, _softwareID);
                request.ContentType = "application/json;charset=UTF-8";

                using (var response = request.GetResponse() as HttpWebResponse)
                {

                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.OK:
                            // Each deserialized item takes typeFact and status from the static
                            // defaults set by chargerListeFacture just before this call.
                            using (var dataStream = new StreamReader(response.GetResponseStream()))
                                return JsonConvert.DeserializeObject<List<FacturePropriete>>(dataStream.ReadToEnd());
                        case HttpStatusCode.InternalServerError:
                            erreurRetour = "L'API JeFacture.com a renvoyé une erreur.";
                            break;
                        case HttpStatusCode.NotFound:
                            erreurRetour = "L'URL n'existe pas.";
                            break;
                        case HttpStatusCode.Unauthorized:
                            erreurRetour = "Erreur lors de l'authentification.";
                            break;
                        case HttpStatusCode.BadRequest:
                            erreurRetour = "Les paramètres fournis sont incorrects.";
                            break;
                        case HttpStatusCode.RequestTimeout:
                            erreurRetour = "Délai d'attente dépassé.";
                            break;
                        default:
                            erreurRetour = "Une erreur est survenue : " + response.StatusCode.ToString();
                            break;
                    }
                    if (!string.IsNullOrEmpty(erreurRetour))
                    {
                        BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, erreurRetour);
                        _errmsg = _errmsg + erreurRetour + Environment.NewLine;
                    }
                    return new List<FacturePropriete>();
                }
            }
            catch (WebException webException)
            {
                gestionRetourErreur(webException);
                return new List<FacturePropriete>();
            }
            catch (Exception ex)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, ex.Message);
                _errmsg = _errmsg + ex.Message + Environment.NewLine;
                return new List<FacturePropriete>();
            }
        }

        /// <summary>
        /// Files a downloaded invoice as a document of the dossier adrCode, then links that
        /// document to its remote file name; the temp file is removed whatever the outcome.
        /// </summary>
        private bool stockerDocument(string path, string adrCode, int typeFacture)
        {
            try
            {
                string nomDocOrigine = Path.GetFileName(path);
                // Example: "udr-abc_123.pdf" becomes "JEFACT_abc_123.pdf", then everything from
                // the last underscore is dropped, giving "JEFACT_abc.pdf".
                nomDocOrigine = nomDocOrigine.Replace("udr-", "JEFACT_");
                // A name with no underscore gives LastIndexOf -1, Substring throws, and the method
                // returns false through the catch.
                nomDocOrigine = nomDocOrigine.Substring(0, nomDocOrigine.LastIndexOf("_")) + Path.GetExtension(path);

                BRIDATOEnrPaniere_doc iDepotDoc = new BRIDATOEnrPaniere_doc();
                BRIDATOEnrAdresse adrClient = new BRIDATOMetierDossier(cnxDia).getDossier(adrCode, false);
                iDepotDoc.idAdr = adrClient.idId;
                iDepotDoc.sNomFichier = nomDocOrigine;
                iDepotDoc.iAvac = 0;

                BRIDATOTableType_idepot tableau = new BRIDATOTableType_idepot(cnxDia);
                BRIDATOFiltreType_idepot filtre = new BRIDATOFiltreType_idepot();
                List<BRIDATOEnumFamilleType> lstFamille = new List<BRIDATOEnumFamilleType>();
                if (typeFacture.Equals(TYPE_AC))
                    lstFamille.Add(BRIDATOEnumFamilleType._TYPE_FACTURES_ACHAT);
                else
                    lstFamille.Add(BRIDATOEnumFamilleType._TYPE_FACTURES_VENTE);

                filtre.Familles = lstFamille;
                // Takes the first document type of the purchase or sales family; an empty result
                // throws and is reported as a storage error.
                iDepotDoc.oType_idepot = tableau.RecupererTypesiDepot(filtre)[0];

                BRIDATOMetierIDepot metierDepot = new BRIDATOMetierIDepot(cnxDia);
                BRIDATOEnrPaniere_doc enregPanier = metierDepot.ajouteDocument(iDepotDoc, path, "");

                BRIDATOTableLiaison_externe tableLiaison = new BRIDATOTableLiaison_externe(cnxDia);
                BRIDATOLiaisonExterneFiltre lien = new BRIDATOLiaisonExterneFiltre();
                lien.typeLiaison = BRIDATOEnumLiaisonExtType.JEFACTURE;
                lien.typeTable = BRIDATOEnumLiaisonExtTable.PANIERE_DOC;
                lien.rubriqueExterne = RUBRIQUE_EXTERNE_JEFACTURE;
                lien.valeur = enregPanier.idId.ToString();
                // The remote file name is the value factureExiste later searches for, which keeps
                // an invoice from being downloaded twice.
                lien.valeurExterne = Path.GetFileName(path);
                tableLiaison.ajouteLiaison(lien);

                return true;
            }
            catch (Exception e)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, e.Message);
                _errmsg = _errmsg + "Erreur lors du stockage du document : " + e.Message + Environment.NewLine;
                return false;
            }
            finally
            {
                // Runs after the return value is set, so the temp file is removed on success and
                // on failure.
                File.Delete(path);
            }
        }

        /// <summary>
        /// Returns the external value of the first API-key link registered for the company code, or
        /// an empty string when none exists.
        /// </summary>
        private string obtenirAPIKey(string socCode)
        {
            BRIDATOTableLiaison_externe liensExt = new BRIDATOTableLiaison_externe(cnxDia);
            BRIDATOLiaisonExterneFiltre filtreLiens = new BRIDATOLiaisonExterneFiltre();
            filtreLiens.typeTable = BRIDATOEnumLiaisonExtTable.SOCIETE;
            filtreLiens.typeLiaison = BRIDATOEnumLiaisonExtType.JEFACTURE;
            filtreLiens.rubriqueExterne = RUBRIQUE_EXTERNE_APIKEY;
            filtreLiens.valeur = socCode;
            BRIDATOEnrLiaison_externe[] arrayLiens = liensExt.recupLiaisons(filtreLiens);
            if (arrayLiens != null && arrayLiens.Length > 0)
                return arrayLiens[0].sValeurExt;
            BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, "La clé cabinet n'est pas renseignée");
            return string.Empty;
        }

        /// <summary>
        /// Loads the four lists for the address's company into facturesPropriete and returns true
        /// only if none of the four requests added an error.
        /// </summary>
        public bool chargerListeFacture(BRIDATOEnrAdresse adresse, DateTime? fromDate = null)
        {
            // The key is per company, so it is looked up again for each address.
            _apiKey = obtenirAPIKey(adresse.oSociete.sCode);
            if (string.IsNullOrEmpty(_apiKey) || string.IsNullOrEmpty(_softwareID) || string.IsNullOrEmpty(_url))
            {
                _errmsg = controlerParam(_url, _apiKey, _softwareID);
                BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, _errmsg);
                return false;
            }
            // The SIRET must be exactly 14 characters; its first 9 form the SIREN used in every
            // URL, e.g. "12345678900012" gives "123456789".
            if (string.IsNullOrEmpty(adresse.sSiret) || adresse.sSiret.Length != 14)
            {
                _errmsg = "Le numéro SIREN du dossier est incorrect." + Environment.NewLine;
                BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, _errmsg);
                return false;
            }
            BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Trace, "Url utilisée : " + _url);

            string siren = adresse.sSiret.Substring(0, 9);
            // Cleared only after validation, so the four requests below start from an empty
            // message and their errors accumulate.
            _errmsg = string.Empty;

            try
            {
                // A missing or unreadable parameter falls back to the epoch, which sends
                // fromdate=0 and asks for the whole history.
                _fromDate = BRIDATODate.DateChaineVersDateTime(cnxDia.parametres.getParamSociete(PARAMETRE_JEFACTURE, PARAMETRE_DATE_RECUP, adresse.oSociete.sCode, false), BRIDATODate.Format.YYYYMMDD);
            }
            catch { _fromDate = new DateTime(1970, 1, 1); }

            // The static defaults must be set before each request, since deserialization stamps
            // them on every new FacturePropriete.
            FacturePropriete.typeFactDefaut = TYPE_AC;
            FacturePropriete.statusDefaut = TYPE_ARCHIVED;
            var factAC = recupererFactures(_url + string.Format(URL_GET_LISTE_FACT, siren, FACTURE_AC, ARCHIVED));

            FacturePropriete.statusDefaut = TYPE_TRANSFER;            
            var factTransAC = recupererFactures(_url + string.Format(URL_GET_LISTE_FACT, siren, FACTURE_AC, TRANSFER));

            FacturePropriete.typeFactDefaut = TYPE_VE;
            FacturePropriete.statusDefaut = TYPE_ARCHIVED;
            var factVE = recupererFactures(_url + string.Format(URL_GET_LISTE_FACT, siren, FACTURE_VE, ARCHIVED));
            
            FacturePropriete.statusDefaut = TYPE_TRANSFER;
            var factTransVE = recupererFactures(_url + string.Format(URL_GET_LISTE_FACT, siren, FACTURE_VE, TRANSFER));

            // Result order is purchase archived, purchase transfer, sales archived, sales
            // transfer; failed queries contribute nothing.
            _facturesPropriete = factAC.ToArray().Concat(factTransAC.ToArray()).ToArray().Concat(factVE.ToArray()).ToArray().Concat(factTransVE.ToArray()).ToArray();

            // Recorded even when a request failed, so affecterDatesRecup will still move this
            // company's date forward.
            _listeSocieteRecup.Add(adresse.oSociete);

            return _errmsg.Equals(string.Empty);
        }

        /// <summary>
        /// Downloads one invoice named id into the temp folder and passes it to stockerDocument;
        /// typeFacture and status choose the URL segments and taille sets the read buffer size.
        /// </summary>
        public bool stockerFacture(BRIDATOEnrAdresse adresse, string id, int taille, int typeFacture, int status)
        {
            _apiKey = obtenirAPIKey(adresse.oSociete.sCode);
            // Throttled before validation, so a rejected call still resets the request clock.
            AttenteRequete();
            string erreurRetour = string.Empty;
            if (string.IsNullOrEmpty(_apiKey) || string.IsNullOrEmpty(_softwareID) || string.IsNullOrEmpty(_url))
            {
                erreurRetour = controlerParam(_url, _apiKey, _softwareID);
                BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, erreurRetour);
                _errmsg = _errmsg + erreurRetour + Environment.NewLine;
                return false;
            }
            BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Trace, "Url utilisée : " + _url);

            if (string.IsNullOrEmpty(adresse.sSiret) || adresse.sSiret.Length != 14)
            {
                _errmsg = "Le numéro SIREN du dossier est incorrect." + Environment.NewLine;
                BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, _errmsg);
                return false;
            }
            string siren = adresse.sSiret.Substring(0, 9);

            try
            {
                // Errors left by earlier calls are cleared here, so errmsg then describes only
                // this download.
                _errmsg = string.Empty;
                var request = (HttpWebRequest)WebRequest.Create(_url + string.Format(URL_GET_FACT,
                    siren,
                    typeFacture == TYPE_AC ? FACTURE_AC : FACTURE_VE,
                    status == TYPE_ARCHIVED ? ARCHIVED : TRANSFER,
                    WebUtility.UrlEncode(id)));
                request.Timeout = TIMEOUT;
                request.Method = "GET";
                request.Headers.Add(HEADER_API_KEY, _apiKey);
                request.Headers.Add(HEADER_SOFTWARE_ID, _softwareID);
                request.ContentType = "application/json;charset=UTF-8";

                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.OK:
                            // A trailing separator is added so the prefix test below cannot match
                            // a sibling folder whose name starts the same way.
                            string dossierTemp = Path.GetFullPath(Path.GetTempPath());
                            if (!dossierTemp.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                dossierTemp += Path.DirectorySeparatorChar;
                            // id comes from the server list; GetFullPath resolves any ".." so the
                            // resolved location can be checked.
                            string path = Path.GetFullPath(Path.Combine(dossierTemp, id));
                            // The file must resolve strictly inside the temp folder, otherwise the
                            // download is refused and reported through the catch.
                            if (!path.StartsWith(dossierTemp, StringComparison.OrdinalIgnoreCase) || path.Length <= dossierTemp.Length)
                                throw new InvalidDataException("Nom de facture incorrect : " + id);
                            Stream resStream = response.GetResponseStream();

                            // Removes a leftover file so OpenOrCreate does not leave stale bytes
                            // past the new content.
                            if (File.Exists(path))
                                File.Delete(path);

                            var fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
                            // taille is the size from the list; a value of 0 makes Read return 0
                            // at once and an empty file is stored, while a negative value throws
                            // here.
                            var readBuffer = new byte[taille];
                            int bytesRead = 0;
                            while ((bytesRead = resStream.Read(readBuffer, 0, taille)) > 0)
                            {
                                fileStream.Write(readBuffer, 0, bytesRead);
                                fileStream.Flush();
                            }
                            fileStream.Close();
                            resStream.Close();

                            // Returns whatever stockerDocument reports, which also deletes the
                            // temp file.
                            return stockerDocument(path, adresse.sCode, typeFacture);

                        case HttpStatusCode.InternalServerError:
                            erreurRetour = "L'API JeFacture.com a renvoyé une erreur.";
                            break;
                        case HttpStatusCode.NotFound:
                            erreurRetour = "L'URL n'existe pas.";
                            break;
                        case HttpStatusCode.Unauthorized:
                            erreurRetour = "Erreur lors de l'authentification.";
                            break;
                        case HttpStatusCode.BadRequest:
                            erreurRetour = "Les parametres fournis sont incorrects.";
                            break;
                        case HttpStatusCode.RequestTimeout:
                            erreurRetour = "Délai d'attente dépassé.";
                            break;
                        default:
                            erreurRetour = "Une erreur est survenue : " + response.StatusCode.ToString();
                            break;
                    }
                    if (!string.IsNullOrEmpty(erreurRetour))
                    {
                        BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, erreurRetour);
                        _errmsg = _errmsg + erreurRetour + Environment.NewLine;
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, ex.Message);
                _errmsg = _errmsg + "Erreur lors de la récupération du document : " + ex.Message + Environment.NewLine;
                return false;
            }
        }

        /// <summary>
        /// True when a link with this remote name exists for either a stored document or an
        /// account-plan entry.
        /// </summary>
        public bool factureExiste(string id)
        {
            BRIDATOTableLiaison_externe liensExt = new BRIDATOTableLiaison_externe(cnxDia);
            BRIDATOLiaisonExterneFiltre filtreLiens = new BRIDATOLiaisonExterneFiltre();
            filtreLiens.typeLiaison = BRIDATOEnumLiaisonExtType.JEFACTURE;
            filtreLiens.rubriqueExterne = RUBRIQUE_EXTERNE_JEFACTURE;
            filtreLiens.valeurExterne = id;
            filtreLiens.typeTable = BRIDATOEnumLiaisonExtTable.PANIERE_DOC;
            BRIDATOEnrLiaison_externe[] arrayLiens = liensExt.recupLiaisons(filtreLiens);
            if (arrayLiens != null && arrayLiens.Length > 0)
                return true;
            // The same filter is reused with only the table changed.
            filtreLiens.typeTable = BRIDATOEnumLiaisonExtTable.PLANCOMPTE;
            arrayLiens = liensExt.recupLiaisons(filtreLiens);
            if (arrayLiens != null && arrayLiens.Length > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Writes the Connect date as YYYYMMDD into each loaded company's retrieval parameter;
        /// stops and returns false at the first failure, which may leave some companies updated.
        /// </summary>
        public bool affecterDatesRecup()
        {
            try
            {
                foreach (BRIDATOEnrSociete oSoc in _listeSocieteRecup)
                    cnxDia.parametres.setParamSociete(PARAMETRE_JEFACTURE, PARAMETRE_DATE_RECUP, oSoc.sCode, BRIDATODate.DateTimeVersDateChaine(_dateDernierRecup, BRIDATODate.Format.YYYYMMDD));
            }
            catch (Exception ex)
            {
                _errmsg = "Une erreur est survenue lors de l'affectation de la date de récupération dans les paramètres : " + Environment.NewLine + ex.Message;
                BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, _errmsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sleeps so two requests start at least DELAI_REQUETE seconds apart: a previous call 0.5 s
        /// ago gives a wait of 2000 - 500 = 1500 ms.
        /// </summary>
        private void AttenteRequete()
        {
            DateTime maintenant = DateTime.Now;
            if (_derniereRequete != DateTime.MinValue)
            {
                TimeSpan ecart = maintenant.Subtract(_derniereRequete);
                if (ecart.TotalSeconds < DELAI_REQUETE)
                {
                    Thread.Sleep((DELAI_REQUETE * 1000) - Convert.ToInt32(ecart.TotalMilliseconds));
                }
            }
            // Stores the time taken before sleeping, so the next gap is measured from the intended
            // slot rather than the wake-up.
            _derniereRequete = maintenant;
        }

        /// <summary>
        /// Appends the exception text and then the code and message parsed from the error body's
        /// JSON, ending with one newline.
        /// </summary>
        private void gestionRetourErreur(WebException webException)
        {
            try
            {
                dynamic retourErreur;
                string message;

                BRIDATOLog.Log(BRIDATOEnumLogMetier.JEFACTURE, BRIDATOEnumLogClasse.Critical, webException.Message);
                this._errmsg += webException.Message;
                // A null Response, as with a timeout, or a body without JSON throws here and only
                // that secondary message is appended.
                var streamReader = new StreamReader(webException.Response.GetResponseStream());
                message = streamReader.ReadToEnd();
                retourErreur = JsonConvert.DeserializeObject(message);

                // Dynamic access reads the fields named code and message from the parsed JSON
                // object.
                _errmsg += string.Format(" Code Erreur {0} : {1}", retourErreur.code, retourErreur.message);
            }
            catch (Exception ex)
            {
                _errmsg += ex.Message;
            }

            _errmsg += Environment.NewLine;
                
        }

        /// <summary>
        /// Checks URL, then key, then software identifier, and returns the message for the first
        /// one missing, or an empty string if all are set.
        /// </summary>
        private string controlerParam(string urlUtiliser, string apiKeyUtiliser, string sofwareIDUtiliser)
        {
            if (string.IsNullOrEmpty(urlUtiliser))
            {
                return "Les éléments de connexion ne sont pas renseignés. Veuillez vérifier le parametrage de l'url." + Environment.NewLine;
            }
            else if(string.IsNullOrEmpty(apiKeyUtiliser))
            {
                return "Les éléments de connexion ne sont pas renseignés. Veuillez vérifier le parametrage de votre clef cabinet." + Environment.NewLine;
            }
            else if (string.IsNullOrEmpty(sofwareIDUtiliser))
            {
                return "Les éléments de connexion ne sont pas renseignés. Veuillez vérifier l'id logiciel." + Environment.NewLine;
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// One entry of an invoice list; the JSON fields fill id, taille and the two Unix timestamps,
    /// while typeFact and status come from the static defaults.
    /// </summary>
    public class FacturePropriete
    {
        [JsonProperty("name")]
        public string id { get; set; }
        [JsonProperty("size")]
        public int taille { get; set; }
        [JsonProperty("mtime")]
        public Int32 dtModif { get; set; }
        [JsonProperty("ctime")]
        public Int32 dtCrea { get; set; }

        /// <summary>
        /// Initializers run in the constructor, so each instance copies the static value current at
        /// its creation; later changes to the defaults do not affect it.
        /// </summary>
        public int typeFact { get; set; } = typeFactDefaut;
        public int status { get; set; } = statusDefaut;

        public static int typeFactDefaut { get; set; }
        public static int statusDefaut { get; set; }
    }
}
