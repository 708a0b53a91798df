using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BRIDATO.Secu;
using BRIDATO.Secu.Windev;

namespace BRIDATO.Util
{
    /// <summary>
    /// Cryptage des chaînes (algorithmes WinDev de BRIDATO.Secu ou AES, sortie en base 64 : vecteur
    /// d'initialisation puis données), des fichiers, hachages et HMAC.
    /// </summary>
    public class BRIDATOCrypto
    {
        public enum TypeCryptage
        {
            /// <summary>AES clé 128 bits tirée du SHA-256 du mot de passe, vecteur aléatoire en tête</summary>
            AES128,
            /// <summary>AES clé 256 bits et vecteur tirés du SHA-512 du mot de passe</summary>
            AES512
        }

        private const string _PREFIXE_HASH_V1 = "$V1$";

        /// <summary>
        /// Crypte une chaîne avec la clé iCle (clé d'administration si pbadmin).
        /// </summary>
        public string BRIDATOCrypte(string psChaine, bool pbadmin, int iCle)
        {
            return BRIDATOWdCrypt.CryptToString(psChaine, MotDePasse(pbadmin, iCle), BRIDATOWdCrypt.TypeCryptage.cryptSecure);
        }

        /// <summary>
        /// Décrypte une chaîne de BRIDATOCrypte ; retourne la chaîne reçue si elle ne se décrypte pas.
        /// </summary>
        public string BRIDATODecrypte(string psChaine, bool pbadmin, int iCle)
        {
            try
            {
                return BRIDATOWdCrypt.DecryptToString(psChaine, MotDePasse(pbadmin, iCle), BRIDATOWdCrypt.TypeCryptage.cryptSecure);
            }
            catch (Exception)
            {
                return psChaine;
            }
        }

        private static string MotDePasse(bool pbadmin, int iCle)
        {
            return (pbadmin ? "BRIDATOADMIN" : "BRIDATO") + iCle;
        }

        public static string getMD5Hash(string cle)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(cle))).Replace("-", "").ToLowerInvariant();
            }
        }

        public static string GetHMACSHA256(string payload, string cle)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(cle)))
            {
                return BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(payload))).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Default : SHA-256 en hexadécimal ; V1 : HMAC-SHA256 salé, "$V1$sel$hmac" en base 64.
        /// </summary>
        public static string getHash(string val, version_Hash version = version_Hash.V1)
        {
            if (version == version_Hash.Default)
            {
                using (SHA256 sha = SHA256.Create())
                {
                    return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(val))).Replace("-", "");
                }
            }
            byte[] sel = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(sel);
            }
            return HashV1(val, sel);
        }

        private static string HashV1(string val, byte[] sel)
        {
            using (HMACSHA256 hmac = new HMACSHA256(sel))
            {
                return _PREFIXE_HASH_V1 + Convert.ToBase64String(sel) + "$" + Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(val)));
            }
        }

        /// <summary>
        /// Vérifie qu'un hash de getHash (toute version) est celui de val.
        /// </summary>
        public static bool isHashValid(string hash, string val)
        {
            if (string.IsNullOrEmpty(hash) || val == null) return false;
            if (hash.StartsWith(_PREFIXE_HASH_V1))
            {
                string[] parties = hash.Substring(_PREFIXE_HASH_V1.Length).Split('$');
                return parties.Length == 2 && HashV1(val, Convert.FromBase64String(parties[0])) == hash;
            }
            return string.Equals(getHash(val, version_Hash.Default), hash, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Crypte des octets en AES avec une clé tirée du mot de passe.
        /// </summary>
        public static byte[] CrypteOctets(byte[] donnees, string motDePasse, TypeCryptage type = TypeCryptage.AES128)
        {
            using (Aes aes = CreerAes(motDePasse, type))
            using (MemoryStream ms = new MemoryStream())
            {
                if (type == TypeCryptage.AES128) ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(donnees, 0, donnees.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Décrypte des octets de CrypteOctets.
        /// </summary>
        public static byte[] DecrypteOctets(byte[] donnees, string motDePasse, TypeCryptage type = TypeCryptage.AES128)
        {
            using (Aes aes = CreerAes(motDePasse, type))
            {
                int iDebut = 0;
                if (type == TypeCryptage.AES128)
                {
                    aes.IV = donnees.Take(16).ToArray();
                    iDebut = 16;
                }
                using (ICryptoTransform t = aes.CreateDecryptor())
                {
                    return t.TransformFinalBlock(donnees, iDebut, donnees.Length - iDebut);
                }
            }
        }

        private static Aes CreerAes(string motDePasse, TypeCryptage type)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            byte[] mdp = Encoding.UTF8.GetBytes(motDePasse ?? "");
            if (type == TypeCryptage.AES512)
            {
                byte[] h;
                using (SHA512 sha = SHA512.Create()) h = sha.ComputeHash(mdp);
                aes.Key = h.Take(32).ToArray();
                aes.IV = h.Skip(32).Take(16).ToArray();
            }
            else
            {
                using (SHA256 sha = SHA256.Create()) aes.Key = sha.ComputeHash(mdp).Take(16).ToArray();
                aes.GenerateIV();
            }
            return aes;
        }

        /// <summary>
        /// Crypte une chaîne en AES, résultat en base 64.
        /// </summary>
        public static string CryptToString(string texte, string motDePasse, TypeCryptage type = TypeCryptage.AES128)
        {
            return Convert.ToBase64String(CrypteOctets(Encoding.UTF8.GetBytes(texte), motDePasse, type));
        }

        /// <summary>
        /// Décrypte une chaîne en base 64 de CryptToString.
        /// </summary>
        public static string DecryptToString(string texte, string motDePasse, TypeCryptage type = TypeCryptage.AES128)
        {
            return Encoding.UTF8.GetString(DecrypteOctets(Convert.FromBase64String(texte), motDePasse, type));
        }

        public static byte[] EncryptFile(FileInfo fichier, string motDePasse)
        {
            return CrypteOctets(File.ReadAllBytes(fichier.FullName), motDePasse);
        }

        public static void DecryptFile(byte[] donnees, FileInfo fichier, string motDePasse)
        {
            File.WriteAllBytes(fichier.FullName, DecrypteOctets(donnees, motDePasse));
        }
    }

    /// <summary>
    /// Cryptages compatibles WinDev (BRIDATO.Secu) et zip crypté des documents et répertoires GED.
    /// </summary>
    public static class Crypto
    {
        private const string _MDP_GED = "BRIDATO";

        public static string BRIDATOCrypte(string psChaine)
        {
            return BRIDATOWdCrypt.CryptToString(psChaine, "BRIDATO", BRIDATOWdCrypt.TypeCryptage.cryptFast);
        }

        public static string BRIDATODecrypte(string psChaine)
        {
            return BRIDATOWdCrypt.DecryptToString(psChaine, "BRIDATO", BRIDATOWdCrypt.TypeCryptage.cryptFast);
        }

        public static string AZCrypte55(string psChaine)
        {
            return BRIDATOWdCrypt.CryptToString(psChaine, "55", BRIDATOWdCrypt.TypeCryptage.cryptSecure);
        }

        public static string AZDecrypte55(string psChaine)
        {
            return BRIDATOWdCrypt.DecryptToString(psChaine, "55", BRIDATOWdCrypt.TypeCryptage.cryptSecure);
        }

        /// <summary>
        /// Zippe le document (une entrée à son nom) puis crypte le zip dans fichierCrypte.
        /// </summary>
        public static bool BRIDATOZipCrypteDocumentGed(FileInfo document, FileInfo fichierCrypte)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (Stream entree = zip.CreateEntry(document.Name).Open())
                using (FileStream source = document.OpenRead())
                {
                    source.CopyTo(entree);
                }
                File.WriteAllBytes(fichierCrypte.FullName, BRIDATOCrypto.CrypteOctets(ms.ToArray(), _MDP_GED));
            }
            return true;
        }

        /// <summary>
        /// Décrypte fichierCrypte et en extrait le document (les deux peuvent être le même fichier).
        /// </summary>
        public static bool BRIDATODecrypteDezipDocumentGed(FileInfo document, FileInfo fichierCrypte)
        {
            byte[] zipOctets = BRIDATOCrypto.DecrypteOctets(File.ReadAllBytes(fichierCrypte.FullName), _MDP_GED);
            using (ZipArchive zip = new ZipArchive(new MemoryStream(zipOctets), ZipArchiveMode.Read))
            using (Stream source = zip.Entries[0].Open())
            using (FileStream destination = new FileStream(document.FullName, FileMode.Create))
            {
                source.CopyTo(destination);
            }
            return true;
        }

        /// <summary>
        /// Zippe le répertoire puis crypte le zip dans fichierCrypte.
        /// </summary>
        public static bool BRIDATOZipCrypteRepertoireGed(DirectoryInfo repertoire, FileInfo fichierCrypte)
        {
            FileInfo zip = BRIDATOFile.getFichierTemporaire(".zip");
            try
            {
                ZipFile.CreateFromDirectory(repertoire.FullName, zip.FullName);
                File.WriteAllBytes(fichierCrypte.FullName, BRIDATOCrypto.CrypteOctets(File.ReadAllBytes(zip.FullName), _MDP_GED));
            }
            finally
            {
                zip.Delete();
            }
            return true;
        }

        /// <summary>
        /// Décrypte fichierCrypte et extrait le zip dans le répertoire (fichiers remplacés).
        /// </summary>
        public static bool BRIDATODeZipDeCrypteRepertoireGed(DirectoryInfo repertoire, FileInfo fichierCrypte)
        {
            byte[] zipOctets = BRIDATOCrypto.DecrypteOctets(File.ReadAllBytes(fichierCrypte.FullName), _MDP_GED);
            repertoire.Create();
            using (ZipArchive zip = new ZipArchive(new MemoryStream(zipOctets), ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entree in zip.Entries.Where(T => !string.IsNullOrEmpty(T.Name)))
                {
                    string sChemin = Path.Combine(repertoire.FullName, entree.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(sChemin));
                    entree.ExtractToFile(sChemin, true);
                }
            }
            return true;
        }
    }
}
