using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.Util;
using Newtonsoft.Json;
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
    /// Archivage à valeur probante Cecurity : compte d'archivage du cabinet (liaisons externes
    /// CECURITY de la société), dépôt des documents de la GED et récupération d'une archive ou de
    /// son attestation de dépôt. L'adresse du service est le paramètre CECURITY/URL ; l'identifiant
    /// de l'archive d'un document est gardé en liaison externe CECURITY du document.
    /// </summary>
    public class BRIDATOMetierCecurity : BRIDATOMetierDia
    {
        public const string PARAMETRE_CECURITY = "CECURITY";
        public const string PARAMETRE_URL = "URL";
        public const string RUBRIQUE_EXTERNE_COMPTE = "compte";
        public const string RUBRIQUE_EXTERNE_MOTDEPASSE = "motDePasse";
        public const string RUBRIQUE_EXTERNE_ARCHIVE = "cecurityId";

        private static readonly HttpClient http = new HttpClient();
        private string _derniereErreur = string.Empty;

        /// <summary>
        /// Fichier à télécharger d'une archive : le document archivé ou l'attestation de dépôt.
        /// </summary>
        public enum TypeTelechargeDocument
        {
            DOCUMENT = 0,
            ATTESTATION = 1
        }

        /// <summary>
        /// Document de la GED à archiver : libellé (nom et extension), fichier extrait de la GED,
        /// document (daa) et plan de classement.
        /// </summary>
        public class BRIDATODocCecurity
        {
            public string label { get; }
            public FileInfo fichier { get; }
            public long daaId { get; }
            public long arbogedId { get; }

            public BRIDATODocCecurity(string label, FileInfo fichier, long daaId, long arbogedId)
            {
                this.label = label;
                this.fichier = fichier;
                this.daaId = daaId;
                this.arbogedId = arbogedId;
            }
        }

        /// <summary>
        /// Retour de l'archivage d'un document : identifiant et empreinte de l'archive, ou erreur.
        /// </summary>
        public class BRIDATORetourArchiveDoc
        {
            public long daaId { get; set; }
            public string label { get; set; }
            public string cecurityId { get; set; }
            public string empreinte { get; set; }
            public string erreur { get; set; }
        }

        public BRIDATOMetierCecurity(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
        }

        public string GetDerniereErreur()
        {
            return _derniereErreur;
        }

        /// <summary>
        /// Enregistre le compte d'archivage du cabinet (mot de passe crypté).
        /// </summary>
        public void EnregistreLienCecurity(string compte, string pass, BRIDATOEnrSociete cab)
        {
            BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnxDia);
            table.ajouteLiaison(FiltreCompte(cab.sCode, RUBRIQUE_EXTERNE_COMPTE, compte));
            table.ajouteLiaison(FiltreCompte(cab.sCode, RUBRIQUE_EXTERNE_MOTDEPASSE, BRIDATOCryptographie.BRIDATOCrypte(pass, false)));
        }

        /// <summary>
        /// Retire le compte d'archivage du cabinet ; les archives des documents restent liées.
        /// </summary>
        public void SupprimeLienCecurity(BRIDATOEnrSociete cab)
        {
            BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnxDia);
            table.DeleteEnregistrements(table.recupLiaisons(FiltreCompte(cab.sCode, null, null)));
        }

        /// <summary>
        /// Ouvre une session avec le compte du cabinet : lève une exception si le compte manque ou
        /// est refusé par le service.
        /// </summary>
        public void VerifieCompte(BRIDATOEnrSociete cab)
        {
            OuvreSession(cab.sCode);
        }

        /// <summary>
        /// Archive les documents avec le compte du cabinet du dossier en cours. Un document refusé
        /// a son erreur dans son retour ; les autres gardent l'identifiant de leur archive.
        /// </summary>
        public BRIDATORetourArchiveDoc[] ArchiveDocuments(List<BRIDATODocCecurity> documents)
        {
            if (documents == null || documents.Count == 0)
                throw Erreur("Aucun document à archiver.");

            string jeton = OuvreSession(CodeCabinetDossier());
            BRIDATOTableLiaison_externe table = new BRIDATOTableLiaison_externe(cnxDia);
            List<BRIDATORetourArchiveDoc> retours = new List<BRIDATORetourArchiveDoc>();
            foreach (BRIDATODocCecurity doc in documents)
            {
                BRIDATORetourArchiveDoc retour = new BRIDATORetourArchiveDoc { daaId = doc.daaId, label = doc.label };
                try
                {
                    JObject archive = (JObject)JToken.Parse(Encoding.UTF8.GetString(Requete(HttpMethod.Post, "/api/v1/archives", jeton,
                        new { nom = doc.label, reference = doc.daaId.ToString(), contenu = Convert.ToBase64String(File.ReadAllBytes(doc.fichier.FullName)) }, out _)));
                    retour.cecurityId = (string)archive["cecurityId"];
                    retour.empreinte = (string)archive["empreinte"];
                    table.ajouteLiaison(new BRIDATOLiaisonExterneFiltre
                    {
                        typeLiaison = BRIDATOEnumLiaisonExtType.CECURITY,
                        typeTable = BRIDATOEnumLiaisonExtTable.DOC_ARBO_ADR,
                        valeur = doc.daaId.ToString(),
                        rubriqueExterne = RUBRIQUE_EXTERNE_ARCHIVE,
                        valeurExterne = retour.cecurityId
                    });
                }
                catch (Exception ex)
                {
                    retour.erreur = ex.Message;
                    _derniereErreur = doc.label + " : " + ex.Message;
                    BRIDATOLog.Log(BRIDATOEnumLogMetier.Cecurity, BRIDATOEnumLogClasse.Erreur, _derniereErreur);
                }
                retours.Add(retour);
            }
            return retours.ToArray();
        }

        /// <summary>
        /// Télécharge l'archive du document (dernière archive faite par ArchiveDocuments).
        /// </summary>
        public FileInfo RecupereUneArchive(BRIDATOEnrDoc_arbo_adr daa, TypeTelechargeDocument type)
        {
            BRIDATOEnrLiaison_externe lien = new BRIDATOTableLiaison_externe(cnxDia).recupLiaisons(new BRIDATOLiaisonExterneFiltre
            {
                typeLiaison = BRIDATOEnumLiaisonExtType.CECURITY,
                typeTable = BRIDATOEnumLiaisonExtTable.DOC_ARBO_ADR,
                valeur = daa.idId.ToString(),
                rubriqueExterne = RUBRIQUE_EXTERNE_ARCHIVE
            }).FirstOrDefault();
            if (lien == null)
                throw Erreur("Le document " + daa.idId + " n'a pas été archivé.");
            return RecupereUneArchive(lien.sValeurExt, type);
        }

        /// <summary>
        /// Télécharge l'archive (ou son attestation) avec le compte du cabinet du dossier en cours,
        /// dans un répertoire temporaire, sous le nom donné par le service.
        /// </summary>
        public FileInfo RecupereUneArchive(string cecurityID, TypeTelechargeDocument type)
        {
            string jeton = OuvreSession(CodeCabinetDossier());
            byte[] contenu = Requete(HttpMethod.Get, "/api/v1/archives/" + Uri.EscapeDataString(cecurityID) + "?type=" + type.ToString().ToLower(), jeton, null, out string nom);
            DirectoryInfo repertoire = BRIDATOFile.getRepertoireTemporaire().CreateSubdirectory(Guid.NewGuid().ToString("N"));
            FileInfo fichier = new FileInfo(Path.Combine(repertoire.FullName, BRIDATOFile.valideNomFichier(string.IsNullOrEmpty(nom) ? cecurityID : nom)));
            File.WriteAllBytes(fichier.FullName, contenu);
            fichier.Refresh();
            return fichier;
        }

        private BRIDATOLiaisonExterneFiltre FiltreCompte(string sCodeSociete, string rubrique, string valeurExterne)
        {
            return new BRIDATOLiaisonExterneFiltre
            {
                typeLiaison = BRIDATOEnumLiaisonExtType.CECURITY,
                typeTable = BRIDATOEnumLiaisonExtTable.SOCIETE,
                valeur = sCodeSociete,
                rubriqueExterne = rubrique,
                valeurExterne = valeurExterne
            };
        }

        private string CodeCabinetDossier()
        {
            BRIDATOEnrAdresse dossier = cnxDia.adresseEnCours;
            if (dossier == null || dossier.oSociete == null)
                throw Erreur("Le dossier en cours n'a pas de cabinet.");
            return dossier.oSociete.sCode;
        }

        /// <summary>
        /// Session du service avec le compte d'archivage du cabinet ; rend son jeton.
        /// </summary>
        private string OuvreSession(string sCodeSociete)
        {
            BRIDATOEnrLiaison_externe[] liens = new BRIDATOTableLiaison_externe(cnxDia).recupLiaisons(FiltreCompte(sCodeSociete, null, null));
            string compte = liens.Where(T => T.sRubriqueExt == RUBRIQUE_EXTERNE_COMPTE).Select(T => T.sValeurExt).FirstOrDefault();
            string pass = liens.Where(T => T.sRubriqueExt == RUBRIQUE_EXTERNE_MOTDEPASSE).Select(T => T.sValeurExt).FirstOrDefault();
            if (string.IsNullOrEmpty(compte) || pass == null)
                throw Erreur("Aucun compte d'archivage n'est enregistré pour le cabinet " + sCodeSociete + ".");

            byte[] reponse = Requete(HttpMethod.Post, "/api/v1/session", null,
                new { compte = compte, motDePasse = BRIDATOCryptographie.BRIDATODecrypte(pass, false) }, out _);
            return (string)JToken.Parse(Encoding.UTF8.GetString(reponse))["jeton"];
        }

        /// <summary>
        /// Appel du service (corps JSON, jeton de session) ; une réponse en erreur lève une exception
        /// avec le message du service. nomFichier reçoit le nom de fichier de la réponse s'il y en a un.
        /// </summary>
        private byte[] Requete(HttpMethod methode, string chemin, string jeton, object corps, out string nomFichier)
        {
            string url = cnxDia.parametres.getParam(PARAMETRE_CECURITY, PARAMETRE_URL, false);
            if (string.IsNullOrEmpty(url))
                throw Erreur("L'adresse du service d'archivage n'est pas paramétrée (paramètre " + PARAMETRE_CECURITY + "/" + PARAMETRE_URL + ").");

            using (HttpRequestMessage requete = new HttpRequestMessage(methode, url.TrimEnd('/') + chemin))
            {
                if (jeton != null)
                    requete.Headers.Authorization = new AuthenticationHeaderValue("Bearer", jeton);
                if (corps != null)
                    requete.Content = new StringContent(JsonConvert.SerializeObject(corps), Encoding.UTF8, "application/json");
                using (HttpResponseMessage reponse = http.SendAsync(requete).Result)
                {
                    byte[] contenu = reponse.Content.ReadAsByteArrayAsync().Result;
                    if (!reponse.IsSuccessStatusCode)
                    {
                        string message = Encoding.UTF8.GetString(contenu);
                        try { message = (string)JToken.Parse(message)["erreur"] ?? message; } catch (JsonException) { }
                        throw Erreur("Service d'archivage (" + (int)reponse.StatusCode + ") : " + message);
                    }
                    ContentDispositionHeaderValue disposition = reponse.Content.Headers.ContentDisposition;
                    nomFichier = disposition == null ? null : (disposition.FileNameStar ?? disposition.FileName?.Trim('"'));
                    return contenu;
                }
            }
        }

        private BRIDATOException Erreur(string message)
        {
            _derniereErreur = message;
            return new BRIDATOException(message);
        }
    }
}
