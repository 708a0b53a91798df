using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.TalvoDor;
using BRIDATO.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Signature et scellement en ligne (API JSE, paramètre JSE/URL_API). Le collaborateur s'authentifie
    /// auprès d'un cabinet JSE (office) par la page de AuthApiJse ; son jeton de renouvellement est
    /// gardé en liaison externe JSE du collaborateur (rubrique = office), les jetons d'accès restent
    /// en mémoire. Les documents de la GED envoyés gardent leur transaction en liaison externe JSE
    /// du document, jusqu'à ce que MiseAJourTransactionAttente y range le document signé.
    /// </summary>
    public class BRIDATOMetierJSE : BRIDATOMetierDia
    {
        public const string PARAMETRE_JSE = "JSE";
        public const string PARAMETRE_URL_API = "URL_API";
        /// <summary>
        /// Taille maximale de l'ensemble des documents d'une transaction : 10 Mo, comme un document seul.
        /// </summary>
        public const long TAILLE_TOTALE_MAX = 10485760;
        private const string TYPE_SIGNATURE = "signature";
        private const string TYPE_CACHET = "cachet";
        private const string STATUT_SIGNEE = "signee";

        private static readonly HttpClient http = new HttpClient();
        private readonly Dictionary<string, KeyValuePair<string, DateTime>> _jetonsAcces = new Dictionary<string, KeyValuePair<string, DateTime>>();

        public BRIDATOMetierJSE(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
        }

        private string UrlApi
        {
            get
            {
                string url = cnxDia.parametres.getParam(PARAMETRE_JSE, PARAMETRE_URL_API, false);
                if (string.IsNullOrEmpty(url))
                    throw new BRIDATOException("L'adresse de l'API de signature n'est pas paramétrée (paramètre " + PARAMETRE_JSE + "/" + PARAMETRE_URL_API + ").");
                return url.TrimEnd('/');
            }
        }

        /// <summary>
        /// Lève une exception si les documents ensemble dépassent la taille d'une transaction.
        /// </summary>
        public static bool IsDocumentsTailleTotaleConformes(FileInfo[] fichiers)
        {
            long taille = fichiers.Sum(T => T.Length);
            if (taille >= TAILLE_TOTALE_MAX)
                throw new BRIDATOException("La taille totale des documents (" + taille + " octets) dépasse la taille autorisée de 10Mo.");
            return true;
        }

        /// <summary>
        /// Vérifie le PDF (ni signé ni protégé) et le répare s'il le faut : rend le fichier réparé,
        /// ou le fichier donné s'il est sain.
        /// </summary>
        public static FileInfo VerifieReparePDF(FileInfo fichier)
        {
            FileInfo repare = BRIDATOFile.getFichierTemporaire(".pdf");
            if (new PribeVia().AnalyseRepareDocument(fichier, repare))
                return repare;
            repare.Delete();
            return fichier;
        }

        /// <summary>
        /// Page d'authentification du collaborateur connecté auprès du service.
        /// </summary>
        public Uri AuthApiJse()
        {
            return new Uri(UrlApi + "/oauth/authorize?response_type=code&state=" + Uri.EscapeDataString(cnxDia.collabEnCours.sCode));
        }

        /// <summary>
        /// Le collaborateur connecté a un jeton valable pour ce cabinet JSE. Sans jeton, lève une
        /// exception avec bLeveException, sinon le journalise et rend false.
        /// </summary>
        public bool IsAuthApi(string officeId, bool bLeveException)
        {
            if (JetonAcces(cnxDia.collabEnCours.sCode, officeId) != null)
                return true;
            string message = "Aucune authentification valable au service de signature pour le cabinet " + officeId + ".";
            if (bLeveException)
                throw new BRIDATOException(message);
            BRIDATOLog.Log(BRIDATOEnumLogMetier.DIACLIENT, BRIDATOEnumLogClasse.API, message);
            return false;
        }

        /// <summary>
        /// Cabinets JSE auxquels le collaborateur a accès par ses jetons.
        /// </summary>
        public BRIDATOCabinetJSE[] GetListeCabinet(BRIDATOEnrCollab collab)
        {
            List<BRIDATOCabinetJSE> cabinets = new List<BRIDATOCabinetJSE>();
            foreach (BRIDATOEnrLiaison_externe lien in LiensJetons(collab.sCode, null))
            {
                string jeton = JetonAcces(collab.sCode, lien.sRubriqueExt);
                if (jeton == null)
                    continue;
                foreach (JToken office in Requete(HttpMethod.Get, "/extranet/offices", jeton))
                    if (!cabinets.Any(T => T.id == (string)office["id"]))
                        cabinets.Add(new BRIDATOCabinetJSE((string)office["nom"], (string)office["id"]));
            }
            return cabinets.ToArray();
        }

        /// <summary>
        /// Retire les jetons du collaborateur connecté pour ce cabinet JSE.
        /// </summary>
        public bool SupprimeTokens(string officeId)
        {
            _jetonsAcces.Remove(cnxDia.collabEnCours.sCode + "|" + officeId);
            BRIDATOEnrLiaison_externe[] liens = LiensJetons(cnxDia.collabEnCours.sCode, officeId);
            return liens.Length == 0 || new BRIDATOTableLiaison_externe(cnxDia).DeleteEnregistrements(liens);
        }

        /// <summary>
        /// Oublie les jetons d'accès : ils sont redemandés par les jetons de renouvellement.
        /// </summary>
        public void ReinitialiseTokens()
        {
            _jetonsAcces.Clear();
        }

        /// <summary>
        /// Envoie les documents à signer par les signataires, au nom du cabinet JSE du collaborateur
        /// connecté.
        /// </summary>
        public BRIDATORetourSignature[] SigneDocuments(BRIDATOFileJSE[] fichiers, ZalraLinataireJSE[] signataires, BRIDATOPositionTamponJSE position, bool brouillon, string reference)
        {
            return EnvoieTransaction(TYPE_SIGNATURE, fichiers, signataires, position, brouillon, reference);
        }

        /// <summary>
        /// Scelle les documents au nom du cabinet JSE du collaborateur connecté : le cachet est posé
        /// à l'envoi, les fichiers sont écrits dans leur fichier de sortie ou rangés dans la GED.
        /// </summary>
        public BRIDATORetourSignature[] ScelleDocuments(BRIDATOFileJSE[] fichiers, BRIDATOPositionTamponJSE position, bool brouillon, string reference)
        {
            return EnvoieTransaction(TYPE_CACHET, fichiers, new ZalraLinataireJSE[0], position, brouillon, reference);
        }

        /// <summary>
        /// Range dans la GED les documents signés des transactions en attente (de ce document, ou
        /// de tous avec un daaId négatif) ; rend le nombre de documents mis à jour.
        /// </summary>
        public int MiseAJourTransactionAttente(long daaId)
        {
            BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnxDia);
            BRIDATOEnrLiaison_externe[] liens = table.recupLiaisons(new BRIDATOLiaisonExterneFiltre
            {
                typeLiaison = BRIDATOEnumLiaisonExtType.JSE,
                typeTable = BRIDATOEnumLiaisonExtTable.DOC_ARBO_ADR,
                valeur = daaId > 0 ? daaId.ToString() : null
            });

            int nombre = 0;
            foreach (BRIDATOEnrLiaison_externe lien in liens)
            {
                try
                {
                    string jeton = JetonAcces(cnxDia.collabEnCours.sCode, lien.sRubriqueExt);
                    if (jeton == null)
                        throw new BRIDATOException("Aucune authentification valable au service de signature pour le cabinet " + lien.sRubriqueExt + ".");
                    string chemin = "/extranet/transactions/" + lien.sValeurExt;
                    JToken transaction = Requete(HttpMethod.Get, chemin, jeton);
                    if ((string)transaction["statut"] != STATUT_SIGNEE)
                        continue;

                    int index = transaction["documents"].Select(T => (string)T["id"]).ToList().IndexOf(lien.sValeur);
                    FileInfo signe = BRIDATOFile.getFichierTemporaire(".pdf");
                    File.WriteAllBytes(signe.FullName, Telecharge(chemin + "/documents/" + index, jeton));
                    new BRIDATOMetierGed(cnxDia).SauvegarderDocument(long.Parse(lien.sValeur), signe, false);
                    signe.Delete();
                    table.DeleteEnregistrement(lien);
                    nombre++;
                }
                catch (Exception ex)
                {
                    BRIDATOLog.Log(BRIDATOEnumLogMetier.DIACLIENT, BRIDATOEnumLogClasse.API, "Document " + lien.sValeur + " : " + ex.Message);
                }
            }
            return nombre;
        }

        private BRIDATORetourSignature[] EnvoieTransaction(string type, BRIDATOFileJSE[] fichiers, ZalraLinataireJSE[] signataires, BRIDATOPositionTamponJSE position, bool brouillon, string reference)
        {
            IsDocumentsTailleTotaleConformes(fichiers.Select(T => T.Fichier).ToArray());
            string sCodeCollab = cnxDia.collabEnCours.sCode;
            // Le cabinet JSE est celui du dernier jeton du collaborateur.
            BRIDATOEnrLiaison_externe lienJeton = LiensJetons(sCodeCollab, null).OrderByDescending(T => T.timestpModif).FirstOrDefault();
            if (lienJeton == null)
                throw new BRIDATOException("Le collaborateur " + sCodeCollab + " n'est authentifié auprès d'aucun cabinet du service de signature.");
            string officeId = lienJeton.sRubriqueExt;
            IsAuthApi(officeId, true);
            string jeton = JetonAcces(sCodeCollab, officeId);

            JToken reponse = Requete(HttpMethod.Post, "/extranet/transactions", jeton, new
            {
                type = type,
                brouillon = brouillon,
                reference = reference,
                position = position,
                signataires = signataires,
                documents = fichiers.Select(T => new
                {
                    nom = T.NomCompletDuFichierRequete,
                    id = T.Type == BRIDATOFileJSE.TypeFile.DAAID ? T.Id.ToString() : null,
                    contenu = Convert.ToBase64String(File.ReadAllBytes(T.Fichier.FullName))
                })
            });
            string transactionId = (string)reponse["transactionId"];
            bool signee = (string)reponse["statut"] == STATUT_SIGNEE;

            BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnxDia);
            List<BRIDATORetourSignature> retours = new List<BRIDATORetourSignature>();
            int index = 0;
            for (int i = 0; i < fichiers.Length; i++)
            {
                BRIDATOFileJSE fichier = fichiers[i];
                BRIDATORetourSignature retour = new BRIDATORetourSignature(fichier.NomCompletDuFichier, UrlApi, transactionId);
                retour.erreur = (string)reponse["documents"][i]["erreur"] ?? string.Empty;
                retours.Add(retour);
                if (!string.IsNullOrEmpty(retour.erreur))
                {
                    BRIDATOLog.Log(BRIDATOEnumLogMetier.DIACLIENT, BRIDATOEnumLogClasse.API, fichier.NomCompletDuFichier + " : " + retour.erreur);
                    continue;
                }
                // Les documents acceptés sont numérotés dans leur ordre d'envoi.
                if (fichier.Type == BRIDATOFileJSE.TypeFile.DAAID)
                    table.ajouteLiaison(new BRIDATOLiaisonExterneFiltre
                    {
                        typeLiaison = BRIDATOEnumLiaisonExtType.JSE,
                        typeTable = BRIDATOEnumLiaisonExtTable.DOC_ARBO_ADR,
                        valeur = fichier.Id.ToString(),
                        rubriqueExterne = officeId,
                        valeurExterne = transactionId
                    });
                else if (signee && fichier.FichierSortie != null)
                    File.WriteAllBytes(fichier.FichierSortie.FullName, Telecharge("/extranet/transactions/" + transactionId + "/documents/" + index, jeton));
                index++;
            }
            if (signee)
                foreach (BRIDATOFileJSE fichier in fichiers.Where(T => T.Type == BRIDATOFileJSE.TypeFile.DAAID))
                    MiseAJourTransactionAttente(fichier.Id);
            return retours.ToArray();
        }

        private BRIDATOEnrLiaison_externe[] LiensJetons(string sCodeCollab, string officeId)
        {
            return new BRIDATOTableLiaison_externe(cnxDia).recupLiaisons(new BRIDATOLiaisonExterneFiltre
            {
                typeLiaison = BRIDATOEnumLiaisonExtType.JSE,
                typeTable = BRIDATOEnumLiaisonExtTable.COLLAB,
                valeur = sCodeCollab,
                rubriqueExterne = officeId
            });
        }

        /// <summary>
        /// Jeton d'accès du collaborateur pour le cabinet JSE : celui en mémoire s'il est encore
        /// valable, sinon un nouveau par le jeton de renouvellement gardé (remplacé par celui que
        /// le service rend) ; null sans jeton ou si le service le refuse.
        /// </summary>
        private string JetonAcces(string sCodeCollab, string officeId)
        {
            string cle = sCodeCollab + "|" + officeId;
            if (_jetonsAcces.TryGetValue(cle, out KeyValuePair<string, DateTime> jeton) && jeton.Value > DateTime.Now)
                return jeton.Key;

            BRIDATOEnrLiaison_externe lien = LiensJetons(sCodeCollab, officeId).FirstOrDefault();
            if (lien == null)
                return null;
            using (HttpResponseMessage reponse = http.PostAsync(UrlApi + "/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "refresh_token",
                ["refresh_token"] = lien.sValeurExt
            })).Result)
            {
                string texte = reponse.Content.ReadAsStringAsync().Result;
                if (!reponse.IsSuccessStatusCode)
                {
                    BRIDATOLog.Log(BRIDATOEnumLogMetier.DIACLIENT, BRIDATOEnumLogClasse.API, "Renouvellement du jeton du cabinet " + officeId + " refusé : " + texte);
                    return null;
                }
                JToken jetons = JToken.Parse(texte);
                new BRIDATOTableLiaison_externe(cnxDia).ajouteLiaison(new BRIDATOLiaisonExterneFiltre
                {
                    typeLiaison = BRIDATOEnumLiaisonExtType.JSE,
                    typeTable = BRIDATOEnumLiaisonExtTable.COLLAB,
                    valeur = sCodeCollab,
                    rubriqueExterne = officeId,
                    valeurExterne = (string)jetons["refresh_token"]
                });
                // Le jeton est tenu pour expiré une minute avant sa fin.
                _jetonsAcces[cle] = new KeyValuePair<string, DateTime>((string)jetons["access_token"], DateTime.Now.AddSeconds((int)jetons["expires_in"] - 60));
                return (string)jetons["access_token"];
            }
        }

        private JToken Requete(HttpMethod methode, string chemin, string jeton, object corps = null)
        {
            return JToken.Parse(Encoding.UTF8.GetString(Envoie(methode, chemin, jeton, corps)));
        }

        private byte[] Telecharge(string chemin, string jeton)
        {
            return Envoie(HttpMethod.Get, chemin, jeton, null);
        }

        private byte[] Envoie(HttpMethod methode, string chemin, string jeton, object corps)
        {
            using (HttpRequestMessage requete = new HttpRequestMessage(methode, UrlApi + chemin))
            {
                requete.Headers.Authorization = new AuthenticationHeaderValue("Bearer", jeton);
                if (corps != null)
                    requete.Content = new StringContent(JsonConvert.SerializeObject(corps, new StringEnumConverter()), Encoding.UTF8, "application/json");
                using (HttpResponseMessage reponse = http.SendAsync(requete).Result)
                {
                    byte[] contenu = reponse.Content.ReadAsByteArrayAsync().Result;
                    if (!reponse.IsSuccessStatusCode)
                        throw new BRIDATOException("Service de signature (" + (int)reponse.StatusCode + ") : " + Encoding.UTF8.GetString(contenu));
                    return contenu;
                }
            }
        }
    }
}
