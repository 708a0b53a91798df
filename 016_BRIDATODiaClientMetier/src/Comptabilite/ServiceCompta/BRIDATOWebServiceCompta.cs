/*
 * Wraps a remote accounting database service reached over HTTP: each public method turns a
 * database name, table name and query text into a JSON payload, posts it through one shared
 * HttpClient, and deserializes the reply with Json.NET. Every database operation first calls
 * OuvrirConnexion, which asks the service to open the named database once and caches the reported
 * engine type in _basesOuvertes. Later steps read that cache to pick MySQL or non-MySQL escaping
 * and to rewrite DATESERIAL, TOP 1, Nz and IIf into MySQL syntax. Opening "C_COMMUN" sets
 * _versionSQL, which NomBaseCompta and NomBaseRevision combine with Migre to choose between the
 * compta_ and d_..._COMPTA or d_..._REVISION database names. Select results come back as parallel
 * lists named P and V and are mapped onto dates, booleans, numbers, strings or object properties
 * by reflection.
 */
using BRIDATO.Log;
using BRIDATO.DiaClient.Metier.Comptabilite.Attributs;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles;
using BRIDATO.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta
{
    /// <summary>
    /// Each instance keeps its own cache of opened databases and its own engine flags, while the
    /// HTTP connection pool is shared by all instances through the static client.
    /// </summary>
    public class BRIDATOWebServiceCompta
    {
        /// <summary>
        /// Built once when the type is first used; a failure in CreerHttpClient surfaces as a
        /// TypeInitializationException on that first use. The client's own timeout is infinite, so
        /// each call's CancellationTokenSource is the only deadline.
        /// </summary>
        private static readonly HttpClient clientHttp = CreerHttpClient();
        /// <summary>
        /// GetURL appends the operation name directly after this value, so it must already end with
        /// whatever separator the service path needs.
        /// </summary>
        private string _url;
        /// <summary>
        /// Sent unencoded as the CNX query parameter on every request.
        /// </summary>
        private readonly string _cnx;
        /// <summary>
        /// Lower-cased for compta_ names and used as given inside d_ names.
        /// </summary>
        private readonly string _codeDossier;
        /// <summary>
        /// Stays null until CodeCabinet is set; it then feeds the CAB parameter and the d_ database
        /// names.
        /// </summary>
        private string _codeCabinet;
        /// <summary>
        /// Changed only when "C_COMMUN" is opened through OuvrirConnexion, so it reads false until
        /// that database has been opened on this instance.
        /// </summary>
        private bool _versionSQL;
        /// <summary>
        /// Within this class only NomBaseCompta writes it, recording which naming branch was chosen
        /// on the last call.
        /// </summary>
        public bool VersionDossierSQL = false;
        /// <summary>
        /// Used both as the second argument of every payload transformation and as the UUID query
        /// parameter.
        /// </summary>
        private readonly string _uuid;
        /// <summary>
        /// Only counts together with _versionSQL; when either is false, the name methods fall back
        /// to a remote existence check.
        /// </summary>
        private bool _migre;
        /// <summary>
        /// Matched case-insensitively against exception messages anywhere in the inner-exception
        /// chain to treat a transport failure as retryable.
        /// </summary>
        private const string MESSAGE_ERREUR_SOCKET = "adresse de socket";
        /// <summary>
        /// In milliseconds; only the availability check uses GET.
        /// </summary>
        private const int DELAI_EXPIRATION_GET = 100000; //100s
        private const int DELAI_EXPIRATION_POST = 100000; //100s
        /// <summary>
        /// Applied to the shared handler, so it limits concurrent connections for all instances
        /// together.
        /// </summary>
        private const int NOMBRE_MAX_CONNEXIONS_PAR_SERVEUR = 5000; //Nb connexions simultanées
        /// <summary>
        /// Total attempts including the first one, so 2 means a single retry after a retryable
        /// socket error.
        /// </summary>
        private readonly int nombreMaxTentativeReconnexion = 2;
        /// <summary>
        /// Pause in milliseconds, taken on the calling thread with Thread.Sleep before the next
        /// attempt.
        /// </summary>
        private readonly int tempsAvantTentativeReconnexion = 1500;
        /// <summary>
        /// Filled only when the service opens a database without a message; nothing in this class
        /// removes entries, so a name is opened at most once per instance once it succeeds.
        /// </summary>
        private readonly Dictionary<string, TypeMoteur> _basesOuvertes = new Dictionary<string, TypeMoteur>();

        #region constructeurs
        /// <summary>
        /// Stores the values without checking them; CodeCabinet must be set separately before d_
        /// names or the availability check are used.
        /// </summary>
        public BRIDATOWebServiceCompta(string url, string CNX, string codeDossier, string uuid)
        {
            _cnx = CNX;
            _url = url;
            _codeDossier = codeDossier;
            _uuid = uuid;
        }
        #endregion constructeurs

        #region proprietes
        public string CodeCabinet { get => _codeCabinet; set => _codeCabinet = value; }
        /// <summary>
        /// Test si le dossier est migré en SQL ou non
        /// </summary>
        public bool Migre { get => _migre; set => _migre = value; }
        /// <summary>
        /// GetURL reads the field on every call, so a new value applies to the next request.
        /// </summary>
        public string Url { get => _url; set => _url = value; }
        #endregion proprietes

        #region fonctions
        /// <summary>
        /// Picks the accounting database name in three steps: the cached flags, then a remote
        /// existence check, then the legacy name. For dossier "AB12" in cabinet "C1" the result is
        /// "compta_ab12" or "d_C1_AB12_COMPTA".
        /// </summary>
        public string NomBaseCompta()
        {
            // Both operands are plain booleans, so the single & gives the same result as &&; this
            // path makes no network call.
            if (_versionSQL & _migre)
            {
                VersionDossierSQL = true;
                return "compta_" + _codeDossier.ToLower();
            }
            // Calls the service every time it is reached, because the answer is not cached.
            if (BaseExiste("compta_" + _codeDossier.ToLower()))
            {
                VersionDossierSQL = true;
                return "compta_" + _codeDossier.ToLower();
            }
            // Reset on this path so the flag never keeps a value from an earlier call.
            VersionDossierSQL = false;
            return "d_" + _codeCabinet + "_" + _codeDossier + "_COMPTA";
        }
        /// <summary>
        /// Same three-step choice as NomBaseCompta, but the fallback ends in _REVISION, and the SQL
        /// case points at the same compta_ database as the accounting data. Unlike NomBaseCompta it
        /// leaves VersionDossierSQL unchanged.
        /// </summary>
        public string NomBaseRevision()
        {
            if (_versionSQL & _migre)
            {
                return "compta_" + _codeDossier.ToLower();
            }
            if (BaseExiste("compta_" + _codeDossier.ToLower()))
            {
                return "compta_" + _codeDossier.ToLower();
            }
            return "d_" + _codeCabinet + "_" + _codeDossier + "_REVISION";
        }
        /// <summary>
        /// Test si le serveur d'échange est accessible
        /// </summary>
        /// <returns></returns>
        public bool IsServiceWindowsCEWAccessible()
        {
            // Built by hand instead of through GetURL: it carries CAB instead of UUID, and the
            // cabinet code is not encoded.
            string url = _url + "ServiceWindowsAccessible?CNX=" + _cnx + "&CAB=" + _codeCabinet;
            // Retries are turned off, so a single socket error ends the check with an exception
            // rather than returning false. ExecuterRequeteHttp still attaches an empty JSON body
            // to the GET.
            dynamic resultat = DeserialiserReponseDynamique(
                ExecuterRequeteHttp(
                    HttpMethod.Get,
                    url,
                    string.Empty,
                    DELAI_EXPIRATION_GET,
                    false,
                    string.Empty),
                "ServiceWindowsAccessible");

            // The deserialized object is read dynamically; any Resultat value other than 0 counts
            // as reachable.
            return resultat.Resultat != 0;
        }
        /// <summary>
        /// Opening first ensures the engine type is cached. If the service refused the database, no
        /// entry exists and FirstOrDefault yields a default pair, so the answer then rests on
        /// TypeMoteur's default value.
        /// </summary>
        public bool EstMoteurMysql(string nomBase)
        {
            OuvrirConnexion(nomBase);
            // A linear scan over the cached pairs that gives the same result as a key lookup on
            // the dictionary.
            return _basesOuvertes.FirstOrDefault(T => T.Key == nomBase).Value == TypeMoteur.MySQL;
        }
        /// <summary>
        /// Needs no open connection: it posts only the transformed database name to the Existe
        /// operation and allows the socket retry.
        /// </summary>
        public bool BaseExiste(string nomBase)
        {
            JsonBase jSonBase = new JsonBase();
            // The name goes through the same transformation, with _uuid as its second argument, as
            // every other database name sent to the service.
            jSonBase.Db = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomBase, _uuid);

            dynamic resultat = DeserialiserReponseDynamique(
                ExecuterRequeteHttp(
                    HttpMethod.Post,
                    GetURL("Existe"),
                    JsonConvert.SerializeObject(jSonBase, Formatting.Indented),
                    DELAI_EXPIRATION_POST,
                    true,
                    "Erreur de socket saturé : "),
                "Existe");

            // Only a Resultat of exactly 1 means the database exists; any other value reads as
            // absent.
            return resultat.Resultat == 1;
        }
        /// <summary>
        /// Effectue la connexion à la base de données indiquée
        /// </summary>
        /// <param name="nomBase">Nom de la base de données où l'on veut se connecter</param>
        /// <returns>Retourne true si la connexion est ouverte</returns>
        public bool OuvrirConnexion(string nomBase)
        {
            //Si la base est déjà ouverte
            if (_basesOuvertes.ContainsKey(nomBase))
            {
                // A cache hit skips the network entirely, so the engine type and _versionSQL stay
                // as they were when the database was first opened.
                return true;
            }

            try
            {
                JsonOuvrirConnexion jSonBase = new JsonOuvrirConnexion();

                // Db and Dbf both receive the same transformed name.
                jSonBase.Db = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomBase, _uuid);
                jSonBase.Dbf = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomBase, _uuid);
                jSonBase.Erc = false;

                // DeserialiserReponse throws on an empty body, a "null" body or invalid JSON, and
                // the catch below logs that before rethrowing.
                JsonMoteur jsonMoteur = DeserialiserReponse<JsonMoteur>(
                    ExecuterRequeteHttp(
                        HttpMethod.Post,
                        GetURL("OuvrirConnexion"),
                        JsonConvert.SerializeObject(jSonBase, Formatting.Indented),
                        DELAI_EXPIRATION_POST,
                        true,
                        "Erreur de socket : "),
                    "OuvrirConnexion");

                //Si C_COMMUN ouvert: je test si mysql ou pas
                if (nomBase == "C_COMMUN")
                {
                    // Evaluated before the message check, so _versionSQL is updated from this
                    // reply even when the service also returned a message.
                    _versionSQL = jsonMoteur.typeMoteur == TypeMoteur.MySQL;
                }
                // A non-empty Msg counts as a refusal: the name is not cached and false is
                // returned, so the next call asks the service again.
                if (string.IsNullOrEmpty(jsonMoteur.Msg))
                {
                    _basesOuvertes[nomBase] = jsonMoteur.typeMoteur;
                }
                return string.IsNullOrEmpty(jsonMoteur.Msg);
            }
            catch (Exception Exception)
            {
                // The message and stack trace are logged, then the bare throw rethrows the same
                // exception with its original stack.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.ServiceCompta_BRIDATOWebServiceCompta, BRIDATOEnumLogClasse.ERROR, "OuvrirConnexion() - Message: " + Exception.Message + " - StackTrace: " + Exception.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Execute une requête Select sur une table donnée
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table</param>
        /// <param name="nomTable">Nom de la table</param>
        /// <param name="rq">La requête à executer</param>
        /// <returns>Retourne le résultat de la requête uniquement si elle retourne un enregistrement sur un champ</returns>
        public dynamic SelectUnChamp(string nomBase, string nomTable, string rq)
        {
            string requete = rq;
            // The private Select opens the connection and rewrites the query before sending it, so
            // callers may pass the non-MySQL syntax.
            JsonSelectResult Result = Select(nomBase, nomTable, requete);

            #region séléction d'un champ d'un enregistrement
            // Only the first entry of V and the first entry of P are read; other values in the
            // reply are ignored.
            if (Result.V.Count > 0)
            {
                // "null" gives null, "0" gives DateTime.MinValue, and any other text must match
                // one of the three dd/MM/yyyy patterns or ParseExact throws FormatException.
                if (Result.P[0].Dt == "DATETIME" | Result.P[0].Dt == "DATE")
                {
                    if (Result.V[0][0] == "null")
                    {
                        return null;
                    }
                    if (Result.V[0][0] != "0")
                    {
                        return DateTime.ParseExact(Result.V[0][0], new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy H:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    }
                    else
                    {
                        return DateTime.MinValue;
                    }
                }
                else if (Result.P[0].Dt == "BOOLEAN")
                {
                    // Only "0" and "false" in any case give false; any other text, "null"
                    // included, gives true.
                    return Result.V[0][0] != "0" && Result.V[0][0].ToLower() != "false";
                }
                else if (Result.P[0].Dt == "VARCHAR" && Result.V.Count == 0)
                {
                    return "";
                }
                else if (Result.P[0].Dt == "SMALLINT" || Result.P[0].Dt == "INTEGER" || Result.P[0].Dt == "BIGINT")
                {
                    if (Result.V[0][0] == "null")
                    {
                        return null;
                    }
                    return int.Parse(Result.V[0][0]);
                }
                else if (Result.P[0].Dt == "DOUBLE")
                {
                    // The parse result is ignored and the current culture is used, so text that
                    // does not parse, "null" included, comes back as 0.0.
                    double.TryParse(Result.V[0][0], out double Result1);
                    return Result1;
                }
                else
                {
                    // Every other type comes back as the raw string, including the literal "null".
                    return Result.V[0][0];
                }
            }
            else
            {
                //retourne null dans le cas où aucun résultat n'est retourné par requête select (ex: Select top 1 finEx from ExoClient order by debEx)
                return null;
            }
            #endregion séléction d'un champ d'un enregistrement
        }
        /// <summary>
        /// Execute une requête Select sur une table donnée
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table</param>
        /// <param name="nomTable">Nom de la table</param>
        /// <param name="rq">La requête à executer</param>
        /// <returns>Retourne la liste des valeurs du champ</returns>
        public dynamic SelectsUnChamp(string nomBase, string nomTable, string rq)
        {
            string requete = rq;
            // Unlike SelectUnChamp, this returns a List<DateTime> for date columns, a List<string>
            // for everything else, and null rather than an empty list when V is empty.
            JsonSelectResult Result = Select(nomBase, nomTable, requete);
            #region séléction d'un champ de plusieurs enregistrements
            if (Result.V.Count >= 1)
            {
                if (Result.P[0].Dt == "DATETIME" | Result.P[0].Dt == "DATE")
                {
                    List<DateTime> listDt = new List<DateTime>();
                    for (int i = 0; i < Result.V.Count; i++)
                    {
                        // Text that does not match the three dd/MM/yyyy patterns makes ParseExact
                        // throw, which aborts the whole list.
                        if (Result.V[i][0] != "0" && Result.V[i][0] != "null")
                        {
                            DateTime dt = DateTime.ParseExact(Result.V[i][0], new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy H:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                            listDt.Add(dt);
                        }
                        // Zero and null dates become DateTime.MinValue, so the list keeps one
                        // entry per element of V.
                        if (Result.V[i][0] == "0" || Result.V[i][0] == "null")
                        {
                            listDt.Add(DateTime.MinValue);
                        }
                    }
                    return listDt;
                }
                // Non-date values, numbers included, are kept as raw text; "null" stays the string
                // "null".
                List<string> list = new List<string>();
                for (int i = 0; i < Result.V.Count; i++)
                {
                    list.Add(Result.V[i][0]);
                }
                return list;
            }
            else
            {
                return null;
            }
            #endregion séléction d'un champ de plusieurs enregistrements
        }
        /// <summary>
        /// Execute une requête Select sur une table donnée
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table</param>
        /// <param name="nomTable">Nom de la table</param>
        /// <param name="requete">La requête à executer</param>
        /// <param name="obj">Retourne un liste d'enregistre correspond à la requête demandé</param>
        public void Selects<T>(string nomBase, string nomTable, string requete, List<T> obj)
        {
            // Maps each element of V to a new instance of T and appends it to obj; obj is never
            // cleared, so results pile up across calls.
            JsonSelectResult Result = Select(nomBase, nomTable, requete);
            // Gives the compile-time element type T, so properties are read from T itself and
            // never from a subclass.
            Type listType = GetListType(obj);
            // Non-public instance properties are also filled, matching the property set Insert
            // serializes.
            PropertyInfo[] proprietes = listType.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (Result.V.Count > 0)
            {
                for (int IndexElement = 0; IndexElement < Enumerable.Count(Result.V); IndexElement++)
                {
                    // Activator.CreateInstance needs a parameterless constructor on T.
                    dynamic element = Activator.CreateInstance(listType);
                    foreach (PropertyInfo item in proprietes)
                    {
                        JsonPropertyAttribute jsonProp = item.GetCustomAttributes(typeof(JsonPropertyAttribute), true).Cast<JsonPropertyAttribute>().FirstOrDefault();
                        // The JsonProperty name wins over the C# name, so a type used with the
                        // JSON service maps onto the same column names here; the Equals comparison
                        // below is case-sensitive.
                        string nomPropriete = jsonProp != null ? jsonProp.PropertyName : item.Name;

                        for (int i = 0; i < Enumerable.Count(Result.P); i++)
                        {
                            if (Result.P[i].Fn.Equals(nomPropriete))
                            {
                                // A "null" value leaves the property at its default value.
                                if (Result.V[IndexElement][i] != "null")
                                {
                                    if (Result.P[i].Dt == "DATETIME" || Result.P[i].Dt == "DATE")
                                    {
                                        // "0" dates and text that neither parse attempt accepts
                                        // also leave the property at its default.
                                        if (Result.V[IndexElement][i] != "0")
                                        {
                                            if (DateTime.TryParseExact(Result.V[IndexElement][i], new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy H:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateTime))
                                            {
                                                // .Date drops any time of day, so a dd/MM/yyyy
                                                // HH:mm:ss value keeps only its day.
                                                item.SetValue(element, dateTime.Date);
                                            }
                                            else if (DateTime.TryParse(Result.V[IndexElement][i], CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                                            {
                                                item.SetValue(element, dateTime.Date);
                                            }
                                        }
                                    }
                                    else if (Result.P[i].Dt == "BOOLEAN")
                                    {
                                        // Only "true" or "1", in any case, give true; the target
                                        // property has to accept a bool or SetValue throws.
                                        item.SetValue(element, Result.V[IndexElement][i].ToLower() == "true" || Result.V[IndexElement][i].ToLower() == "1");
                                    }
                                    else if (Result.P[i].Dt == "SMALLINT" || Result.P[i].Dt == "INTEGER")
                                    {
                                        // int.Parse throws on non-numeric text, and SetValue
                                        // throws if the property cannot take an int.
                                        item.SetValue(element, int.Parse(Result.V[IndexElement][i]));
                                    }
                                    else if (Result.P[i].Dt == "DOUBLE" || Result.P[i].Dt == "BIGINT")
                                    {
                                        // BIGINT is grouped with DOUBLE here, unlike
                                        // SelectUnChamp, so large integers fit into decimal or
                                        // double properties; both parses use the current culture.
                                        if (item.PropertyType == typeof(decimal))
                                        {
                                            item.SetValue(element, decimal.Parse(Result.V[IndexElement][i]));
                                        }
                                        else
                                        {
                                            item.SetValue(element, double.Parse(Result.V[IndexElement][i]));
                                        }
                                    }
                                    else
                                    {
                                        item.SetValue(element, Result.V[IndexElement][i]);
                                    }
                                }
                                // Stops at the first entry of P whose Fn matches, so a repeated
                                // column name only feeds its first value.
                                break;
                            }
                        }
                    }
                    // element is dynamic, so Add is resolved at run time against List<T>.
                    obj.Add(element);
                }
            }
        }
        /// <summary>
        /// Execute une requête Select sur une table donnée
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table</param>
        /// <param name="nomTable">Nom de la table</param>
        /// <param name="nomChamp"></param>
        /// <param name="valeur"></param>
        /// <param name="obj">Retourne un liste d'enregistre correspond à la requête demandé</param>
        public void Select(string nomBase, string nomTable, string nomChamp, string valeur, dynamic obj)
        {
            // The value is wrapped in double quotes after EchapperValeur, which may itself open
            // the connection to learn the engine. For a"b the clause becomes "a""b" on non-MySQL
            // engines and "a\"b" on MySQL; nomTable and nomChamp are inserted unchanged.
            string requete = "SELECT * FROM " + nomTable + " WHERE " + nomChamp + "=\"" + EchapperValeur(valeur, nomBase) + "\"";
            Select(nomBase, nomTable, requete, obj);
        }
        /// <summary>
        /// Execute une requête Select sur une table donnée
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table</param>
        /// <param name="nomTable">Nom de la table</param>
        /// <param name="requete">La requête à executer</param>
        /// <param name="obj">Retourne un liste d'enregistre correspond à la requête demandé</param>
        public void Select(string nomBase, string nomTable, string requete, dynamic obj)
        {
            // Fills obj only when V has exactly one element; zero or several elements leave obj
            // untouched.
            JsonSelectResult Result = Select(nomBase, nomTable, requete);
            #region un seul enregistrement
            if (Result.V.Count == 1)
            {
                // Unlike Selects, only public properties are read and matched by C# name, with no
                // JsonProperty lookup.
                PropertyInfo[] proprietes = obj.GetType().GetProperties();
                foreach (PropertyInfo item in proprietes)
                {
                    for (int i = 0; i < Enumerable.Count(Result.P); i++)
                    {
                        if (Result.P[i].Fn.Equals(item.Name))
                        {
                            if (Result.V[0][i] != "null")
                            {
                                if (Result.P[i].Dt == "DATETIME" | Result.P[i].Dt == "DATE")
                                {
                                    if (Result.V[0][i] != "0")
                                    {
                                        // Unlike Selects, the time of day is kept, and text
                                        // matching none of the three patterns throws
                                        // FormatException.
                                        DateTime dt = DateTime.ParseExact(Result.V[0][i], new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy H:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                                        item.SetValue(obj, dt);
                                    }
                                }
                                else if (Result.P[i].Dt == "BOOLEAN")
                                {
                                    item.SetValue(obj, Result.V[0][i].ToLower() == "true" || Result.V[0][i].ToLower() == "1");
                                }
                                else if (Result.P[i].Dt == "SMALLINT" || Result.P[i].Dt == "INTEGER")
                                {
                                    // int.Parse throws on non-numeric text, and SetValue throws if
                                    // the property cannot take an int.
                                    item.SetValue(obj, int.Parse(Result.V[0][i]));
                                }
                                else if (Result.P[i].Dt == "DOUBLE" || Result.P[i].Dt == "BIGINT")
                                {
                                    if (item.PropertyType == typeof(decimal))
                                    {
                                        item.SetValue(obj, decimal.Parse(Result.V[0][i]));
                                    }
                                    else
                                    {
                                        item.SetValue(obj, double.Parse(Result.V[0][i]));
                                    }
                                }
                                else
                                {
                                    item.SetValue(obj, Result.V[0][i]);
                                }
                            }
                            // The first entry of P whose Fn matches wins, as in Selects.
                            break;
                        }
                    }
                }
            }
            #endregion un seul enregistrement
        }
        private JsonSelectResult Select(string nomBase, string nomTable, string requete)
        {
            // Must run before AdapterRequete, because the rewrite reads the engine type from
            // _basesOuvertes; a database missing from the cache gets no MySQL rewriting.
            OuvrirConnexion(nomBase);

            requete = AdapterRequete(requete, nomBase);

            JsonSelect jsonSelect = new JsonSelect();
            jsonSelect.Db = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomBase, _uuid);
            // Database, query and table each go through the same transformation with _uuid before
            // being sent.
            jsonSelect.Rq = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(requete, _uuid);
            jsonSelect.Tb = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomTable, _uuid);
            jsonSelect.Ric = true;

            return DeserialiserReponse<JsonSelectResult>(
                ExecuterRequeteHttp(
                    HttpMethod.Post,
                    GetURL("Select"),
                    SerialiserRequete(jsonSelect, "Select"),
                    DELAI_EXPIRATION_POST,
                    true,
                    "Erreur de socket : "),
                "Select");
        }
        /// <summary>
        /// Insert une valeur dans une table donnée
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table</param>
        /// <param name="nomTable">Nom de la table</param>
        /// <param name="objet">L'objet qui contient les valeurs à insert</param>
        /// <param name="champAutoInc">Nom du champ autoincrement (ne s'applique pas pour les tables N:N)</param>
        /// <returns>Retourne la valeur du champ autoincrement, -1 si aucun champ autoincrement n'est indiqué</returns>
        public int Insert(string nomBase, string nomTable, dynamic objet, string champAutoInc = "")
        {
            // Opened here so the MySQL check for string quoting below can find the engine in the
            // cache.
            OuvrirConnexion(nomBase);
            // Leaving out [Key] properties keeps a key column, typically the auto-increment one,
            // out of the column list.
            PropertyInfo[] proprietes = ((PropertyInfo[])objet.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)).Where(p => p.GetCustomAttribute<KeyAttribute>() == null).ToArray();
            bool isFirstValue = true;
            string virgule = "";
            string champs = "(";
            string valeurs = " values(";
            for (int indexProprietes = 0; indexProprietes < Enumerable.Count(proprietes); indexProprietes++)
            {
                if (proprietes[indexProprietes].GetCustomAttributes(typeof(BRIDATOSqlIgnoreAttribut), true).Length == 0)
                {
                    JsonPropertyAttribute jsonProp = proprietes[indexProprietes].GetCustomAttributes(typeof(JsonPropertyAttribute), true).Cast<JsonPropertyAttribute>().FirstOrDefault();
                    string nomPropriete = jsonProp != null ? jsonProp.PropertyName : proprietes[indexProprietes].Name;

                    Type Result = proprietes[indexProprietes].PropertyType;
                    if (Result == typeof(string) || Result == typeof(int) || Result == typeof(double) || Result == typeof(decimal) || Result == typeof(DateTime) || Result == typeof(bool) || Result == typeof(DateTime?))
                    {
                        // The separator only becomes ", " once a first value has been written, and
                        // it keeps that value afterwards.
                        if (!isFirstValue)
                        {
                            virgule = ", ";
                        }
                        if (Result == typeof(string))
                        {
                            string value = proprietes[indexProprietes].GetValue(objet) as string;
                            // Null and empty strings are left out of the column list entirely, so
                            // the database default applies.
                            if (!string.IsNullOrEmpty(value))
                            {
                                champs += virgule + nomPropriete;
                                if (_basesOuvertes.FirstOrDefault(T => T.Key == nomBase).Value == TypeMoteur.MySQL)
                                {
                                    // MySQL gets single quotes with backslashes doubled first and
                                    // single quotes escaped, so it's becomes 'it\'s'; other
                                    // engines get double quotes with inner double quotes doubled.
                                    valeurs += virgule + "'" + value.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
                                }
                                else
                                {
                                    valeurs += virgule + "\"" + value.Replace("\"", "\"\"") + "\"";
                                }
                                isFirstValue = false;
                            }
                        }
                        else if (Result == typeof(DateTime) || Result == typeof(DateTime?))
                        {
                            // GetValue is dispatched dynamically because objet is dynamic, so dt
                            // below is assigned from a dynamic value.
                            if (proprietes[indexProprietes].GetValue(objet) != null)
                            {
                                DateTime dt = proprietes[indexProprietes].GetValue(objet);
                                // DateTime.MinValue is left out, except in ECRITURE and
                                // LIGNE_ECRITURE, where a MySQL engine receives a zero date
                                // instead; other engines still leave it out there.
                                if (dt != DateTime.MinValue || nomTable == "ECRITURE" || nomTable == "LIGNE_ECRITURE")
                                {
                                    if (dt != DateTime.MinValue)
                                    {
                                        champs += virgule + nomPropriete;
                                        // Month and day are not zero-padded, so month 3 and day 5
                                        // produce a value ending in /3/5 inside single quotes.
                                        valeurs += virgule + string.Format("'{0}/{1}/{2}'", dt.Year, dt.Month, dt.Day);
                                        isFirstValue = false;
                                    }
                                    else if (_basesOuvertes.TryGetValue(nomBase, out TypeMoteur typeMoteur) && typeMoteur == TypeMoteur.MySQL)
                                    {
                                        champs += virgule + nomPropriete;
                                        valeurs += virgule + "'0000/00/00'";
                                        isFirstValue = false;
                                    }
                                }
                            }
                        }
                        else if (Result == typeof(bool))
                        {
                            champs += virgule + nomPropriete;
                            // bool.ToString gives True or False unquoted; the ?? false only
                            // matters if GetValue returns null.
                            valeurs += virgule + (bool)(proprietes[indexProprietes].GetValue(objet) ?? false);
                            isFirstValue = false;
                        }
                        else if (Result == typeof(double))
                        {
                            champs += virgule + nomPropriete;
                            // The invariant culture keeps a dot as decimal separator, so 1234.5 is
                            // written as 1234.5 even under a comma culture.
                            valeurs += virgule + ((double)(proprietes[indexProprietes].GetValue(objet))).ToString("G", CultureInfo.InvariantCulture);
                            isFirstValue = false;
                        }
                        else if (Result == typeof(decimal))
                        {
                            champs += virgule + nomPropriete;
                            valeurs += virgule + ((decimal)(proprietes[indexProprietes].GetValue(objet))).ToString("G", CultureInfo.InvariantCulture);
                            isFirstValue = false;
                        }
                        else
                        {
                            champs += virgule + nomPropriete;
                            // Only int reaches this branch; its default ToString is appended
                            // unquoted.
                            valeurs += virgule + (proprietes[indexProprietes].GetValue(objet));
                            isFirstValue = false;
                        }
                    }
                }
            }
            champs += ")";
            valeurs += ")";
            // For two written properties A and B this yields: insert into T (A, B) values('x', 3).
            string requete = "insert into " + nomTable + " " + champs + valeurs;
            return Insert(nomBase, nomTable, requete, champAutoInc);
        }
        /// <summary>
        /// Insert une valeur dans une table donnée
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table</param>
        /// <param name="nomTable">Nom de la table</param>
        /// <param name="requete">La requête à executer</param>
        /// <param name="champAutoInc">Nom du champ autoincrement (ne s'applique pas pour les tables N:N)</param>
        /// <returns>Retourne la valeur du champ autoincrement, -1 si aucun champ autoincrement n'est indiqué</returns>
        public int Insert(string nomBase, string nomTable, string requete, string champAutoInc = "")
        {
            OuvrirConnexion(nomBase);

            JsonInsert jsonInsert = new JsonInsert();
            jsonInsert.Db = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomBase, _uuid);
            jsonInsert.Rq = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(requete, _uuid);
            jsonInsert.Tb = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomTable, _uuid);
            // Unlike Db, Rq and Tb, the auto-increment field name is sent untransformed.
            jsonInsert.Cai = champAutoInc;

            dynamic resultat = DeserialiserReponseDynamique(
                ExecuterRequeteHttp(
                    HttpMethod.Post,
                    GetURL("Insert"),
                    SerialiserRequete(jsonInsert, "Insert"),
                    DELAI_EXPIRATION_POST,
                    true,
                    "Erreur de socket : "),
                "Insert");

            if (!string.IsNullOrEmpty(champAutoInc))
            {
                // The dynamically deserialized reply is cast straight to int, so a reply that
                // cannot be converted throws at run time.
                return (int)resultat;
            }
            // -1 stands for "no auto-increment field requested", not for a failure; failures
            // throw.
            return -1;
        }
        /// <summary>
        /// Supprime un élement à partir d'une base et d'une table données
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table</param>
        /// <param name="nomTable">Nom de la table</param>
        /// <param name="requete">La requête à executer</param>
        /// <returns>Retourne true si le delete c'est bien passé</returns>
        public bool Delete(string nomBase, string nomTable, string requete)
        {
            OuvrirConnexion(nomBase);

            JsonRequete jsonRequete = new JsonRequete();
            jsonRequete.Db = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomBase, _uuid);
            jsonRequete.Rq = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(requete, _uuid);
            jsonRequete.Tb = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomTable, _uuid);

            ExecuterRequeteHttp(
                HttpMethod.Post,
                GetURL("Delete"),
                SerialiserRequete(jsonRequete, "Delete"),
                DELAI_EXPIRATION_POST,
                true,
                "Erreur de socket : ");

            // Any failure has already thrown inside ExecuterRequeteHttp, so false is never
            // returned.
            return true;
        }
        /// <summary>
        /// Met à jour une table données à partir de sa base de données
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table destinataire</param>
        /// <param name="nomTable">Nom de la table destinataire</param>
        /// <param name="requete">La requête à executer</param>
        /// <returns>Retourne true si l'update c'est bien passé</returns>
        public bool Update(string nomBase, string nomTable, string requete)
        {
            OuvrirConnexion(nomBase);

            // Unlike Insert and Delete, the update text is rewritten for MySQL.
            requete = AdapterRequete(requete, nomBase);

            JsonRequete jsonRequete = new JsonRequete();
            jsonRequete.Db = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomBase, _uuid);
            jsonRequete.Rq = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(requete, _uuid);
            jsonRequete.Tb = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(nomTable, _uuid);

            // As with Delete, the reply body is ignored and success means only that no exception
            // was thrown.
            ExecuterRequeteHttp(
                HttpMethod.Post,
                GetURL("Update"),
                SerialiserRequete(jsonRequete, "Update"),
                DELAI_EXPIRATION_POST,
                true,
                "Erreur de socket : ");

            return true;
        }
        /// <summary>
        /// Test si un élement existe déjà dans une base
        /// </summary>
        /// <param name="nomBase">Nom de la base de données qui contient la table</param>
        /// <param name="nomTable">Nom de la table</param>
        /// <param name="nomChamp">Nom du champs contenant la valeur</param>
        /// <param name="valeur">La valeur à test dans la base</param>
        /// <returns>Retourne true si l'élement existe dans la base</returns>
        public bool ElementExiste(string nomBase, string nomTable, string nomChamp, string valeur)
        {
            string requete = "SELECT COUNT(*) FROM " + nomTable + " WHERE " + nomChamp + "=\"" + EchapperValeur(valeur, nomBase) + "\"";
            JsonSelectResult json = Select(nomBase, nomTable, requete);

            // Convert.ToInt32 reads the count from the first value of the first element of V.
            return Convert.ToInt32(json.V[0][0]) > 0;
        }
        #endregion fonctions
        #region routines privées
        /// <summary>
        /// For the Select operation this yields _url followed by
        /// Select?CNX=&lt;_cnx&gt;&amp;UUID=&lt;_uuid&gt;; none of the parts are URL-encoded.
        /// </summary>
        private string GetURL(string nomFonction)
        {
            return _url + nomFonction + "?CNX=" + _cnx + "&UUID=" + _uuid;
        }

        /// <summary>
        /// Null is passed through as null and then concatenates as an empty value. Backslashes are
        /// doubled before quotes are escaped, so the backslash added in front of a quote is not
        /// doubled again: a\"b becomes a\\\"b on MySQL.
        /// </summary>
        private string EchapperValeur(string valeur, string nomBase)
        {
            if (valeur == null)
            {
                return valeur;
            }
            // Opens the database if needed, so escaping can trigger a network call.
            if (EstMoteurMysql(nomBase))
            {
                return valeur.Replace("\\", "\\\\").Replace("\"", "\\\"");
            }
            return valeur.Replace("\"", "\"\"");
        }

        private static string SerialiserRequete(object modele, string nomOperation)
        {
            // A null model is rejected before serialization, since Json.NET would otherwise write
            // the text null.
            if (modele == null)
            {
                throw new ArgumentNullException(nameof(modele));
            }

            try
            {
                return JsonConvert.SerializeObject(modele, Formatting.Indented);
            }
            catch (JsonException exception)
            {
                // The JsonException is wrapped with the operation name so the caller can tell
                // which request failed.
                throw new InvalidOperationException(
                    string.Format("Impossible de sérialiser les données de l'opération {0}.", nomOperation),
                    exception);
            }
        }

        private static T DeserialiserReponse<T>(string contenuReponse, string nomOperation)
        {
            // Empty or whitespace bodies are rejected before parsing, since Json.NET would return
            // null for them.
            if (string.IsNullOrWhiteSpace(contenuReponse))
            {
                throw new InvalidOperationException(
                    string.Format("Le service web de comptabilité a retourné une réponse vide pour l'opération {0}.", nomOperation));
            }

            try
            {
                T resultat = JsonConvert.DeserializeObject<T>(contenuReponse);
                // A body of the JSON literal null deserializes to null and is rejected here; this
                // exception is not a JsonException, so it passes the catch below unchanged.
                if (resultat == null)
                {
                    throw new InvalidOperationException(
                        string.Format("La réponse de l'opération {0} ne contient aucun résultat exploitable.", nomOperation));
                }

                return resultat;
            }
            catch (JsonException exception)
            {
                throw new InvalidOperationException(
                    string.Format("La réponse JSON de l'opération {0} est invalide.", nomOperation),
                    exception);
            }
        }

        private static object DeserialiserReponseDynamique(string contenuReponse, string nomOperation)
        {
            // For an object target Json.NET builds JToken instances, which support the dynamic
            // member access such as resultat.Resultat used by callers.
            return DeserialiserReponse<object>(contenuReponse, nomOperation);
        }

        private static HttpClient CreerHttpClient()
        {
            HttpClientHandler handler = null;
            HttpClient client = null;

            try
            {
                // GZip replies are decompressed transparently, and cookies are neither stored nor
                // sent between calls.
                handler = new HttpClientHandler
                {
                    AutomaticDecompression = System.Net.DecompressionMethods.GZip,
                    UseCookies = false,
                    MaxConnectionsPerServer = NOMBRE_MAX_CONNEXIONS_PAR_SERVEUR
                };

                // Passing true makes the client own the handler, so disposing the client also
                // disposes the handler.
                client = new HttpClient(handler, true)
                {
                    Timeout = System.Threading.Timeout.InfiniteTimeSpan
                };

                return client;
            }
            catch (InvalidOperationException exception)
            {
                throw CreerExceptionInitialisationClientHttp(client, handler, exception);
            }
            catch (NotSupportedException exception)
            {
                throw CreerExceptionInitialisationClientHttp(client, handler, exception);
            }
            catch (ArgumentException exception)
            {
                throw CreerExceptionInitialisationClientHttp(client, handler, exception);
            }
        }

        /// <summary>
        /// Disposes the client when it exists, which also releases the handler it owns, and
        /// otherwise only the handler, so nothing is disposed twice. The exception is returned for
        /// the caller to throw.
        /// </summary>
        private static InvalidOperationException CreerExceptionInitialisationClientHttp(
            HttpClient client,
            HttpClientHandler handler,
            Exception exceptionInterne)
        {
            if (client != null)
            {
                client.Dispose();
            }
            else
            {
                handler?.Dispose();
            }

            return new InvalidOperationException(
                "Impossible d'initialiser le client HTTP du service web de comptabilité.",
                exceptionInterne);
        }

        /// <summary>
        /// Sends one request synchronously and returns the body text. A non-success status or a
        /// timeout throws at once, and only HttpRequestException or IOException with a socket cause
        /// may be retried. For example, with retries enabled a first socket failure sleeps 1500 ms
        /// and tries once more.
        /// </summary>
        private string ExecuterRequeteHttp(
            HttpMethod methode,
            string url,
            string contenuJson,
            int delaiExpiration,
            bool autoriserNouvelleTentative,
            string prefixeErreurSocket)
        {
            if (methode == null)
            {
                throw new ArgumentNullException(nameof(methode));
            }

            // Only absolute URIs are accepted, so a relative or empty _url fails here before any
            // network use.
            if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url, UriKind.Absolute, out Uri uriServiceWeb))
            {
                throw new ArgumentException("L'URL du service web de comptabilité est invalide.", nameof(url));
            }

            if (delaiExpiration <= 0)
            {
                throw new ArgumentException("Le délai d'expiration doit être strictement supérieur à zéro.", nameof(delaiExpiration));
            }

            int numeroTentative = 0;
            // Two attempts when retries are allowed, otherwise exactly one.
            int nombreTentativesAutorisees = autoriserNouvelleTentative ? nombreMaxTentativeReconnexion : 1;

            while (numeroTentative < nombreTentativesAutorisees)
            {
                numeroTentative++;

                try
                {
                    // A new message is built on each attempt because HttpClient refuses to send
                    // the same HttpRequestMessage twice.
                    using (HttpRequestMessage requete = new HttpRequestMessage(methode, uriServiceWeb))
                    using (CancellationTokenSource tokenTimeout = new CancellationTokenSource(delaiExpiration))
                    {
                        // Disables the Expect: 100-continue handshake, so the body goes out with
                        // the headers instead of waiting for an interim reply.
                        requete.Headers.ExpectContinue = false;
                        // A content body is attached even to GET requests, as an empty string when
                        // no JSON is given.
                        requete.Content = new StringContent(contenuJson ?? string.Empty, Encoding.UTF8, "application/json");
                        // Clearing CharSet removes the charset suffix, so the header reads exactly
                        // application/json.
                        requete.Content.Headers.ContentType.CharSet = null;
                        // Blocks the calling thread on the async send; ResponseContentRead buffers
                        // the whole body before returning.
                        HttpResponseMessage reponse = clientHttp
                            .SendAsync(requete, HttpCompletionOption.ResponseContentRead, tokenTimeout.Token)
                            .GetAwaiter()
                            .GetResult();

                        using (reponse)
                        {
                            // The body is read before the status check so that the server's error
                            // text can go into the exception.
                            string contenuReponse = reponse.Content == null
                                ? string.Empty
                                : reponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                            if (!reponse.IsSuccessStatusCode)
                            {
                                string detailErreur = string.IsNullOrWhiteSpace(contenuReponse)
                                    ? string.Format("Erreur HTTP {0} ({1}).", (int)reponse.StatusCode, reponse.ReasonPhrase)
                                    : contenuReponse;

                                // InvalidOperationException is not caught by this loop, so HTTP
                                // error statuses are never retried.
                                throw new InvalidOperationException("Erreur WCF : " + detailErreur);
                            }

                            return contenuReponse;
                        }
                    }
                }
                catch (OperationCanceledException exception)
                {
                    throw new TimeoutException(
                        string.Format(
                            "Le délai d'attente du service web de comptabilité est dépassé après {0} ms (tentative {1}/{2}).",
                            delaiExpiration,
                            numeroTentative,
                            nombreTentativesAutorisees),
                        exception);
                }
                catch (HttpRequestException exception)
                {
                    // Either throws or sleeps; after a sleep the loop continues with the next
                    // attempt.
                    GererErreurTransportHttp(
                        exception,
                        delaiExpiration,
                        autoriserNouvelleTentative,
                        numeroTentative,
                        nombreTentativesAutorisees,
                        prefixeErreurSocket);
                }
                catch (IOException exception)
                {
                    GererErreurTransportHttp(
                        exception,
                        delaiExpiration,
                        autoriserNouvelleTentative,
                        numeroTentative,
                        nombreTentativesAutorisees,
                        prefixeErreurSocket);
                }
                catch (ObjectDisposedException exception)
                {
                    // Raised if the shared static client has been disposed, which no retry could
                    // recover from.
                    throw new InvalidOperationException(
                        "Le client HTTP du service web de comptabilité n'est plus disponible.",
                        exception);
                }
            }

            // Reached only if the loop ends without returning or throwing.
            throw new InvalidOperationException("Le service web de comptabilité n'a retourné aucune réponse.");
        }

        /// <summary>
        /// Decides among three outcomes: a timeout anywhere in the inner-exception chain throws
        /// TimeoutException; a non-retryable error, or any error when retries are off, throws
        /// InvalidOperationException; a retryable error on the last attempt throws with the
        /// caller's prefix, and otherwise the thread sleeps before the next try.
        /// </summary>
        private void GererErreurTransportHttp(
            Exception exception,
            int delaiExpiration,
            bool autoriserNouvelleTentative,
            int tentative,
            int nombreTentativesAutorisees,
            string prefixeErreurSocket)
        {
            if (EstDepassementDelai(exception))
            {
                throw new TimeoutException(
                    string.Format(
                        "Le délai d'attente du service web de comptabilité est dépassé après {0} ms (tentative {1}/{2}).",
                        delaiExpiration,
                        tentative,
                        nombreTentativesAutorisees),
                    exception);
            }

            bool erreurReseauReessayable = autoriserNouvelleTentative
                && EstErreurReseauReessayable(exception);

            if (!erreurReseauReessayable)
            {
                throw new InvalidOperationException(
                    string.Format("Erreur lors de l'appel au service web de comptabilité (tentative {0}/{1}) : {2}",
                    tentative,
                    nombreTentativesAutorisees,
                    exception.Message),
                    exception);
            }

            // With 2 allowed attempts, the second socket failure ends here with a message that
            // ends in (tentative 2/2).
            if (tentative >= nombreTentativesAutorisees)
            {
                throw new InvalidOperationException(
                    string.Format("{0}{1} (tentative {2}/{3}).",
                    prefixeErreurSocket ?? string.Empty,
                    exception.Message,
                    tentative,
                    nombreTentativesAutorisees),
                    exception);
            }

            Thread.Sleep(tempsAvantTentativeReconnexion);
        }

        private static bool EstDepassementDelai(Exception exception)
        {
            // Walks the whole InnerException chain, because the timeout cause is often wrapped
            // inside an HttpRequestException.
            for (Exception exceptionCourante = exception; exceptionCourante != null; exceptionCourante = exceptionCourante.InnerException)
            {
                if (exceptionCourante is WebException webException
                    && webException.Status == WebExceptionStatus.Timeout)
                {
                    return true;
                }

                if (exceptionCourante is TimeoutException)
                {
                    return true;
                }
            }

            return false;
        }

        private static bool EstErreurReseauReessayable(Exception exception)
        {
            // A SocketException anywhere in the chain, or a message containing the socket-address
            // text, counts as retryable.
            for (Exception exceptionCourante = exception; exceptionCourante != null; exceptionCourante = exceptionCourante.InnerException)
            {
                if (exceptionCourante is SocketException)
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(exceptionCourante.Message)
                    && exceptionCourante.Message.IndexOf(MESSAGE_ERREUR_SOCKET, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rewrites only when the cached engine for nomBase is MySQL; other engines get the query
        /// back unchanged. DATESERIAL(a,b,c) becomes DATE(CONCAT(a, '-', b, '-', c)), taking the
        /// arguments up to the first closing parenthesis and splitting them on commas.
        /// </summary>
        private string AdapterRequete(string requete, string nomBase)
        {
            if (_basesOuvertes.FirstOrDefault(T => T.Key == nomBase).Value == TypeMoteur.MySQL)
            {
                const string DATESERIAL = "DATESERIAL(";
                while (true)
                {
                    // The search is case-sensitive, so only the upper-case DATESERIAL( form is
                    // rewritten; each pass replaces the first occurrence until none is left.
                    int Index = requete.IndexOf(DATESERIAL);
                    if (Index == -1)
                    {
                        break;
                    }

                    int startIndex = Index + DATESERIAL.Length;
                    int endIndex = requete.IndexOf(")", startIndex);
                    string[] data = requete.Substring(startIndex, endIndex - startIndex).Split(',');
                    string dataremplace = "DATE(CONCAT(" + data[0] + ", '-', " + data[1] + ", '-', " + data[2] + "))";
                    requete = requete.Substring(0, Index) + dataremplace + requete.Substring(endIndex + 1);
                }
                // Case-sensitive as well: every TOP 1 is removed and a single LIMIT 1 is appended,
                // so SELECT TOP 1 x FROM t ORDER BY d becomes SELECT  x FROM t ORDER BY d LIMIT 1.
                if (requete.Contains("TOP 1"))
                {
                    requete = requete.Replace("TOP 1", "");
                    requete += " LIMIT 1";
                }

                //On remplace les occurrences de NZ() par IFNULL()
                requete = Regex.Replace(requete, @"\bNz\s*\(", "IFNULL(", RegexOptions.IgnoreCase);

                //On remplace les occurrences de IIF() par IF()
                requete = Regex.Replace(requete, @"\bIIf\s*\(", "IF(", RegexOptions.IgnoreCase);
            }
            return requete;
        }

        // Fonction pour obtenir le type de la liste
        public static Type GetListType<T>(List<T> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            return typeof(T);
        }
        #endregion routines privées
    }
}
