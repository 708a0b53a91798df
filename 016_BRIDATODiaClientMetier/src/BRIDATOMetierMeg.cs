using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Service RH MEG : l'entreprise du dossier en cours (créée, mise à jour, ses sites) et la
    /// connexion SSO. Le service et son compte de site sont ceux du cabinet d'appartenance du
    /// collaborateur connecté (SOC_MEG_URLSERVICE, SOC_MEG_IDENTIFIANTSITE, SOC_MEG_PASSWORD) ;
    /// l'identifiant MEG de l'entreprise est gardé en liaison externe MEG du dossier.
    /// </summary>
    public class BRIDATOMetierMeg : BRIDATOMetierDia
    {
        public const string RUBRIQUE_EXTERNE_ENTREPRISE = "idEntreprise";
        private const string ERREUR_404 = "MEG (404)";

        private static readonly HttpClient http = new HttpClient();
        private string _jeton;

        /// <summary>
        /// Site (établissement) d'une entreprise MEG.
        /// </summary>
        public class WSSite
        {
            public int id { get; set; }
            public string nom { get; set; }
            public string siret { get; set; }
        }

        public BRIDATOMetierMeg(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
        }

        /// <summary>
        /// Le cabinet du collaborateur connecté a une adresse de service et un compte de site MEG.
        /// </summary>
        public static bool isMegConfigure(BRIDATOBddDiaClientCnx cnx)
        {
            BRIDATOEnrSociete cabinet = RecupererCabinet(cnx);
            return cabinet != null && !string.IsNullOrEmpty(cabinet.sMegUrlservice)
                && !string.IsNullOrEmpty(cabinet.sMegIdentifiantsite) && !string.IsNullOrEmpty(cabinet.sMegPassword);
        }

        private static BRIDATOEnrSociete RecupererCabinet(BRIDATOBddDiaClientCnx cnx)
        {
            if (cnx.collabEnCours == null || cnx.collabEnCours.oSociete == null)
                return null;
            return new BRIDATOMetierCabinet(cnx).getCabinet(cnx.collabEnCours.oSociete.sCode);
        }

        /// <summary>
        /// Authentifie le compte de site du cabinet et garde le jeton pour les appels suivants.
        /// Un refus lève une exception avec bLeveException, sinon il est journalisé et rend false.
        /// </summary>
        public bool authentificationApi(bool bLeveException)
        {
            _jeton = null;
            string message;
            BRIDATOEnrSociete cabinet = RecupererCabinet(cnxDia);
            if (!isMegConfigure(cnxDia))
                message = "MEG n'est pas paramétré pour le cabinet du collaborateur connecté.";
            else
            {
                JToken reponse = Appel(cabinet.sMegUrlservice, HttpMethod.Post, "/api/authentification",
                    new { identifiantSite = cabinet.sMegIdentifiantsite, motDePasse = cabinet.sMegPassword }, out message);
                _jeton = reponse == null ? null : (string)reponse["jeton"];
            }
            if (_jeton != null)
                return true;
            if (bLeveException)
                throw new BRIDATOException(message);
            BRIDATOLog.Log(BRIDATOEnumLogMetier.Meg, BRIDATOEnumLogClasse.VERDICT, message);
            return false;
        }

        /// <summary>
        /// L'entreprise du dossier en cours existe dans MEG (par sa liaison ou par son SIRET).
        /// </summary>
        public bool isEntrepriseExiste()
        {
            return RecupererIdEntreprise(cnxDia.adresseEnCours) > 0;
        }

        /// <summary>
        /// Crée l'entreprise du dossier en cours dans MEG, ou la met à jour si elle existe et que
        /// bModification le permet ; rend son identifiant MEG et date la synchronisation du dossier.
        /// </summary>
        public int creeModifEntreprise(bool bModification)
        {
            BRIDATOEnrAdresse dossier = cnxDia.adresseEnCours;
            int id = RecupererIdEntreprise(dossier);
            if (id > 0 && !bModification)
                return id;

            var entreprise = new { raisonSociale = dossier.sNom, siret = dossier.sSiret, adresse = dossier.sAdr1, codePostal = dossier.sPostalCode, ville = dossier.sVille };
            if (id > 0)
                Requete(HttpMethod.Put, "/api/entreprises/" + id, entreprise);
            else
            {
                id = (int)Requete(HttpMethod.Post, "/api/entreprises", entreprise)["id"];
                LieEntreprise(dossier, id);
            }
            dossier.timestpMegSync = DateTime.Now;
            new BRIDATOMetierDossier(cnxDia).sauvegardeDossier(dossier);
            return id;
        }

        /// <summary>
        /// Retire du dossier ce qui le lie à MEG : la liaison de l'entreprise et la date de
        /// synchronisation.
        /// </summary>
        public bool supprimeLienMeg(long idAdr)
        {
            BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnxDia);
            BRIDATOEnrLiaison_externe[] liens = table.recupLiaisons(FiltreEntreprise(idAdr));
            if (liens.Length > 0 && !table.DeleteEnregistrements(liens))
                return false;
            BRIDATOEnrAdresse dossier = new BRIDATOMetierDossier(cnxDia).getDossier(idAdr, false);
            if (dossier != null && dossier.timestpMegSync != DateTime.MinValue)
            {
                dossier.timestpMegSync = DateTime.MinValue;
                new BRIDATOMetierDossier(cnxDia).sauvegardeDossier(dossier);
            }
            return true;
        }

        /// <summary>
        /// Adresse de connexion SSO à MEG de l'utilisateur de cet email.
        /// </summary>
        public string getUrlSso(string email)
        {
            return (string)Requete(HttpMethod.Post, "/api/sso", new { email = email })["url"];
        }

        /// <summary>
        /// Sites de l'entreprise du dossier en cours.
        /// </summary>
        public IEnumerable<WSSite> getSites()
        {
            int id = RecupererIdEntreprise(cnxDia.adresseEnCours);
            if (id <= 0)
                throw new BRIDATOException("L'entreprise du dossier n'existe pas dans MEG.");
            return Requete(HttpMethod.Get, "/api/entreprises/" + id + "/sites", null).ToObject<WSSite[]>();
        }

        private static BRIDATOLiaisonExterneFiltre FiltreEntreprise(long idAdr)
        {
            return new BRIDATOLiaisonExterneFiltre
            {
                typeLiaison = BRIDATOEnumLiaisonExtType.MEG,
                typeTable = BRIDATOEnumLiaisonExtTable.ADRESSE,
                valeur = idAdr.ToString(),
                rubriqueExterne = RUBRIQUE_EXTERNE_ENTREPRISE
            };
        }

        private void LieEntreprise(BRIDATOEnrAdresse dossier, int id)
        {
            BRIDATOLiaisonExterneFiltre filtre = FiltreEntreprise(dossier.idId);
            filtre.valeurExterne = id.ToString();
            new BRIDATOTableLiaison_externe(cnxDia).ajouteLiaison(filtre);
        }

        /// <summary>
        /// Identifiant MEG de l'entreprise du dossier : celui de sa liaison s'il existe encore dans
        /// MEG, sinon celui de l'entreprise de même SIRET (la liaison est alors posée) ; 0 sinon.
        /// </summary>
        private int RecupererIdEntreprise(BRIDATOEnrAdresse dossier)
        {
            BRIDATOEnrLiaison_externe lien = new BRIDATOTableLiaison_externe(cnxDia).recupLiaisons(FiltreEntreprise(dossier.idId)).FirstOrDefault();
            if (lien != null && Requete(HttpMethod.Get, "/api/entreprises/" + lien.sValeurExt, null) != null)
                return int.Parse(lien.sValeurExt);
            if (string.IsNullOrEmpty(dossier.sSiret))
                return 0;

            JToken entreprise = Requete(HttpMethod.Get, "/api/entreprises?siret=" + Uri.EscapeDataString(dossier.sSiret), null).FirstOrDefault();
            if (entreprise == null)
                return 0;
            int id = (int)entreprise["id"];
            LieEntreprise(dossier, id);
            return id;
        }

        /// <summary>
        /// Appel authentifié du service du cabinet (authentification au premier appel) ; rend null
        /// pour une ressource absente (404), lève une exception pour les autres erreurs.
        /// Appel rend null en erreur, avec le message du service dans erreur.
        /// </summary>
        private JToken Requete(HttpMethod methode, string chemin, object corps)
        {
            if (_jeton == null)
                authentificationApi(true);
            JToken reponse = Appel(RecupererCabinet(cnxDia).sMegUrlservice, methode, chemin, corps, out string erreur, _jeton);
            if (reponse == null && !erreur.StartsWith(ERREUR_404))
                throw new BRIDATOException(erreur);
            return reponse;
        }

        private static JToken Appel(string url, HttpMethod methode, string chemin, object corps, out string erreur, string jeton = null)
        {
            using (HttpRequestMessage requete = new HttpRequestMessage(methode, url.TrimEnd('/') + chemin))
            {
                if (jeton != null)
                    requete.Headers.Authorization = new AuthenticationHeaderValue("Bearer", jeton);
                if (corps != null)
                    requete.Content = new StringContent(JsonConvert.SerializeObject(corps), Encoding.UTF8, "application/json");
                using (HttpResponseMessage reponse = http.SendAsync(requete).Result)
                {
                    string texte = reponse.Content.ReadAsStringAsync().Result;
                    erreur = null;
                    if (reponse.IsSuccessStatusCode)
                        return JToken.Parse(texte);
                    try { erreur = (string)JToken.Parse(texte)["erreur"]; } catch (JsonException) { }
                    erreur = (reponse.StatusCode == HttpStatusCode.NotFound ? ERREUR_404 : "MEG (" + (int)reponse.StatusCode + ")") + " : " + (erreur ?? texte);
                    return null;
                }
            }
        }
    }
}
