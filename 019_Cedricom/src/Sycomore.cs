/*
 * Wraps a web service reached under a base URL: it logs in, lists the files received for a
 * subscription and a file type, and downloads them to a folder. Connexion must run first, because
 * it stores the session token that the listing and download requests send in their X-Auth-Token
 * header. ListsdesFichiersReleve turns the XML listing into FichierRecu entries, and RecupFichiers
 * fetches the content of one of those entries. JSON login errors become a BRIDATOException in
 * Connexion, and XML errors from the other calls go through gest_erreur_WS and ChercheLibErreur.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Xml;
using BRIDATO.Util;
using Newtonsoft.Json;

namespace Cedricom
{
    public class Sycomore
    {
        /// <summary>
        /// Base address of the service; every request path is appended to it and starts with "/",
        /// so the value is used without a trailing slash.
        /// </summary>
        private String _urldeBaseduWS;
        /// <summary>
        /// Session token set by Connexion and reused by each later request of this instance.
        /// </summary>
        private String token;
        /// <summary>
        /// Shape of the JSON error body that Connexion reads when authentication fails.
        /// </summary>
        public class ErreurJson
        {
            public Int32 status { get; set; }
            public String error { get; set; }
            public String message { get; set; }
        }

        public Sycomore(String UrlSycomore)
        {
            this._urldeBaseduWS = UrlSycomore;
        }

        /// <summary>
        /// Shape of the JSON body that a successful authentication returns.
        /// </summary>
        public class WSToken
        {
            public String token { get; set; }
            public Object expiration { get; set; }
        }

        /// <summary>
        /// The Description code of each value is read through BRIDATOChaine.getEnumDescription; it
        /// becomes the TypeFichier query value of a listing and the extension of a saved file.
        /// </summary>
        public enum TypeFichier
        {
            [Description("GENBIN_R")]
            Binaire = 1,

            [Description("GENTXT_R")]
            Texte_Nomes = 2,

            [Description("GENXML_R")]
            XML_Fenerique = 3,

            [Description("RLV")]
            Releve = 4,

            [Description("VIM")]
            Releve_Virement_Impayes = 5,

            [Description("PIM")]
            Releve_Prelevement_Impayes = 6,

            [Description("LIM")]
            Releve_LCR_impayes = 7,

            [Description("LAP")]
            Releve_LCR_Payes = 8,

            [Description("PRR")]
            Releve_Prelevement_Recu = 9,

            [Description("VRR")]
            Releve_Virement_Recu = 10,

            [Description("PSR")]
            PSR_Protocolaires = 11,

            [Description("VRRX")]
            Releve_virements_Recus = 12,

            [Description("VIMX")]
            Releve_virements_Rejete = 13,

            [Description("PRRX")]
            Releve_Prelevement_Recus = 14,

            [Description("PIMX")]
            Releve_Prelevements_Rejete = 15,

            [Description("RLVX")]
            Releve_operations = 16,

            [Description("RDDR")]
            Repons_Demande_De_Reglement_SEPAmail = 17, 



        }




        /// <summary>
        /// Returns true whenever no exception is thrown. A response that is not 200 but raises no
        /// WebException leaves the token unchanged and still returns true.
        /// </summary>
        public bool Connexion(String user, String passWord)
        {

            String urlSycomore = _urldeBaseduWS + "/sycomore/api/authent";

            //construction de la requete
            // Use TLS 1.2 protocol
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The protocol line above changes ServicePointManager for the whole process, not just
            // this request.
            HttpWebRequest oReq = (HttpWebRequest)HttpWebRequest.Create(urlSycomore);

            oReq.Method = "POST";
            oReq.ContentType = "application/json;charset=UTF-8";

            //header
            
            oReq.Headers.Add("X-Auth-Username", user);
            // The credentials travel in request headers, not in a body.
            oReq.Headers.Add("X-Auth-Password", passWord);
            oReq.Headers.Add("X-Auth-Force-Deconnexion", "true");

            //connecter au service web

            try
            {
                using (var oRep = oReq.GetResponse() as HttpWebResponse)
                {

                    if (oRep.StatusCode == HttpStatusCode.OK)
                    {
                        using (StreamReader sr = new StreamReader(oRep.GetResponseStream()))
                        {
                            var retourJson = sr.ReadToEnd();
                             
                            
                            WSToken ojson = JsonConvert.DeserializeObject<WSToken>(retourJson);

                            // Overwrites any token from an earlier login, so later calls use the
                            // newest session.
                            token = ojson.token;

                        }
                    }
                }

            }
            catch (WebException ex)
            {
                // With an error response the body is parsed as ErreurJson. A body that is not JSON
                // of that shape fails during parsing, or through a null objErreur, before the
                // BRIDATOException is built.
                if (ex.Response != null)
                {
                    using (var stream = ex.Response.GetResponseStream())
                    {
                        var reader = new StreamReader(stream);
                        var json = reader.ReadToEnd();
                        ErreurJson objErreur = JsonConvert.DeserializeObject<ErreurJson>(json);
                        throw new BRIDATOException("Erreur N°: " + objErreur.status + " : " + objErreur.error + " " + objErreur.message);
                    }

                }
                else
                {
                    throw new BRIDATOException("Erreur N°: " + ex.Message);

                }
            }

            return true;
        }



        /// <summary>
        /// One row of a listing; RecupFichiers needs its IdReception for the URL and uses
        /// DateReception and IdReception in the file name.
        /// </summary>
        public class FichierRecu
        {
            public String IdReception;
            public String Etat;
            public String DateReception;
        }

        /// <summary>
        /// Returns an empty array if the service answers with a status other than 200 and no
        /// exception. Any WebException is rethrown as a BRIDATOException by gest_erreur_WS, so the
        /// return below then is never reached.
        /// </summary>
        public FichierRecu[] ListsdesFichiersReleve(String _refAbonnement, TypeFichier etypFich)
        {

            List<FichierRecu> fichiersRecus = new List<FichierRecu>();


            // The "*" segment is sent literally, and the file type is sent as its Description
            // code, for example RLV for Releve.
            String urlSycomore = this._urldeBaseduWS + "/sycomore/rest/comm/v1/abonnements/" + _refAbonnement + "/fr/*/receptions?TypeFichier=" + BRIDATOChaine.getEnumDescription(etypFich);

            //construction de la requete

            HttpWebRequest oReq = (HttpWebRequest)HttpWebRequest.Create(urlSycomore);

            oReq.Accept = "*/*";
            oReq.Method = "GET";
            oReq.ContentType = "application/xml";

            //header

            oReq.Headers.Add("X-Auth-Token", token);

            //connecter au service web
            try
            {
                using (var oRep = oReq.GetResponse() as HttpWebResponse)
                {

                    if (oRep.StatusCode == HttpStatusCode.OK)
                    {
                        using (StreamReader sr = new StreamReader(oRep.GetResponseStream()))
                        {
                            XmlDocument xml = new XmlDocument();
                            xml.Load(sr);

                            // The root element is read whether or not the document starts with
                            // an XML declaration.
                            foreach (XmlNode xEl in xml.DocumentElement.ChildNodes)
                            {
                                // Only direct children of the root named Reception are read; other
                                // elements and deeper levels are skipped.
                                if (xEl.Name == "Reception")
                                {
                                    FichierRecu finfo = new FichierRecu();

                                    // Each Reception must hold DateReception, Etat and IdReception
                                    // children; if one is missing, the indexer returns null and
                                    // reading InnerText throws.
                                    finfo.DateReception = xEl["DateReception"].InnerText;
                                    finfo.Etat = xEl["Etat"].InnerText;
                                    finfo.IdReception = xEl["IdReception"].InnerText;
                                    fichiersRecus.Add(finfo);
                                }
                            }



                        }
                    }
                }

            }
            catch (WebException ex)
            {

                gest_erreur_WS(ex);



            }
            return fichiersRecus.ToArray();

        }

        /// <summary>
        /// The target folder is created first if needed, so it need not exist beforehand. The
        /// result is true whenever no exception is thrown, even when nothing was written because
        /// the status was not 200.
        /// </summary>
        public bool RecupFichiers(String sRep, FichierRecu oDoc, String _refAbonnement, TypeFichier etypFich)
        {

            if (!Directory.Exists(sRep))
            {
                Directory.CreateDirectory(sRep);
            }

            // The file is fetched by oDoc.IdReception alone; etypFich only supplies the extension
            // of the saved file.
            String urlSycomore = this._urldeBaseduWS + "/sycomore/rest/comm/v1/abonnements/" + _refAbonnement + "/fr/*/receptions/" + oDoc.IdReception + "/fichier";

            //construction de la requete

            HttpWebRequest oReq = (HttpWebRequest)HttpWebRequest.Create(urlSycomore);

            oReq.Accept = "*/*";
            oReq.Method = "GET";
            oReq.ContentType = "application/xml";

            //header

            oReq.Headers.Add("X-Auth-Token", token);

            //connecter au service web
            try
            {
                using (var oRep = oReq.GetResponse() as HttpWebResponse)
                {

                    if (oRep.StatusCode == HttpStatusCode.OK)
                    {
                        using (StreamReader sr = new StreamReader(oRep.GetResponseStream()))
                        {
                            // The whole body is read as text, so the content is written back
                            // through a text reader and writer, not as raw bytes.
                            string contenu = sr.ReadToEnd();

                            String nomFichier;
                            // The name is "IntegreLe", then the current local time as
                            // day-month-year hour-minute, then the reception date and id as
                            // received, then "." and the type code, for example ".RLV" for Releve.
                            // Two downloads of the same reception in the same minute get the same
                            // name.
                            nomFichier = "IntegreLe" + DateTime.Now.ToString("dd-MM-yyyy HH-mm") + oDoc.DateReception + oDoc.IdReception + "." + BRIDATOChaine.getEnumDescription(etypFich);

                            // Joined with a backslash, so sRep is expected without a trailing
                            // separator; an existing file of that name is overwritten.
                            StreamWriter sw = new StreamWriter(sRep + "\\" + nomFichier);
                            sw.Write(contenu);
                            sw.Close();



                        }
                    }
                }

            }
            catch (WebException ex)
            {


                gest_erreur_WS(ex);


            }

            return true;
        }
        /// <summary>
        /// Turns a service failure into an BRIDATOException with the service's error label when the
        /// body is XML; it never returns normally.
        /// </summary>
        private void gest_erreur_WS(WebException ex)
        {
            if (ex.Response == null)
            {
                throw new BRIDATOException(ex.Message);
            }
            // A body that is not XML makes Load throw its own parsing exception instead of a
            // BRIDATOException.
            using (var stream = ex.Response.GetResponseStream())
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(new StreamReader(stream));
                if (xml.ChildNodes.Count > 0)
                {
                    // The error root is read whether or not the document starts with an XML
                    // declaration.
                    throw new BRIDATOException(ChercheLibErreur(xml.DocumentElement));
                }
                else
                {
                    throw new BRIDATOException(ex.Message);
                }
            }
        }
        /// <summary>
        /// Depth-first search for the first "LibelleErreur" element. On each child it descends into
        /// that child's own children.
        /// Returns an empty string when nothing matches.
        /// </summary>
        private string ChercheLibErreur(XmlNode oNoeud)
        {
            foreach (XmlNode xEl in oNoeud.ChildNodes)
            {
                // The match is on the exact element name, and it is checked before the search
                // descends, so a LibelleErreur found near the top wins over one further down.
                if (xEl.Name == "LibelleErreur")
                {
                    return xEl.InnerText;
                }
                else
                {
                    if (xEl.ChildNodes.Count > 0)
                    {
                        String oVal = ChercheLibErreur(xEl);
                        // A LibelleErreur element with empty text counts as not found, and the
                        // search goes on with the next sibling.
                        if (oVal != "")
                        {
                            return oVal;
                        }
                    }

                }
            }
            return "";
        }
    }
}
