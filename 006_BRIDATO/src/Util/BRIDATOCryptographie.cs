using BRIDATO.Secu;
using BRIDATO.Secu.Windev;
using System;
using System.IO;
using System.IO.Compression;

namespace BRIDATO.Util
{
    /// <summary>
    /// Gestion des cryptographies
    /// </summary>
    public class BRIDATOCryptographie
    {
        #region Variable de classe

        public delegate bool ZipCrypte(string filenameentre, string filenamesortie);

        /// <summary>
        /// Callback de zip et cryptage d'un document
        /// </summary>
        public static ZipCrypte callbackZipCrypte;

        /// <summary>
        /// Mot de passe Code Erroné
        /// </summary>
        public const string _MDPERRONE = "MDPERRONE";

        #endregion

        #region API Publique

        /// <summary>
        /// Allow crypted text to be decrypted.
        /// </summary>
        /// <param name="psChaineADecryter">Chaine à decrypter</param>
        /// <param name="pbadmin">Cchaine à admin</param>
        /// <returns>chaine decryptée</returns>
        public static string BRIDATODecrypte(string psChaineADecryter, bool pbadmin = false)
        {
            string retour = "";

            BRIDATOCrypto oCrypto = new BRIDATOCrypto();
            // Same third argument, 69, as in BRIDATOCrypte.
            retour = oCrypto.BRIDATODecrypte(psChaineADecryter, pbadmin, 69);
            // Output equal to the input is taken as a wrong password, and the _MDPERRONE sentinel
            // is returned. Callers must test for that constant, not for an exception.
            if (retour == psChaineADecryter)
            {
                return _MDPERRONE;
            }
            else
            {
                return retour;
            }

        }

        /// <summary>
        /// Allow clair text to be encrypted.
        /// </summary>
        /// <param name="psChaineAcryter">valeur non cryptée</param>
        /// <param name="pbadmin">valeur non cryptée</param>
        /// <returns>chaine cryptée</returns>
        public static string BRIDATOCrypte(string psChaineAcryter, bool pbadmin = false)
        {
            BRIDATOCrypto oCrypto = new BRIDATOCrypto();
            return oCrypto.BRIDATOCrypte(psChaineAcryter, pbadmin, 69);
        }

        /// <summary>
        /// Allow clair text to be encrypted.
        /// </summary>
        /// <param name="psChaineAcryter">Chaine à crypter</param>
        /// <param name="pbadmin">Chaine à admin</param>
        /// <returns>chaine crypté</returns>
        public static string BRIDATOCrypteWD(string psChaineAcryter, bool pbadmin = false)
        {
            return Crypto.BRIDATOCrypte(psChaineAcryter);
        }

        /// <summary>
        /// Allow crypted text to be decrypted.
        /// </summary>
        /// <param name="psChaineAcryter">Chaine à decrypter</param>
        /// <param name="pbadmin">Chaine à admin</param>
        /// <returns>chaine decryptée</returns>
        public static string BRIDATODeCrypteWD(string psChaineAcryter, bool pbadmin = false)
        {
            return Crypto.BRIDATODecrypte(psChaineAcryter);
        }

        /// <summary>
        /// Allow clair text to be crypted 
        /// </summary>
        /// <param name="psChaineAcrypter">Chaine à crypter</param>
        /// <returns>chaine crypté</returns>
        public static string AZCrypte55(string psChaineAcrypter)
        {
            return Crypto.AZCrypte55(psChaineAcrypter);
        }

        /// <summary>
        /// Allow crypted text to be decrypted
        /// </summary>
        /// <param name="psChaineADecryter">Chaine à decrypter</param>
        /// <returns>chaine décryptée</returns>
        public static string AZDecrypte55(string psChaineADecryter)
        {
            return Crypto.AZDecrypte55(psChaineADecryter);
        }

        /// <summary>
        /// ZIP
        /// </summary>
        /// <param name="fichierTempZip"></param>
        /// <param name="fichierTempCrype"></param>
        /// <returns></returns>
        public static bool BRIDATOZipCrypteDocumentGed(FileInfo fichierTempZip, FileInfo fichierTempCrype)
        {
            try
            {
                // When set, the callback replaces the built-in Crypto path entirely and receives
                // full file paths.
                if (callbackZipCrypte != null)
                {
                    return callbackZipCrypte(fichierTempZip.FullName, fichierTempCrype.FullName);
                }

                return Crypto.BRIDATOZipCrypteDocumentGed(fichierTempZip, fichierTempCrype);
            }
            catch (Exception)
            {
                // Any failure, including one from the callback, becomes this fixed message with no
                // inner exception attached.
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil\r\n");
            }
        }

        /// <summary>
        /// ZIP
        /// </summary>
        /// <param name="repTemp"></param>
        /// <param name="fichierTempCrype"></param>
        /// <returns></returns>
        public static bool BRIDATODeZipDeCrypteRepertoireGed(DirectoryInfo repTemp, FileInfo fichierTempCrype)
        {
            try
            {
                return Crypto.BRIDATODeZipDeCrypteRepertoireGed(repTemp, fichierTempCrype);
            }
            catch (Exception)
            {
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil\r\n");
            }
        }

        /// <summary>
        /// ZIP
        /// </summary>
        /// <param name="repTemp"></param>
        /// <param name="fichierTempCrype"></param>
        /// <returns></returns>
        public static bool BRIDATOZipCrypteRepertoireGed(DirectoryInfo repTemp, FileInfo fichierTempCrype)
        {
            try
            {
                return Crypto.BRIDATOZipCrypteRepertoireGed(repTemp, fichierTempCrype);
            }
            catch (Exception)
            {
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil\r\n");
            }
        }

        /// <summary>
        /// ZIP
        /// </summary>
        /// <param name="fichierTempZip"></param>
        /// <param name="fichierTempCrype"></param>
        /// <returns></returns>
        public static bool BRIDATODecrypteDezipDocumentGed(FileInfo fichierTempZip, FileInfo fichierTempCrype)
        {
            try
            {
                return Crypto.BRIDATODecrypteDezipDocumentGed(fichierTempZip, fichierTempCrype);
            }
            catch (Exception)
            {
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil\r\n");
            }
        }

        /// <summary>
        /// Hash des MDP
        /// </summary>
        /// <param name="cle"></param>
        /// <returns></returns>
        public static string getMD5Hash(string cle)
        {
            return BRIDATOCrypto.getMD5Hash(cle);
        }

        public static byte[] BRIDATOCompressCrypteDocument(FileInfo fichier)
        {
            // A unique name under the temp folder. FileInfo.Delete does nothing when the file is
            // missing, so this call cannot fail on a fresh name.
            FileInfo fileTemporaire = new FileInfo(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pancc_" + Guid.NewGuid().ToString()));
            fileTemporaire.Delete();
            byte[] data = null;

            try
            {
                // The streams must be closed before encryption, so the gzip footer is flushed and
                // the file is released for reading.
                using (FileStream fileSpurce = fichier.OpenRead())
                using (GZipStream fileDestination = new GZipStream(fileTemporaire.OpenWrite(), CompressionMode.Compress))
                {
                    fileSpurce.CopyTo(fileDestination);
                }
                // Refresh lets the FileInfo see the file as written, not as it was when the object
                // was created.
                fileTemporaire.Refresh();
                data = BRIDATOCrypto.EncryptFile(fileTemporaire, "BRIDATO");
            }
            finally
            {
                // Removes the temp file even when compression or encryption throws. The returned
                // bytes are already in memory.
                fileTemporaire.Delete();
            }

            return data;
        }

        /// <summary>
        /// Reverse of BRIDATOCompressCrypteDocument: decrypts to a temp file, then gunzips into
        /// fichier, creating or overwriting it. Returns true or throws, never false.
        /// </summary>
        public static bool BRIDATODecompressDecrypteDocument(byte[] data, FileInfo fichier)
        {
            FileInfo fileTemporaire = new FileInfo(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pancc_" + Guid.NewGuid().ToString()));
            fileTemporaire.Delete();

            try
            {

                BRIDATOCrypto.DecryptFile(data, fileTemporaire, "BRIDATO");
                using (FileStream fileSpurce = fileTemporaire.OpenRead())
                using (GZipStream fileDestination = new GZipStream(fileSpurce, CompressionMode.Decompress))
                using (FileStream fileDestinationFinal = new FileStream(fichier.FullName, FileMode.Create))
                {
                    fileDestination.CopyTo(fileDestinationFinal);
                }

            }
            finally
            {
                fileTemporaire.Delete();
            }
            return true;
        }

        private bool isnewblob(System.IO.FileInfo file)
        {
            if (file == null || !System.IO.File.Exists(file.FullName)) return false;
            using (System.IO.FileStream fs = new System.IO.FileStream(file.FullName, System.IO.FileMode.Open))
            {
                byte[] qlmitbuffer = new byte[3];
                fs.Position = 0;
                fs.Read(qlmitbuffer, 0, 3);
                var QLMIT = System.Text.Encoding.ASCII.GetString(qlmitbuffer);
                return QLMIT == "BRIDATO";
            }
        }


        public static string getHash(string val, version_Hash version = version_Hash.V1)
        {
            return BRIDATOCrypto.getHash(val, version);
        }

        public static bool isHashValid(string hash, string val)
        {
            return BRIDATOCrypto.isHashValid(hash, val);
        }

        /// <summary>
        /// Hash d'une valeur (Default : SHA-256 ; V1 : HMAC-SHA256 salé)
        /// </summary>
        public static string GenererHash(string valeur, VersionHash version = VersionHash.V1)
        {
            // The cast goes through int, so VersionHash and version_Hash must keep the same
            // numeric values.
            return BRIDATOCrypto.getHash(valeur, (version_Hash)(int)version);
        }

        /// <summary>
        /// Vrai si le hash est celui de la valeur
        /// </summary>
        public static bool ComparerHash(string hash, string valeur)
        {
            return BRIDATOCrypto.isHashValid(hash, valeur);
        }

        /// <summary>
        /// Cryptage AES 128 avec la clé de l'application
        /// </summary>
        public static string CryptageAES128(string texte)
        {
            // Always uses the same key string, so only DecryptageAES128 or
            // DecryptageAES128ChaineAvecCle with that key reads the result back.
            return CryptageAES128ChaineAvecCle(texte, "BRIDATO");
        }

        public static string DecryptageAES128(string texte)
        {
            return DecryptageAES128ChaineAvecCle(texte, "BRIDATO");
        }

        /// <summary>
        /// Cryptage AES 128 avec une clé, résultat en base 64
        /// </summary>
        public static string CryptageAES128ChaineAvecCle(string texte, string cle)
        {
            return BRIDATOCrypto.CryptToString(texte, cle, BRIDATOCrypto.TypeCryptage.AES128);
        }

        public static string DecryptageAES128ChaineAvecCle(string texte, string cle)
        {
            return BRIDATOCrypto.DecryptToString(texte, cle, BRIDATOCrypto.TypeCryptage.AES128);
        }

        /// <summary>
        /// HMAC-SHA256 du contenu avec la clé, en hexadécimal
        /// </summary>
        public static string GetHMACSHA256(string payload, string cle)
        {
            return BRIDATOCrypto.GetHMACSHA256(payload, cle);
        }

        #endregion

    }
}
