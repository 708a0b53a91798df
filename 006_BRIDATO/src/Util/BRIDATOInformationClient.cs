/*
 * Collects heading/value pairs for one client and sends them to a web service as encrypted JSON.
 * The constructor fills the shared data only when uuid, base and server are all given; otherwise
 * every later call does nothing. ajouteRubriqueValeur accumulates pairs, and applique posts them
 * and clears the list. The request body is written synchronously, but the response is awaited
 * asynchronously and its outcome is discarded.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Json;



namespace BRIDATO.Util
{
    public class BRIDATOInformationClient
    {
        private const string service = "http://www.infoclient.example/BRIDATOInformationClient/BRIDATOInformationClientService.svc/";

        /// <summary>
        /// ADD_INFO_CLIENT is the only operation; getRequestObject maps it to its path and HTTP
        /// method.
        /// </summary>
        private enum BRIDATOEnumInfoClientWebServices
        {
            ADD_INFO_CLIENT = 0
        }

        public class DataRubriqueValeur
        {
            public string rubrique;
            public string valeur;

            public DataRubriqueValeur() { }

            public DataRubriqueValeur(string rubrique, string valeur)
            {
                this.rubrique = rubrique;
                this.valeur = valeur;
            }
        }

        public class DataInfoClient
        {
            public string uuid;
            public string sBase;
            public string serveur;
            public string codeClient;
            public string numContrat;
            public bool bExclu;
            public List<DataRubriqueValeur> lstRubriqueValeur;

            public DataInfoClient() { }

        }
        DataInfoClient data;

        public BRIDATOInformationClient (string uuid, string sbase, string serveur, string codeclient = "", string numerocontrat = "", bool exclu = false)
        {
            if (!string.IsNullOrEmpty(uuid) && !string.IsNullOrEmpty(sbase) && !string.IsNullOrEmpty(serveur))
            {
                data = new DataInfoClient();
                data.uuid = uuid;
                data.sBase = sbase;
                data.serveur = serveur;
                data.codeClient = codeclient;
                data.numContrat = numerocontrat;
                data.bExclu = exclu;
                data.lstRubriqueValeur = null;
            }
        }

        /// <summary>
        /// Skips pairs with an empty heading or value, but still creates the list, so applique
        /// later sees it as empty and sends nothing.
        /// </summary>
        public void ajouteRubriqueValeur(string rubrique, string valeur)
        {
            if (data != null)
            {
                if (data.lstRubriqueValeur == null)
                {
                    data.lstRubriqueValeur = new List<DataRubriqueValeur>();
                }
                if (!string.IsNullOrEmpty(rubrique) && !string.IsNullOrEmpty(valeur))
                {
                    DataRubriqueValeur drv = new DataRubriqueValeur(rubrique, valeur);
                    data.lstRubriqueValeur.Add(drv);
                }

            }

        }

        /// <summary>
        /// Sends only when at least one pair is pending. Clearing the list afterwards means the
        /// same pairs are not sent twice.
        /// </summary>
        public void applique()
        {
            if (data != null && data.lstRubriqueValeur != null && data.lstRubriqueValeur.Count() > 0)
            {
                sauvegardeInfoClient(data);
                data.lstRubriqueValeur = null;
            }

        }

        /// <summary>
        /// A null request from getRequestObject makes BeginGetResponse throw, which lands in this
        /// catch, so a failed send is dropped without notice.
        /// </summary>
        private void sauvegardeInfoClient(DataInfoClient data)
        {
            try
            {
                if(data != null)
                {
                    HttpWebRequest request = getRequestObject(BRIDATOEnumInfoClientWebServices.ADD_INFO_CLIENT, data);
                    request.BeginGetResponse(new AsyncCallback(FinishWebRequest), request);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Completes the asynchronous call on a worker thread. It disposes the response right away
        /// and ignores any error, so the caller never learns the result.
        /// </summary>
        private void FinishWebRequest(IAsyncResult result)
        {
            var objResp = (HttpWebRequest)result.AsyncState;
            try
            {
                using (objResp.EndGetResponse(result)) { }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the request for the given operation. The URL is the base address plus the
        /// operation path plus optional query parameters. When an object is given, it is serialized
        /// to JSON, encrypted, wrapped in a strJsonCrypte field and written into the body before
        /// the request is returned. Any error yields null.
        /// </summary>
        private HttpWebRequest getRequestObject(BRIDATOEnumInfoClientWebServices enumInfoClientWs, object objetToJson = null, Dictionary<string, string> paramUrl = null)
        {
            try
            {
                // La variable d'environnement BRIDATO_URL_INFOCLIENT, si présente, remplace l'adresse du service.
                string serv = Environment.GetEnvironmentVariable("BRIDATO_URL_INFOCLIENT") ?? service;
                string uri_contenttype = "";
                string uri_method = "";

                switch (enumInfoClientWs)
                {
                    case BRIDATOEnumInfoClientWebServices.ADD_INFO_CLIENT:
                        serv += "addInfoClient";
                        uri_method = "POST";
                        uri_contenttype = "application/json";
                        break;
                    default:
                        break;
                }
                if (paramUrl != null)
                {
                    // Only values are escaped, not keys, e.g. {a: "x y"} appends "?a=x%20y".
                    serv = string.Format(serv + "?{0}", string.Join("&", paramUrl.Select(T => string.Format("{0}={1}", T.Key, Uri.EscapeDataString(T.Value)))));
                }

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(serv);
                if (!string.IsNullOrEmpty(uri_contenttype))
                {
                    request.ContentType = uri_contenttype;
                }
                request.Accept = "*/*";
                request.Method = uri_method;

                if (objetToJson != null)
                {
                    // GetRequestStream opens the connection at this point, so the body is sent
                    // before BeginGetResponse runs.
                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        MemoryStream outStreamx = new MemoryStream();
                        DataContractJsonSerializer serializer = new DataContractJsonSerializer(objetToJson.GetType());
                        serializer.WriteObject(outStreamx, objetToJson);

                        // Rewinds the buffer so the reader sees the JSON just written.
                        outStreamx.Position = 0;
                        string strToSend = new StreamReader(outStreamx).ReadToEnd();
                        strToSend = BRIDATOCryptographie.BRIDATOCrypte(strToSend, false);

                        strToSend = "{\"strJsonCrypte\": \"" + strToSend + "\" }";

                        streamWriter.Write(strToSend);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }
                }
                return request;
            }
            catch (Exception)
            {
                return null;
            }
        }

    }

}
