using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Text.Json;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Classe contenant les informations à envoyer pour la signature d'un fichier pdf
    /// </summary>
    public class BRIDATOFileJSE
    {
        /// <summary>
        /// NORMAL sends no Id and needs an output file, while DAAID sends an Id and leaves
        /// FichierSortie null.
        /// </summary>
        public enum TypeFile
        {
            NORMAL,
            DAAID
        }

        /// <summary>
        /// Type à envoyer pour ce fichier
        /// </summary>
        public TypeFile Type { get; }

        /// <summary>
        /// Id à envoyer si DAAID activé
        /// </summary>
        public long Id { get; }

        /// <summary>
        /// Fichier d'entrea
        /// </summary>
        public FileInfo Fichier { get; }

        /// <summary>
        /// Nom du fichier à envoyé sans l'extension
        /// </summary>
        public string NomFichierSansExt { get; }

        /// <summary>
        /// Nom complet à envoyer pour le fichier
        /// </summary>
        public string NomCompletDuFichier => $"{NomFichierSansExt}.{ExtensionFichier}";

        /// <summary>
        /// nom du fichier à envoyé lors de la requête, tronqué pour ne pas dépasser 100 caractères extension comprise
        /// </summary>
        public string NomCompletDuFichierRequete => $"{NomFichierSansExt.Substring(0, Math.Min(99 - ExtensionFichier.Length, NomFichierSansExt.Length))}.{ExtensionFichier}";

        /// <summary>
        /// Fichier de sortie (enregistrement à faire manuellement par le client)
        /// </summary>
        public FileInfo FichierSortie { get; }

        /// <summary>
        /// extension du fichier, seul l'extension .pdf est actuellement accepter
        /// </summary>
        public string ExtensionFichier { get; } = "pdf";

        /// <summary>
        /// Constructeur du fichier, ce constructeur envoie un id DAAID au serveur, il implique donc que l'on à déjà utilisé au moins une fois la version non daaId de signature
        /// </summary>
        /// <param name="fichier">Fichier à envoyer</param>
        /// <param name="nomFichier">Nom du fichier à envoyer</param>
        /// <param name="daaId">DAAID</param>
        public BRIDATOFileJSE(FileInfo fichier, string nomFichier, long daaId)
        {
            // FichierSortie stays null here, so saving the signed file must not rely on it for
            // DAAID files.
            this.Type = TypeFile.DAAID;
            this.Fichier = fichier;
            this.NomFichierSansExt = nomFichier;
            this.Id = daaId;
        }

        /// <summary>
        /// Constructeur du fichier, ce constructeur n'envoie pas d'Id au serveur, il faudra enregistré le fichier manuellement suivant le chemin donner en paramètre
        /// </summary>
        /// <param name="fichier">Fichier à envoyer</param>
        /// <param name="nomFichier">Nom du fichier à envoyer</param>
        /// <param name="fichierSortie">Fihcier où la signature sera enregistrée</param>
        public BRIDATOFileJSE(FileInfo fichier, string nomFichier, FileInfo fichierSortie)
        {
            // Id stays at 0 for NORMAL files, and only Type tells it apart from a real identifier.
            this.Type = TypeFile.NORMAL;
            this.Fichier = fichier;
            this.NomFichierSansExt = nomFichier;
            this.FichierSortie = fichierSortie;
        }

    }

    /// <summary>
    /// Classe informations signataire
    /// </summary>
    public class ZalraLinataireJSE
    {
        /// <summary>
        /// prénom du signataire
        /// </summary>
        public string firstname { get; set; }

        /// <summary>
        /// nom du signataire
        /// </summary>
        public string lastname { get; set; }

        /// <summary>
        /// email du signataire
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// mobile du signataire
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// Constructeur pour les données signataire
        /// </summary>
        /// <param name="prenom">Prénom du professionnel</param>
        /// <param name="nom">Nom du professionnel</param>
        /// <param name="email">Email du professionnel</param>
        /// <param name="mobile">numéro de mobile du professionnel</param>
        public ZalraLinataireJSE(string prenom, string nom, string email, string mobile)
        {
            this.firstname = prenom;
            this.lastname = nom;
            this.email = email;
            // Every character other than digits and '+' is dropped, so "06 12-34.56" becomes
            // "06123456". A null mobile makes Regex.Replace throw.
            this.mobile = Regex.Replace(mobile, "[^0-9+]", "");
        }
    }

    /// <summary>
    /// Classe position tampon (PAS params dynamiques)
    /// </summary>
    public class BRIDATOPositionTamponJSE
    {
        /// <summary>
        /// constante derniere page param dynamique
        /// </summary>
        public const int DERNIERE_PAGE = -1;

        /// <summary>
        /// page param dynamique
        /// </summary>
        public int page { get; set; }

        /// <summary>
        /// position param dynamique
        /// </summary>
        public BRIDATOEnumPositionJSE position { get; set; }

        /// <summary>
        /// constructeur de la position tampon (PAS dynamique)
        /// </summary>
        /// <param name="page">Page à signer</param>
        /// <param name="position">Position de la signature</param>
        public BRIDATOPositionTamponJSE(int page, BRIDATOEnumPositionJSE position)
        {
            // The page is stored as given, so DERNIERE_PAGE (-1) passes through unchanged to stand
            // for the last page.
            this.page = page;
            this.position = position;
        }
    }

    /// <summary>
    /// Classe informations cabinet extranet (pas Trusty*)
    /// </summary>
    public class BRIDATOCabinetJSE
    {
        /// <summary>
        /// nom du cabinet
        /// </summary>
        public string nom { get; set; }

        /// <summary>
        /// id du cabinet (stocké en base [BRIDATO signature])
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// constructeur du cabinet jse (extranet)
        /// </summary>
        /// <param name="nom">nom du cabinet</param>
        /// <param name="id">id du cabinet</param>
        public BRIDATOCabinetJSE(string nom, string id)
        {
            // The id is kept as a string and is not converted or checked.
            this.nom = nom;
            this.id = id;
        }
    }

}
