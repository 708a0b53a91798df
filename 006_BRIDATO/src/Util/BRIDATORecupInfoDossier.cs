/*
 * Looks up French company records and turns them into InfoDossier objects, either through an
 * OpenDataSoft SIRENE search or through the VIES VAT check service. For the search path, a
 * Filtre's attribute-tagged fields become a query string, the JSON reply is read into RootObject
 * and Record, and each record's Fields is mapped by InfoDossier.NoyauVersDossier. For the VAT
 * path, the number is split into country code and rest, sent to checkVat, and the returned
 * multi-line address is cut into InfoDossier address fields. Both paths turn failures into
 * BRIDATOException, except that an invalid or too-short VAT number gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using Newtonsoft.Json;
using BRIDATO.Log;

namespace BRIDATO.Util
{
    /// <summary>
    /// Static entry point: the public methods only read their arguments and environment variables,
    /// apart from the process-wide TLS setting changed in RecupAdresse.
    /// </summary>
    public class BRIDATORecupInfoDossier
    {
        #region "Structures de données"
        /// <summary>
        /// Result type shared by both lookup paths; the setters are internal, so callers outside
        /// the assembly only read the values filled here.
        /// </summary>
        public class InfoDossier
        {
            public string RaisonSociale { get; internal set; }
            public string NIC { get; internal set; }
            public string SIREN { get; internal set; }
            public string Adr_Numero { get; internal set; }
            public string Adr_Repetition { get; internal set; }
            public string Adr_Type { get; internal set; }
            public string Adr_Libelle { get; internal set; }
            public string Adr_Complement { get; internal set; }
            public string Adr_Hameau { get; internal set; }
            public string Ville { get; internal set; }
            public string CodePostal { get; internal set; }
            public string APE { get; internal set; }
            public string Region_Code { get; internal set; }
            public string Departement { get; internal set; }
            public string Num_IntraCom { get; internal set; }
            public string Siege { get; internal set; }
            public string Nom { get; internal set; }
            public string Prenom { get; internal set; }
            public string Sexe { get; internal set; }
            public string codeJuridiqueInsee { get; internal set; }

            /// <summary>
            /// Copies one search record into an InfoDossier and derives the intra-community VAT
            /// number from the SIREN.
            /// </summary>
            internal static InfoDossier NoyauVersDossier(Fields source)
            {
                InfoDossier result = new InfoDossier();
                result.NIC = source.nic;
                result.SIREN = source.siren;
                result.Departement = source.codedepartementetablissement;
                // When the department code is null or "99", Num_IntraCom stays null.
                if (result.Departement != null && result.Departement != "99")
                {
                    if (result.SIREN != null)
                    {
                        int siren = 0;
                        // A SIREN that does not parse leaves siren at 0, which gives key 12 and
                        // the number "FR12" plus the raw SIREN.
                        Int32.TryParse(result.SIREN, out siren);
                        // Key is (12 + 3 × (SIREN mod 97)) mod 97; e.g. SIREN 123456789: 123456789
                        // mod 97 = 39, 12 + 117 = 129, 129 mod 97 = 32, giving FR32123456789.
                        siren = (12 + (3 * (siren % 97))) % 97;
                        // Keys below 10 are left-padded to two digits, so key 5 gives "FR05" +
                        // SIREN.
                        if (siren < 10)
                        {
                            result.Num_IntraCom = "FR0" + siren.ToString() + result.SIREN;
                        }
                        else
                        {
                            result.Num_IntraCom = "FR" + siren.ToString() + result.SIREN;
                        }
                    }
                }
                result.RaisonSociale = source.denominationunitelegale;
                result.Adr_Numero = source.numerovoieetablissement;
                result.Adr_Type = source.typevoieetablissement;
                result.Adr_Repetition = source.indicerepetitionetablissement;
                result.Adr_Libelle = source.libellevoieetablissement;
                result.Siege = source.etablissementsiege;
                result.Adr_Hameau = source.complementadresse2etablissement;
                result.Adr_Complement = source.complementadresseetablissement;
                result.Nom = source.nomunitelegale;
                result.Prenom = source.prenom1unitelegale;
                result.Sexe = source.sexeunitelegale;
                // A CEDEX code takes precedence: postal code and town then both come from the
                // CEDEX fields, never mixed with the commune fields.
                if (source.codecedexetablissement != null)
                {
                    result.CodePostal = source.codecedexetablissement;
                    result.Ville = source.libellecedexetablissement;
                }
                else
                {
                    result.CodePostal = source.codepostaletablissement;
                    result.Ville = source.libellecommuneetablissement;
                }

                if (source.activiteprincipaleunitelegale != null)
                {
                    // Dots are stripped from the activity code, so a value such as "62.01Z"
                    // becomes "6201Z".
                    result.APE = source.activiteprincipaleunitelegale.Replace(".", "");
                }
                // Empty region codes are skipped, so Region_Code stays null rather than "".
                if (!String.IsNullOrEmpty(source.coderegionetablissement))
                {
                    result.Region_Code = source.coderegionetablissement;
                }
                result.codeJuridiqueInsee = source.categoriejuridiqueunitelegale;
                return result;
            }

        }
        
        /// <summary>
        /// Wider view of a search record, carrying dates, SIRET, labels and raw address lines on
        /// top of the InfoDossier fields.
        /// </summary>
        public class InfoINSEE
        {
            public string RaisonSociale { get; internal set; }
            public string NIC { get; internal set; }
            public string SIREN { get; internal set; }
            public string Adr_Numero { get; internal set; }
            public string Adr_Repetition { get; internal set; }
            public string Adr_Type { get; internal set; }
            public string Adr_Libelle { get; internal set; }
            public string Adr_Complement { get; internal set; }
            public string Adr_Hameau { get; internal set; }
            public string Ville { get; internal set; }
            public string CodePostal { get; internal set; }
            public string APE { get; internal set; }
            public string Region_Code { get; internal set; }
            public string Departement { get; internal set; }
            public string SIRET { get; internal set; }
            public string Siege { get; internal set; }
            public DateTime CreationEntreprise { get; internal set; }
            public DateTime CreationEtablissement { get; internal set; }
            public DateTime MiseaJour { get; internal set; }
            public string Categorie { get; internal set; }
            public string APE_Libelle { get; internal set; }
            public string Adr_1 { get; internal set; }
            public string Adr_2 { get; internal set; }
            public string Adr_3 { get; internal set; }
            public string Adr_4 { get; internal set; }
            public string Adr_5 { get; internal set; }
            public string Adr_6 { get; internal set; }
            public string Adr_7 { get; internal set; }
            public string Cedex { get; internal set; }
            public string NIC_Siege { get; internal set; }
            public string Region_Libelle { get; internal set; }
            public string CATranche { get; internal set; }
            public string EffectifTranche { get; internal set; }
            public List<double> Coordonnees { get; internal set; }
            public string Nature_Juridique { get; internal set; }
            public string Activite_Libelle { get; internal set; }
            public string Code_Commune { get; internal set; }
            /// <summary>
            /// Maps one search record without null checks, so activiteprincipaleunitelegale and the
            /// three date strings must be present. Dates are reduced to AAAAMMJJ by removing
            /// dashes; the last-processing date is first cut to its first 10 characters, so
            /// "AAAA-MM-JJ..." becomes "AAAAMMJJ" before BRIDATODate parses it.
            /// </summary>
            internal static InfoINSEE WebToNoyau(Fields source)
            {
                return new InfoINSEE
                {
                    Region_Code = source.coderegionetablissement,
                    Adr_Complement = source.complementadresseetablissement,
                    Adr_Repetition = source.indicerepetitionetablissement,
                    Adr_Numero = source.numerovoieetablissement,
                    RaisonSociale = source.denominationunitelegale,
                    APE = source.activiteprincipaleunitelegale.Replace(".",""),
                    NIC = source.nic,
                    SIREN = source.siren,
                    Adr_Type = source.typevoieetablissement,
                    Departement = source.codedepartementetablissement,
                    Activite_Libelle = source.classeetablissement,
                    Adr_1 = source.adresseetablissement,
                    Adr_2 = source.complementadresseetablissement,
                    Categorie = source.categorieentreprise,
                    Cedex = source.codecedexetablissement,
                    Code_Commune = source.codecommuneetablissement,
                    MiseaJour = BRIDATODate.DateChaineVersDateTime(source.datederniertraitementunitelegale.Substring(0, 10).Replace("-", ""), BRIDATODate.Format.AAAAMMJJ),
                    CreationEntreprise = BRIDATODate.DateChaineVersDateTime(source.datecreationunitelegale.Replace("-", ""), BRIDATODate.Format.AAAAMMJJ),
                    CreationEtablissement = BRIDATODate.DateChaineVersDateTime(source.datecreationetablissement.Replace("-", ""), BRIDATODate.Format.AAAAMMJJ),
                    APE_Libelle = source.classeunitelegale,
                    Nature_Juridique = source.naturejuridiqueunitelegale,
                    NIC_Siege = source.nicsiegeunitelegale,
                    Region_Libelle = source.regionetablissement,
                    SIRET = source.siret,
                    Siege = source.etablissementsiege,
                    Ville = source.libellecommuneetablissement,
                    CodePostal = source.codepostaletablissement,
                    Adr_Libelle = source.libellevoieetablissement
                };
            }
        }

        

        /// <summary>
        /// Values start at 1, so default(Type_Info), which is 0, matches no named member.
        /// </summary>
        public enum Type_Info
        {
            Siren = 1,
            Siret = 2,
            RSO = 3,
            TVA = 4
        }



        /// <summary>
        /// Search criteria; each Description gives the dataset field name that ConstruitFiltre
        /// writes for that value.
        /// </summary>
        public class Filtre
        {
            [Description("siren")] public string Siren;
            [Description("siret")] public string Siret;
            [Description("denominationunitelegale")] public string RSO;
            [Description("libellecommuneetablissement")] public string Ville;
            [Description("codepostaletablissement")] public string CdPos;
            [Description("codedepartementetablissement")] public string Departement;
        }
        #endregion

        #region "Fonctions publiques"
        /// <summary>
        /// Builds the query text by reflection: every field with a Description and a non-null,
        /// non-empty value adds name="value", and the parts are joined with AND. Example: Siren
        /// "123456789" and Ville "Paris" give siren="123456789" AND
        /// libellecommuneetablissement="Paris", in the order reflection returns the fields. With no
        /// criteria the result is "".
        /// </summary>
        private static string ConstruitFiltre(Filtre ofiltre)
        {
            string filtre = "";
            foreach (FieldInfo f in ofiltre.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
            {
                foreach (DescriptionAttribute description in f.GetCustomAttributes(typeof(DescriptionAttribute), false))
                {
                    // Null and empty values are both skipped, so a blank field never narrows the
                    // search.
                    if (f.GetValue(ofiltre) != null)
                    {
                        string valeur = f.GetValue(ofiltre).ToString();
                        if (valeur != "")
                        {
                            // Every part ends with " AND ", which the trim below removes once from
                            // the last part.
                            filtre += description.Description + "=\"" + valeur + "\" AND ";
                        }
                    }
                }
            }
            if (filtre.Length > 0)
            {
                // Removes the trailing " AND " (5 characters); it is only done when at least one
                // part was added, so "" stays "".
                filtre = filtre.Substring(0, filtre.Length - 5);
            }
            return filtre;
        }

        /// <summary>
        /// Search by criteria; an empty key uses the public portal, any other key switches to the
        /// keyed portal (see RecupAdresse).
        /// </summary>
        public static BRIDATORecupInfoDossier.InfoDossier[] RecupInfoFromFiltre(Filtre ofiltre, string CleAPIOpenDataSoft = "")
        {
            return RecupAdresse(ofiltre, CleAPIOpenDataSoft);
        }

        /// <summary>
        /// When the VAT lookup gives null, the returned array holds one null entry rather than
        /// being empty.
        /// </summary>
        public static BRIDATORecupInfoDossier.InfoDossier[] RecupInfoFromTVA(string valeur)
        {
            InfoDossier od = RecupAdresseFromVAT(valeur);

            // maintenant ici on a juste od renseigné, on le met dans un tableau
            return new InfoDossier[] { od };
        }

        
        /// <summary>
        /// Asks VIES whether a VAT number is valid and, if so, builds an InfoDossier from the
        /// returned name and address. Example: "FR 32 123456789" becomes "FR32123456789", then
        /// country "FR" and number "32123456789".
        /// </summary>
        private static InfoDossier RecupAdresseFromVAT(string VAT)
        {
            // 1. Découper le numéro de tva en 2 partie (2 premiers chiffres + le reste)
            string numeroTVA = VAT.Replace(" ", "");
            // Fewer than 3 characters left after removing spaces cannot give a country code plus a
            // number, so null is returned without a call.
            if (numeroTVA.Length<3)
            {
                return null;
            }
            // The first two characters are taken as the country code, whatever they are; no check
            // is made against a country list.
            string countryCode = numeroTVA.Substring(0, 2);
            numeroTVA = numeroTVA.Substring(2);

            string name;
            string address;
            bool valid;
            System.ServiceModel.BasicHttpBinding oHttpBinding = new System.ServiceModel.BasicHttpBinding();
            // La variable d'environnement BRIDATO_URL_VIES, si présente, remplace l'adresse du service VIES.
            System.ServiceModel.EndpointAddress eptaddr = new System.ServiceModel.EndpointAddress(Environment.GetEnvironmentVariable("BRIDATO_URL_VIES") ?? "http://ec.europa.eu/taxation_customs/vies/services/checkVatService");
            BRIDATO.SQL.checkVat.checkVatPortTypeClient client = new BRIDATO.SQL.checkVat.checkVatPortTypeClient(oHttpBinding, eptaddr);

            // Code and number are passed by ref, so after the call they hold whatever the client
            // left in them; the SIREN and country test below use those values.
            client.checkVat(ref countryCode, ref numeroTVA, out valid, out name, out address);
            if (valid == true)
            {
                // 2. Mettre les éléments dans l'objet 
                // remplissage de la structure avec les informations de l'adresse trouvée
                
                string[] lignes = address.Split(new[] { '\n' });
                // Num_IntraCom is always set below for a valid number, even when the address shape
                // is not handled.
                InfoDossier oDossier = new InfoDossier();
                // For French numbers the SIREN is the number without its two-digit key, e.g.
                // "32123456789" gives "123456789".
                if (countryCode=="FR")
                {
                    oDossier.SIREN = numeroTVA.Substring(2).Replace(" ", "");
                }
                // Address is split on newlines; in each handled shape the last line holds a
                // five-character postal code followed by the town, and the earlier lines fill
                // street, complement and hamlet in that order.
                switch (lignes.Length)
                {
                    case 2:
                        oDossier.Adr_Libelle = lignes[0];
                        // Spaces are removed from the postal part and the town part is trimmed, so
                        // "75001 PARIS" gives "75001" and "PARIS".
                        oDossier.CodePostal = lignes[1].Substring(0, 5).Replace(" ", "");
                        oDossier.Ville = lignes[1].Substring(5).Trim();
                        oDossier.RaisonSociale = name;
                        break;
                    case 3:
                        oDossier.Adr_Libelle = lignes[0];
                        oDossier.Adr_Complement = lignes[1];
                        oDossier.CodePostal = lignes[2].Substring(0, 5).Replace(" ", "");
                        oDossier.Ville = lignes[2].Substring(5).Trim();
                        oDossier.RaisonSociale = name;
                        break;
                    case 4:
                        oDossier.Adr_Libelle = lignes[0];
                        oDossier.Adr_Complement = lignes[1];
                        oDossier.Adr_Hameau = lignes[2];
                        oDossier.CodePostal = lignes[3].Substring(0, 5).Replace(" ", "");
                        oDossier.Ville = lignes[3].Substring(5).Trim();
                        oDossier.RaisonSociale = name;
                        break;
                    // Any other line count leaves the address and RaisonSociale null, while the
                    // VAT number is still returned.
                    default:
                        break;
                }
                // Stores the number as given by the caller with spaces removed, not the parts sent
                // to the service.
                oDossier.Num_IntraCom = VAT.Replace(" ","");
                return oDossier;
            }
            // An invalid number gives null rather than an exception.
            return null;
        }

        /// <summary>
        /// Runs the SIRENE search over HTTP and maps each returned record, ordering by descending
        /// Siege string under the default comparer, so null Siege values come last.
        /// </summary>
        private static InfoDossier[] RecupAdresse(Filtre oFiltre, string CleAPIOpenDataSoft)
        {
            string url = "";
            // La variable d'environnement BRIDATO_URL_OPENDATASOFT, si présente, remplace l'adresse des deux portails.
            string portail = Environment.GetEnvironmentVariable("BRIDATO_URL_OPENDATASOFT");
            // Without a key the public portal and plain dataset name are used. With a key the data
            // portal is used, the dataset name gets "%40public" (an encoded "@public") and the key
            // is appended. BRIDATO_URL_OPENDATASOFT replaces the base of either.
            if (string.IsNullOrEmpty(CleAPIOpenDataSoft))
            {
                url = (portail ?? "https://public.opendatasoft.com") + "/api/records/1.0/search/?dataset=economicref-france-sirene-v3&q=" + Uri.EscapeDataString(ConstruitFiltre(oFiltre));
            }
            else
            {
                url = (portail ?? "https://data.opendatasoft.com") + "/api/records/1.0/search/?dataset=economicref-france-sirene-v3%40public&q=" + Uri.EscapeDataString(ConstruitFiltre(oFiltre)) + "&apikey=" + CleAPIOpenDataSoft;
            }

            // ServicePointManager.SecurityProtocol is process-wide, so setting it here also
            // affects every later HTTPS request in the process.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            // passage en TLS 1.2
            if (Enum.IsDefined(typeof(SecurityProtocolType), 3072)) // pour .net 4.5 on ne peut pas utiliser Tls12 -> construction manuelle du code 3072
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Xamance, "passage en TLS 1.2");
                // The check tests whether the running framework's enum defines 3072; if so only
                // TLS 1.2 is enabled, otherwise the current protocol setting is kept and only a
                // log line is written.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            else
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Xamance, "passage en TLS 1.0");
            }
            httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "GET";
            httpWebRequest.ContentType = "application/json;charset=UTF-8";

            #region proxy
            // The system proxy is applied only when it exposes credentials; otherwise the request
            // keeps its default proxy handling.
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            if (proxy.Credentials != null)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Xamance, "Proxy en place sur le poste client");
                httpWebRequest.Proxy = proxy;
                httpWebRequest.Credentials = proxy.Credentials;
            }
            #endregion

            // Forces HTTP/1.0 for this request.
            httpWebRequest.ProtocolVersion = Version.Parse("1.0");

            HttpWebResponse objResponse = null;
            // On fait appel à l'API
            try
            {
                // Any status other than OK that does not throw falls through to the final return
                // null.
                objResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                if (objResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (var sr = new StreamReader(objResponse.GetResponseStream()))
                    {
                        RootObject rep = JsonConvert.DeserializeObject<RootObject>(sr.ReadToEnd());
                        if (rep != null && rep.records != null && rep.records.Count > 0)
                        {
                            // Each record's fields go through NoyauVersDossier; an empty or
                            // missing record list is reported as not found instead of returning an
                            // empty array.
                            return rep.records.Select(T => { return InfoDossier.NoyauVersDossier(T.fields); }).OrderByDescending(T2 => T2.Siege).ToArray();
                        }
                        else
                        {
                            // Thrown inside the try, so the general catch below rethrows it as a
                            // new BRIDATOException with the same message.
                            throw new BRIDATOException("Siren/Siret non trouvé.");
                        }
                    }
                }
                // On gère les éventuelles erreurs
            }
            catch (WebException e)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                // Only 429 replies are read as quota errors; other HTTP errors and errors without
                // a response go to RecupErrWeb.
                if (response != null && response.StatusCode == (HttpStatusCode)429)
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        OpendatasoftErreur err = JsonConvert.DeserializeObject<OpendatasoftErreur>(new StreamReader(stream).ReadToEnd());
                        string msg = "";
                        // Known quota codes get a specific message, with call_limit filled in for
                        // 10001 and 10005; any other code reuses the service's own error text.
                        switch (err.errorcode)
                        {
                            case 10001:
                                msg = string.Format("Vous avez depassé votre quota de {0} appels.", err.call_limit);
                                break;
                            case 10002:
                                msg = "Trop de requêtes depuis le domaine. S'il vous plait, contactez l'administrateur du domaine.";
                                break;
                            case 10005:
                                msg = string.Format("Vous avez dépassé la limite de {0} requêtes pour un utilisateur anonyme.", err.call_limit);
                                break;
                            default:
                                msg = "Erreur 429 : " + err.error;
                                break;
                        }
                        msg += string.Format(" (Code d'erreur : {0})", err.errorcode);
                        // The hint about raising capacity is added only when no API key was given.
                        if (string.IsNullOrEmpty(CleAPIOpenDataSoft))
                        {
                            msg += "\r\n Pour augmenter le nombre d'appels disponibles, consultez la documentation Augmenter_capacite_connexion_Opendatasoft.pdf dans la rubrique \"M - Fiches techniques\" de l'aide en ligne.";
                        }
                        throw new BRIDATOException(msg);
                    }
                }
                else
                {
                    // Exceptions thrown from this catch block are not caught by the general catch
                    // below, so the caller receives this message unchanged.
                    throw new BRIDATOException(RecupErrWeb(e));
                }
            }
            catch (Exception ex)
            {
                // Wraps every other failure, including JSON errors, keeping only the message.
                throw new BRIDATOException(ex.Message);
            }
            // Reached only when GetResponse returns a status other than OK without throwing.
            return null;
        }

        /// <summary>
        /// Gives the error text for a failed request: the "error" field of the JSON body when a
        /// response exists, otherwise the exception message.
        /// </summary>
        private static string RecupErrWeb(WebException e)
        {
            string msg;
            WebResponse response = e.Response;
            if (response != null)
            {
                using (Stream stream = response.GetResponseStream())
                {
                    // The body is expected to be JSON with an "error" field; if that field is
                    // absent the message is null.
                    Err err = JsonConvert.DeserializeObject<Err>(new StreamReader(stream).ReadToEnd());
                    msg = err.error;
                }
            }
            else
            {
                // No response (DNS, connection or timeout failures) means no body to read.
                return e.Message;
            }
            return msg;
        }
        #endregion

        #region "Objets API"
        /// <summary>
        /// Minimal error body shape read by RecupErrWeb.
        /// </summary>
        public class Err
        {
            public string error { get; set; }
        }
        /// <summary>
        /// Echo of the search parameters in the reply; it is read but not used by the mapping.
        /// </summary>
        internal class Parameters
        {
            public List<string> dataset { get; set; }
            public string timezone { get; set; }
            public string q { get; set; }
            public int rows { get; set; }
            public List<string> sort { get; set; }
            public string format { get; set; }
            public List<string> facet { get; set; }
        }
        /// <summary>
        /// One record's data; property names match the dataset's JSON keys so Newtonsoft fills them
        /// by name.
        /// </summary>
        internal class Fields
        {
            public List<double> geolocetablissement { get; set; }
            public string siretsiegeunitelegale { get; set; }
            public string sexeunitelegale { get; set; }
            public string prenom1unitelegale { get; set; }
            public string nomunitelegale { get; set; }
            public string soussectionetablissement { get; set; }
            public string activiteprincipaleunitelegale { get; set; }
            public string adresseetablissement { get; set; }
            public string groupeunitelegale { get; set; }
            public string classeetablissement { get; set; }
            public string datedebutunitelegale { get; set; }
            public string denominationunitelegale { get; set; }
            public string activiteprincipaleetablissement { get; set; }
            /// <summary>
            /// Typed DateTime, so this JSON value must parse as a date or deserialization fails.
            /// </summary>
            public DateTime datederniertraitementetablissement { get; set; }
            public string siren { get; set; }
            public string complementadresseetablissement { get; set; }
            public string complementadresse2etablissement { get; set; }
            public string libellecedexetablissement { get; set; }
            public string categorieentreprise { get; set; }
            public string codecedexetablissement { get; set; }
            public string naturejuridiqueunitelegale { get; set; }
            public string statutdiffusionunitelegale { get; set; }
            public string datecreationunitelegale { get; set; }
            public string l1_adressage_unitelegale { get; set; }
            public string nomenclatureactiviteprincipaleetablissement { get; set; }
            public string numerovoieetablissement { get; set; }
            public string divisionunitelegale { get; set; }
            public string typevoieetablissement { get; set; }
            public string indicerepetitionetablissement { get; set; }
            public string nic { get; set; }
            public string siret { get; set; }
            public string nicsiegeunitelegale { get; set; }
            public string libellevoieetablissement { get; set; }
            public string etatadministratifetablissement { get; set; }
            public string groupeetablissement { get; set; }
            public string sectionunitelegale { get; set; }
            public string codearrondissementetablissement { get; set; }
            public string departementetablissement { get; set; }
            public string sectionetablissement { get; set; }
            public string etatadministratifunitelegale { get; set; }
            public string categoriejuridiqueunitelegale { get; set; }
            public string codeepcietablissement { get; set; }
            public string etablissementsiege { get; set; }
            public string codecommuneetablissement { get; set; }
            public string regionetablissement { get; set; }
            public string economiesocialesolidaireunitelegale { get; set; }
            public string nomenclatureactiviteprincipaleunitelegale { get; set; }
            public string coderegionetablissement { get; set; }
            public string datecreationetablissement { get; set; }
            public string caractereemployeuretablissement { get; set; }
            public string soussectionunitelegale { get; set; }
            public string epcietablissement { get; set; }
            public string libellecommuneetablissement { get; set; }
            public string caractereemployeurunitelegale { get; set; }
            public string statutdiffusionetablissement { get; set; }
            public string codepostaletablissement { get; set; }
            /// <summary>
            /// Kept as a string; WebToNoyau takes its first 10 characters as the date part.
            /// </summary>
            public string datederniertraitementunitelegale { get; set; }
            public string datedebutetablissement { get; set; }
            public string classeunitelegale { get; set; }
            public string divisionetablissement { get; set; }
            public string codedepartementetablissement { get; set; }
        }
        internal class Geometry
        {
            public string type { get; set; }
            public List<double> coordinates { get; set; }
        }
        internal class Record
        {
            public string datasetid { get; set; }
            public string recordid { get; set; }
            public Fields fields { get; set; }
            public Geometry geometry { get; set; }
            public DateTime record_timestamp { get; set; }
        }
        /// <summary>
        /// Top of the search reply: hit count, echoed parameters and the record list that
        /// RecupAdresse maps.
        /// </summary>
        internal class RootObject
        {
            public int nhits { get; set; }
            public Parameters parameters { get; set; }
            public List<Record> records { get; set; }
        }
        
        
        /// <summary>
        /// Body of a 429 reply: errorcode chooses the message, call_limit fills it, error is the
        /// fallback text.
        /// </summary>
        internal class OpendatasoftErreur
        {
            public int errorcode { get; set; }
            public DateTime reset_time { get; set; }
            public string limit_time_unit { get; set; }
            public int call_limit { get; set; }
            public string error { get; set; }
        }
        #endregion
    }
}
