/*
 * Collects descriptive data about a client installation (identity, software and database-server
 * versions, licence counts, module use) as named rubrics and posts it to a REST service. The same
 * service can also be asked whether the base is a production base. MajInfoDiaEspaceClient fills
 * the rubric list through AjouterRubriqueSiAbsente, where the first value given for a name wins,
 * then hands it to EnvoyerInfoClient. EnvoyerInfoClient and EstbaseProduction build the request
 * with GenererRequeteWeb and start it asynchronously; ResponseCallback stores the reply and
 * signals the shared _reponseRecu event. Callers block on that event only while AttendreReponse is
 * true, so requests on one instance must not overlap.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Metier.EspaceClient.Metier;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Web;

namespace BRIDATO.DiaClient.Metier.EspaceClient.Metier
{
    /// <summary>
    /// Each instance holds one connection, one base URL and one wait event, and the public calls
    /// share them.
    /// </summary>
    public class BRIDATOMetierInfosClients
    {
        /// <summary>
        /// Source of every value sent: server variables, the parameter tables, the licence and the
        /// identity of the base.
        /// </summary>
        private readonly BRIDATOBddDiaClientCnx _cnx;
        private readonly String _urlService;
        /// <summary>
        /// Starts unsignalled. Each sender resets it before starting a request, and
        /// ResponseCallback sets it on both success and failure, so a waiting caller is always
        /// released.
        /// </summary>
        private readonly ManualResetEvent _reponseRecu = new ManualResetEvent(false);
        /// <summary>
        /// When false, senders do not wait and the callback closes the response itself.
        /// EstBaseProduction sets it to true and leaves it set, so later MajInfoDiaEspaceClient
        /// calls on the same instance also block until the reply arrives.
        /// </summary>
        public Boolean AttendreReponse { get; set; }
        /// <summary>
        /// Cleared at the start of each callback and then holds the message of any exception raised
        /// while ending the request.
        /// </summary>
        public string MessageErreur { get; set; } = String.Empty;

        /// <summary>
        /// Normalises the base address and appends the service path. For example "srv/app" becomes
        /// "srv/app/EspaceClient/v1/infos-clients"; without the added slash the path would be glued
        /// onto the last segment.
        /// </summary>
        public BRIDATOMetierInfosClients(BRIDATOBddDiaClientCnx cnx, String urlEspaceClient = "http://www.editeur.example/")
        {
            _cnx = cnx;
            // A null or empty argument falls back to the default address, which already ends with
            // a slash.
            if (String.IsNullOrEmpty(urlEspaceClient))
            {
                urlEspaceClient = "http://www.editeur.example/";
            }
            else if (!urlEspaceClient.EndsWith("/"))
            {
                urlEspaceClient += "/";
            }
            _urlService = urlEspaceClient + "EspaceClient/v1/infos-clients";
        }

        /// <summary>
        /// Builds the full rubric list and sends it. Rubrics in the caller's list take priority,
        /// because every later addition is skipped when the name is already present. The caller's
        /// list is modified in place. Returns true once the send step returns, whatever
        /// EnvoyerInfoClient reports, and false when any exception escapes the gathering.
        /// </summary>
        public Boolean MajInfoDiaEspaceClient(BRIDATOInformationClient.TypeBase typeBase = BRIDATOInformationClient.TypeBase.BaseProd, List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques = null)
        {
            try
            {
                // AjouterRubriqueSiAbsente needs a real list to search and append to.
                if (listeRubriques == null)
                {
                    listeRubriques = new List<BRIDATOInformationClient.DataRubriqueValeur>();
                }
                // Uses the server's "hostname" variable in lower case when it is set, otherwise
                // the connection's Serveur.
                string hostname = !string.IsNullOrEmpty(_cnx.getVariable("hostname")) ? _cnx.getVariable("hostname").ToLower() : _cnx.Serveur;

                // Identity of the base comes from the connection and the INSTALL section. The
                // typeBase argument is passed through unchanged.
                BRIDATOInformationClient informationClient = new BRIDATOInformationClient(
                    _cnx.IdentifiantBase, _cnx.Base, hostname,
                    _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.INSTALL.ToString(), "NUMERO_CLIENT"),
                    _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.INSTALL.ToString(), "NUMERO_CONTRAT"), false, typeBase);

                //versions des bases
                AjouterRubriquesVersionsBDD(listeRubriques);

                //version
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_DC", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.VERSION.ToString(), "VERSION_EXE"));
                // The value lambdas run only when the name is absent, so a parameter is never read
                // for a rubric the caller already supplied.
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_DC_BDD", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.VERSION.ToString(), "VERSION_BASE"));

                //licence
                AjouterRubriqueSiAbsente(listeRubriques, "DC_NOM_LICENCE", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.LICENCE.ToString(), "NOM_LICENCE"));
                AjouterRubriqueSiAbsente(listeRubriques, "DC_VILLE_LICENCE", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.LICENCE.ToString(), "VILLE_LICENCE"));
                AjouterRubriqueSiAbsente(listeRubriques, "DC_LICENCE", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.LICENCE.ToString(), "LICENCE"));

                //version ext
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_ISUITE", () => _cnx.parametresWeb.getParam(BRIDATOEnumSectionTblParametre.VERSIONS.ToString(), "IIXVINEX"));

                //modules
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_COMPTA_EXPERT", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.VERSION.ToString(), "COMPTA_EXPERT"));
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_SALAIRE_EXPERT", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.VERSION.ToString(), "SALAIRE_EXPERT"));
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_DIA_PAIE", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.VERSION.ToString(), "DIA_PAIE"));
                // Reports the storage engine returned by getEngine for "structbase".
                AjouterRubriqueSiAbsente(listeRubriques, "MYSQL_MOTEUR_STOCKAGE", () => _cnx.getEngine("structbase"));
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_ACDSERVICEGED", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.VERSION.ToString(), "ACDSERVICEGED"));
                AjouterRubriqueSiAbsente(listeRubriques, "ABBYY_PAGE_TOTAL", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.LICENCE.ToString(), "ABBYY_PAGE_TOTAL"));
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_ACDJSE", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.VERSION.ToString(), "ACDJSESERVICE"));
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_SERVICE_ACDPAIE", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.VERSION.ToString(), "ACDSERVICEACDPAIE"));
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_SERVICE_COMPTA", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.VERSION.ToString(), "ACDSERVICECOMPTA"));

                //collaborateurs
                BRIDATOMetierCollab oCollab = new BRIDATOMetierCollab(_cnx);
                if (oCollab != null)
                {
                    // A collaborator counts as departed when dDateSortie is not empty. Each lambda
                    // loads the collaborators separately, so both counts trigger two loads.
                    AjouterRubriqueSiAbsente(listeRubriques, "DC_NB_COLLAB_SORTIS", () => oCollab.RecupererCollaborateurs().Where(T => T.dDateSortie != "").Count().ToString());
                    AjouterRubriqueSiAbsente(listeRubriques, "DC_NB_COLLAB", () => oCollab.RecupererCollaborateurs().Count().ToString());
                }
                // The seat count is added only when a licence object exists.
                if (_cnx.Licence != null)
                {
                    AjouterRubriqueSiAbsente(listeRubriques, "DC_NB_POSTES", () => _cnx.Licence.getNbConnection().ToString());
                }

                //options etc.
                AjouterRubriquesOptions(listeRubriques);

                //compta sql
                BRIDATOMetierCabinet oMetCabinet = new BRIDATOMetierCabinet(_cnx);
                // Computed eagerly, before AjouterRubriqueSiAbsente runs, so the query always
                // happens. It is true when any cabinet code maps to true.
                Boolean comptaSql = oMetCabinet.RecupererCodeCabinetAvecComptaSQL().Any(T => T.Value);
                AjouterRubriqueSiAbsente(listeRubriques, "COMPTA_SQL", () => comptaSql ? "1" : "0");

                //acdjse
                BRIDATOTableLiaison_externe oTblAIC = new BRIDATOTableLiaison_externe(_cnx);
                // The filter selects links of type Reglements on the Ecritures table. ACDJSE
                // becomes "1" when at least one such link exists.
                BRIDATOLiaisonExterneFiltre oFiltre = new BRIDATOLiaisonExterneFiltre();
                oFiltre.typeLiaison = BRIDATOEnumLiaisonExtType.Reglements;
                oFiltre.typeTable = BRIDATOEnumLiaisonExtTable.Ecritures;
                Boolean utiliseJSE = oTblAIC.recupLiaisons(oFiltre).Count() > 0;
                AjouterRubriqueSiAbsente(listeRubriques, "ACDJSE", () => utiliseJSE ? "1" : "0");

                //gedAvancee
                AjouterRubriqueSiAbsente(listeRubriques, "GED_AVANCEE", () => _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.GED.ToString(), "AVANCEE") == "OUI" ? "1" : "0");
                // GED_PARTICIPATIVE is "1" only when all four OAUTH web parameters are non-blank;
                // one blank value gives "0".
                if (string.IsNullOrWhiteSpace(_cnx.parametresWeb.getParam(BRIDATOEnumSectionTblParametre.OAUTH.ToString(), "MICROSOFT_TENANT_SITE"))
                    || string.IsNullOrWhiteSpace(_cnx.parametresWeb.getParam(BRIDATOEnumSectionTblParametre.OAUTH.ToString(), "MICROSOFT_TENANT_NAME"))
                    || string.IsNullOrWhiteSpace(_cnx.parametresWeb.getParam(BRIDATOEnumSectionTblParametre.OAUTH.ToString(), "MICROSOFT_TENANT_ID"))
                    || string.IsNullOrWhiteSpace(_cnx.parametresWeb.getParam(BRIDATOEnumSectionTblParametre.OAUTH.ToString(), "MICROSOFT_CLIENT_SECRET")))
                {
                    AjouterRubriqueSiAbsente(listeRubriques, "GED_PARTICIPATIVE", () => "0");
                }
                else
                {
                    AjouterRubriqueSiAbsente(listeRubriques, "GED_PARTICIPATIVE", () => "1");
                }

                // EnvoyerInfoClient sets this property back to null afterwards, but the caller's
                // list object keeps every added rubric.
                informationClient.Data.lstRubriqueValeur = listeRubriques;
                EnvoyerInfoClient(informationClient);
                return true;

            }
            catch (Exception ex)
            {
                // Only the message is logged; the stack trace is lost.
                BRIDATOLog.Log("BRIDATOMetierInfosClients.majInfoDiaEspaceClient : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds the same identity as MajInfoDiaEspaceClient with BaseProd, then blocks until the
        /// service replies. Returns the deserialized reply, or null when the request fails or the
        /// reply cannot be read.
        /// </summary>
        public BRIDATOInformationClient.RetourInfoEstBaseProd EstBaseProduction()
        {
            string hostname = !string.IsNullOrEmpty(_cnx.getVariable("hostname")) ? _cnx.getVariable("hostname").ToLower() : _cnx.Serveur;

            BRIDATOInformationClient informationClient = new BRIDATOInformationClient(
                _cnx.IdentifiantBase, _cnx.Base, hostname,
                _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.INSTALL.ToString(), "NUMERO_CLIENT"),
                _cnx.parametres.getParam(BRIDATOEnumSectionTblParametre.INSTALL.ToString(), "NUMERO_CONTRAT"), false,
                BRIDATOInformationClient.TypeBase.BaseProd);

            // Must be set before the request starts, so the callback leaves the response open for
            // reading here.
            AttendreReponse = true;

            if (EstbaseProduction(informationClient, out var retourAPI))
            {
                return retourAPI;
            }
            else
            {
                return null;
            }
        }

        #region Private

        /// <summary>
        /// Adds the local server version, then one rubric for each of four server groups listed in
        /// the environment table. Any exception ends the step silently, and rubrics added before it
        /// are kept.
        /// </summary>
        private void AjouterRubriquesVersionsBDD(List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques)
        {
            // Version of the server this connection is attached to; the other servers are compared
            // against it.
            string versionMySqlDiaClient = _cnx.getVariable("version");
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MYSQL", () => versionMySqlDiaClient);

            // One connection object is reused for every probe.
            BRIDATOBddMySQLCnx connexion = new BRIDATOBddMySQLCnx();

            // Walks the servers, connecting with the system credentials. It stops at the first
            // reachable server whose version differs from the local one; otherwise it keeps the
            // version of the last reachable server. Example with local "10.5": A gives "10.5" and
            // B gives "10.6", so the result is "10.6". When nothing answers the result is
            // "NON_ACCESSIBLE"; an empty list gives an empty string.
            string RecupererVersionServeur(IEnumerable<string> serveurs)
            {
                string versionServeur = String.Empty;
                foreach (string serveur in serveurs)
                {
                    if (connexion.Connect(_cnx.UserSystem, _cnx.PassSystem, serveur))
                    {
                        versionServeur = connexion.getVariable("version");
                        if (!versionServeur.Equals(versionMySqlDiaClient))
                        {
                            break;
                        }
                    }
                }
                // Separates "no server configured" (empty result) from "servers configured but
                // none answered".
                if (serveurs.Any() && versionServeur.Equals(String.Empty))
                {
                    return "NON_ACCESSIBLE";
                }
                return versionServeur;
            }

            try
            {
                //infos base commun porteuse sur le siège
                BRIDATOTableEnvironnement oTblEnvironnement = new BRIDATOTableEnvironnement(_cnx);
                // Loads every environment row into enregistrements before the queries below filter
                // them.
                oTblEnvironnement.recupAll();

                // The query is deferred and runs inside RecupererVersionServeur. That happens
                // immediately inside AjouterRubriqueSiAbsente, before serveurs is reassigned, so
                // each rubric sees its own query.
                var serveurs = (from e in oTblEnvironnement.enregistrements
                                where !string.IsNullOrEmpty(e.sSrvcommun) && !string.IsNullOrEmpty(e.sJsnSup)
                                select e.sSrvcommun);
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MARIADB_COMMUN_COMPTA", () => RecupererVersionServeur(serveurs));

                //infos base dossier porteuse sur le siège
                serveurs = (from e in oTblEnvironnement.enregistrements
                            where !string.IsNullOrEmpty(e.sSrvdata) && !string.IsNullOrEmpty(e.sJsnSup)
                            select e.sSrvdata);
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MARIADB_DOSSIER_COMPTA", () => RecupererVersionServeur(serveurs));

                //infos base commun paie porteuse sur le siège
                serveurs = (from e in oTblEnvironnement.enregistrements
                            where !string.IsNullOrEmpty(e.sSrvcommunAcdpaie)
                            select e.sSrvcommunAcdpaie);
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MARIADB_COMMUN_ACDPAIE", () => RecupererVersionServeur(serveurs));

                //infos base dossier paie porteuse sur le siège
                serveurs = (from e in oTblEnvironnement.enregistrements
                            where !string.IsNullOrEmpty(e.sSrvdataAcdpaie)
                            select e.sSrvdataAcdpaie);
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MARIADB_DOSSIER_ACDPAIE", () => RecupererVersionServeur(serveurs));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts licence assignments per option id and turns each mapped id into a count rubric.
        /// Option ids that are not mapped are ignored. Example: three rows with iOption 2 give
        /// IS_NB_IGED = "3".
        /// </summary>
        private void AjouterRubriquesOptions(List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques)
        {
            BRIDATOTableLicence_affectation oTblLicenceAffect = new BRIDATOTableLicence_affectation(_cnx);
            oTblLicenceAffect.recupAll();
            // Rows are materialised with ToList before grouping.
            var gpOption = (from T in oTblLicenceAffect.enregistrements.ToList()
                            group T by T.iOption into grpOption
                            select new
                            {
                                IdOption = grpOption.Key,
                                Enregistrement = grpOption
                            }).ToArray();
            string nomRubrique = string.Empty;
            foreach (var option in gpOption)
            {
                // Reset on each pass so an id with no case leaves the name empty and is skipped
                // below.
                nomRubrique = "";
                switch (option.IdOption)
                {
                    //point 1-8 de la base de licence -> idoption 1-8 de x_invite
                    case 1: nomRubrique = "IS_NB_IDEPOT"; break;
                    case 2: nomRubrique = "IS_NB_IGED"; break;
                    case 3: nomRubrique = "IS_NB_ICOMPTE"; break;
                    case 5: nomRubrique = "IS_NB_IPAIE_10"; break;
                    case 6: nomRubrique = "IS_NB_IPAIE_MOINS_50"; break;
                    case 7: nomRubrique = "IS_NB_IPAIE_PLUS_50"; break;
                    case 8: nomRubrique = "IS_NB_MEG"; break;
                    //point 9 de la base de licence -> idoption 14 de x_invite
                    case 9: nomRubrique = "IS_NBISALARIE"; break;
                    //point 10-12-17 (datavailpers) de la base de licence -> idoption 15, 16, 24 de x_invite
                    case 24: nomRubrique = "IS_NB_COMPTA_MINI"; break;
                    case 10: nomRubrique = "IS_NB_COMPTA_CLASSIC"; break;
                    case 11: nomRubrique = "IS_NB_COMPTA_EVOLUTION"; break;
                    case 17: nomRubrique = "IS_NB_COMPTA_EVOLUTIONPLUS"; break;
                    case 16: nomRubrique = "IS_NB_COMPTA_CLASSICPLUS"; break;
                    case 12: nomRubrique = "IS_NB_COMPTA_PERFORMANCE"; break;
                    case 33: nomRubrique = "IS_NB_COMPTA_PERFORMANCEPLUS"; break;
                    case 18: nomRubrique = "IS_NB_IACQUISITION"; break;
                    case 20: nomRubrique = "IS_NB_IIMMO_CE"; break;
                    case 21: nomRubrique = "IS_NB_IBANQ_CE"; break;
                    case 19: nomRubrique = "IS_NB_IBANQUE"; break;
                    case 36: nomRubrique = "IS_NB_IFACTURE"; break;
                }

                if (!String.IsNullOrEmpty(nomRubrique))
                {
                    // The count is the number of assignment rows in the group, taken as text.
                    AjouterRubriqueSiAbsente(listeRubriques, nomRubrique, () => option.Enregistrement.Count().ToString());
                }
            }
            // These flags are added only when the option is available; otherwise they are left out
            // rather than sent as "0".
            if (_cnx.Licence.isOptionDisponible(BRIDATOEnumOption.OPTION_IGED_ILLIMITE))
            {
                AjouterRubriqueSiAbsente(listeRubriques, "OPTION_IGED_ILLIMITE", () => "1");
            }
            if (_cnx.Licence.isOptionDisponible(BRIDATOEnumOption.OPTION_ACDPAIE))
            {
                AjouterRubriqueSiAbsente(listeRubriques, "OPTION_ACDPAIE", () => "1");
            }
        }

        /// <summary>
        /// Appends the rubric only if no rubric with the same name exists, using a case-sensitive
        /// Equals. The value function is invoked only in that case. Duplicate names already in the
        /// list are left as they are.
        /// </summary>
        private void AjouterRubriqueSiAbsente(List<BRIDATOInformationClient.DataRubriqueValeur> rubriques, String nomRubrique, Func<String> fonctionValeurRubrique)
        {
            if (!rubriques.Any(r => r.rubrique.Equals(nomRubrique)))
            {
                rubriques.Add(new BRIDATOInformationClient.DataRubriqueValeur(nomRubrique, fonctionValeurRubrique.Invoke()));
            }
        }

        /// <summary>
        /// Sends the rubrics with the MajDesRubriquesDuClient service. It waits for the reply only
        /// when AttendreReponse is true. It returns false on a null Data or an exception, and true
        /// otherwise.
        /// </summary>
        private Boolean EnvoyerInfoClient(BRIDATOInformationClient informationClient)
        {
            Boolean reponse = false;
            if (informationClient.Data != null)
            {
                // Resetting first stops a signal left by an earlier request from releasing this
                // wait early.
                _reponseRecu.Reset();

                try
                {
                    BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices enumIcws = BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices.MajDesRubriquesDuClient;

                    BRIDATOInformationClient.RequestState requestState
                        = new BRIDATOInformationClient.RequestState
                        (GenererRequeteWeb(enumIcws, informationClient.Data));

                    // ResponseCallback runs on a thread-pool thread when the reply or an error
                    // arrives.
                    requestState.Request.BeginGetResponse(new AsyncCallback(ResponseCallback), requestState);

                    if (AttendreReponse)
                    {
                        _reponseRecu.WaitOne();
                        if (requestState.Response == null)
                        {
                            reponse = false;
                        }
                        // Success means HTTP 200; the response is closed here because a waiting
                        // caller owns it.
                        Boolean retourOK = requestState.Response.StatusCode == HttpStatusCode.OK;
                        requestState.Response.Close();
                        reponse = retourOK;
                    }
                    reponse = true;
                }
                catch (Exception)
                {
                    reponse = false;
                }
                // Detaches the rubric list from Data whether or not the send worked.
                informationClient.Data.lstRubriqueValeur = null;
            }
            return reponse;
        }

        /// <summary>
        /// Queries the RecupererInformationBaseSiEstBaseProd service. When waiting, it returns true
        /// with the parsed reply, or false if the callback got no response. When not waiting, it
        /// returns true and retourAPI stays null. Any exception gives false.
        /// </summary>
        private Boolean EstbaseProduction(BRIDATOInformationClient informationClient, out BRIDATOInformationClient.RetourInfoEstBaseProd retourAPI)
        {
            retourAPI = null;
            _reponseRecu.Reset();

            try
            {
                BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices enumIcws = BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices.RecupererInformationBaseSiEstBaseProd;

                BRIDATOInformationClient.RequestState requestState
                    = new BRIDATOInformationClient.RequestState
                    (GenererRequeteWeb(enumIcws, informationClient.Data));

                requestState.Request.BeginGetResponse(new AsyncCallback(ResponseCallback), requestState);

                if (AttendreReponse)
                {
                    _reponseRecu.WaitOne();
                    if (requestState.Response == null)
                    {
                        return false;
                    }

                    // The whole body is read as JSON and mapped with Newtonsoft, then the response
                    // is closed.
                    using (var streamResponse = new StreamReader(requestState.Response.GetResponseStream()))
                    {
                        BRIDATOInformationClient.RetourInfoEstBaseProd retourApi = JsonConvert.DeserializeObject<BRIDATOInformationClient.RetourInfoEstBaseProd>(streamResponse.ReadToEnd());
                        retourAPI = retourApi;
                        requestState.Response.Close();
                    }
                }
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a POST request and writes its body, so the caller only has to start reading the
        /// response. Returns null on any exception.
        /// </summary>
        private HttpWebRequest GenererRequeteWeb(
            BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices enumInfoClientWs,
            Object objetToJson = null, Dictionary<string, string> paramUrl = null)
        {
            try
            {
                String jsonInfoClient;

                //on concatene pour appeler le bon WS du webservice REST
                string urlProcWs = _urlService;
                switch (enumInfoClientWs)
                {
                    case BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices.MajDesRubriquesDuClient:
                        break;
                    case BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices.RecupererInformationBaseSiEstBaseProd:
                        // The base-prod query uses a sub-path of the service; the rubric update
                        // posts to the base path itself.
                        urlProcWs += "/bases/autre-prod";
                        break;
                }
                if (paramUrl != null)
                {
                    // Values are escaped but keys are not. Example: {a: "x y"} appends "?a=x%20y".
                    // Neither caller in this class passes paramUrl.
                    urlProcWs += $"?{string.Join("&", paramUrl.Select(T => $"{T.Key}={Uri.EscapeDataString(T.Value)}"))}";
                }

                //on créé la requete
                var webRequest = (HttpWebRequest)WebRequest.Create(urlProcWs);
                webRequest.Method = "POST";
                switch (enumInfoClientWs)
                {
                    case BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices.MajDesRubriquesDuClient:
                        // The encrypted rubric payload is sent as plain text; the base-prod query
                        // body is plain JSON.
                        webRequest.ContentType = "text/plain";
                        break;
                    case BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices.RecupererInformationBaseSiEstBaseProd:
                        webRequest.ContentType = "application/json";
                        break;
                }
                webRequest.Accept = "*/*";

                // With no object, no body is written.
                if (objetToJson == null)
                {
                    return webRequest;
                }

                //serialisation du DataContract en json
                using (var memStream = new MemoryStream())
                {
                    // Serialises using the runtime type, so DataContract attributes decide the
                    // JSON names. Replies are read with Newtonsoft instead.
                    var serializer = new DataContractJsonSerializer(objetToJson.GetType());
                    serializer.WriteObject(memStream, objetToJson);
                    // Rewinds the stream so the reader starts at the first written byte.
                    memStream.Position = 0;

                    //écriture du résultat en string
                    using (StreamReader streamReader = new StreamReader(memStream))
                    {
                        jsonInfoClient = streamReader.ReadToEnd();
                    }
                }


                switch (enumInfoClientWs)
                {
                    case BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices.MajDesRubriquesDuClient:
                        //cryptage des informations
                        jsonInfoClient = BRIDATOCryptographie.BRIDATOCrypte(jsonInfoClient);
                        break;
                    case BRIDATOInformationClient.BRIDATOEnumInfoClientWebServices.RecupererInformationBaseSiEstBaseProd:
                        break;
                }

                //envoie du post
                using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    // GetRequestStream opens the connection, so the body is complete before
                    // BeginGetResponse is called by the sender.
                    streamWriter.Write(jsonInfoClient);
                    streamWriter.Flush();
                }

                return webRequest;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Ends the asynchronous request and stores the response in the shared RequestState. The
        /// event is set on both paths so a waiting sender is never stuck; on failure Response stays
        /// unset and the message is kept.
        /// </summary>
        private void ResponseCallback(IAsyncResult result)
        {
            MessageErreur = "";
            BRIDATOInformationClient.RequestState requestState = (BRIDATOInformationClient.RequestState)result.AsyncState;

            try
            {
                requestState.Response = (HttpWebResponse)requestState.Request.EndGetResponse(result);

                // Signals first. When nobody waits, nothing else will close the response, so it is
                // closed here.
                _reponseRecu.Set();
                if (!AttendreReponse)
                {
                    requestState.Response.Close();
                }
            }
            catch (Exception e)
            {
                MessageErreur = e.Message;
                _reponseRecu.Set();
            }
        }

        #endregion
    }
}
