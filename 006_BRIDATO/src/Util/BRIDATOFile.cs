using System;
using System.IO;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.Util
{
    /// <summary>
    /// Fichiers et répertoires temporaires, lecture d'un fichier en octets, zip crypté des documents
    /// GED et noms de fichiers valides.
    /// </summary>
    public static class BRIDATOFile
    {
        /// <summary>
        /// True si le fichier est une image (par son extension), que le panier iDepot convertit en PDF.
        /// </summary>
        public static bool isImage(this FileInfo fichier)
        {
            return new[] { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" }.Contains(fichier.Extension.ToLowerInvariant());
        }

        /// <summary>
        /// Répertoire temporaire de l'application (BRIDATO sous le répertoire temporaire du poste),
        /// créé au besoin.
        /// </summary>
        public static DirectoryInfo getRepertoireTemporaire()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "BRIDATO"));
        }

        /// <summary>
        /// Nom d'un fichier temporaire unique (non créé) dans le répertoire temporaire.
        /// </summary>
        public static FileInfo getFichierTemporaire(string sExtension = "")
        {
            return new FileInfo(Path.Combine(getRepertoireTemporaire().FullName, Guid.NewGuid().ToString("N") + sExtension));
        }

        /// <summary>
        /// Répertoire d'installation de l'iSuite : celui de l'application.
        /// </summary>
        public static DirectoryInfo RecupererRepertoireInstallationIIxviNex()
        {
            return new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Répertoire temporaire d'une base et d'une session web, créé au besoin : sous Temp du
        /// répertoire d'installation iSuite quand bWeb (fichiers servis par le site), sinon sous le
        /// répertoire temporaire de l'application.
        /// </summary>
        public static DirectoryInfo RecupererRepertoireTemporaire(string sIdentifiantBase, string sIdentifiantSession, bool bWeb = false)
        {
            string sRep = bWeb ? Path.Combine(RecupererRepertoireInstallationIIxviNex().FullName, "Temp") : getRepertoireTemporaire().FullName;
            if (!string.IsNullOrEmpty(sIdentifiantBase)) sRep = Path.Combine(sRep, sIdentifiantBase);
            if (!string.IsNullOrEmpty(sIdentifiantSession)) sRep = Path.Combine(sRep, sIdentifiantSession);
            return Directory.CreateDirectory(sRep);
        }

        /// <summary>
        /// Répertoire temporaire de la base et de la session web d'une connexion (aucune si null).
        /// </summary>
        public static DirectoryInfo RecupererRepertoireTemporaire(BRIDATOBddCnx cnx, bool bWeb = false)
        {
            return RecupererRepertoireTemporaire(cnx?.getIdentifiantBase(), cnx?.getIdentifiantSessionWeb(), bWeb);
        }

        /// <summary>
        /// Fichier d'un document GED extrait dans le répertoire temporaire de la base et de la
        /// session.
        /// </summary>
        public static FileInfo getNomFichierGed(string sNom, string sIdentifiantBase, string sIdentifiantSession)
        {
            return new FileInfo(Path.Combine(RecupererRepertoireTemporaire(sIdentifiantBase, sIdentifiantSession).FullName, valideNomFichier(sNom)));
        }

        /// <summary>
        /// Retire d'un nom de fichier les caractères interdits.
        /// </summary>
        public static string valideNomFichier(string sNom)
        {
            char[] interdits = Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|").ToArray();
            return new string((sNom ?? "").Where(c => !interdits.Contains(c)).ToArray());
        }

        public static byte[] FileToBytes(string sFichier)
        {
            return File.ReadAllBytes(sFichier);
        }

        /// <summary>
        /// Zippe puis crypte un fichier dans un fichier temporaire qui est retourné.
        /// </summary>
        public static FileInfo CrypteZip(FileInfo fichier)
        {
            FileInfo fichierCrypte = getFichierTemporaire();
            Crypto.BRIDATOZipCrypteDocumentGed(fichier, fichierCrypte);
            fichierCrypte.Refresh();
            return fichierCrypte;
        }

        /// <summary>
        /// Décrypte puis dézippe un fichier écrit par CrypteZip (la source peut être le résultat).
        /// </summary>
        public static bool DecrypteDezip(FileInfo fichierCrypte, FileInfo fichierResultat)
        {
            bool bRetour = Crypto.BRIDATODecrypteDezipDocumentGed(fichierResultat, fichierCrypte);
            fichierResultat.Refresh();
            return bRetour;
        }
    }
}
