/*
 * Encrypts and decrypts strings, byte arrays, files and streams with a password, using either the
 * BRIDATOWdFast cipher or the BRIDATOWdRc5 routines, and can also pass the result through
 * BRIDATOWdPcs. Text becomes bytes through ISO-8859-1, so every byte value 0–255 survives a string
 * round trip, and each call derives its own key from the password. Except in the plain-copy case
 * of FCryptNone/FDecryptNone, the file and stream methods write a 4-byte little-endian header
 * holding the 32-bit sum of the plain bytes, followed by the enciphered data in 64000-byte chunks.
 * The matching decrypt methods read that header back and throw when the sum they compute differs.
 * With PCS, the cipher runs before encoding and decryption decodes first, so both calls of a pair
 * must use the same cipher and encoding choice.
 */
using System;
using System.IO;
using System.Text;

namespace BRIDATO.Secu.Windev
{
    /// <summary>
    /// Static-only entry points with no fields, so no state is kept between calls and every method
    /// builds its own key and buffers.
    /// </summary>
    public class BRIDATOWdCrypt
    {
        /// <summary>
        /// Codage du texte en binaire avec un mot de passe
        /// </summary>
        /// <param name="strToCrypt">Texte à crypter</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeCryptage">Default cryptFast</param>
        /// <returns>byte[]</returns>
        public static byte[] CryptToBytes(string strToCrypt, string password, TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            // Converts text and password to Latin-1 bytes, derives a key from the password and
            // enciphers the text bytes in place, so the returned array is the ciphertext itself.
            // With cryptNone neither branch runs and the result is just the Latin-1 bytes of the
            // text. With cryptFast an empty password makes CreateKey throw. An empty text makes
            // Encrypt return false without touching anything, so an empty array comes back.
            try
            {
                // Characters above U+00FF have no Latin-1 byte and are replaced by the encoder's
                // fallback '?', so they come back as '?' after decryption.
                byte[] bToCrypt = ConvertStringToBinary(strToCrypt);
                byte[] btPassword = ConvertStringToBinary(password);
                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] btKey = BRIDATOWdFast.CreateKey(btPassword);
                    // The success flag returned by Encrypt is ignored; bToCrypt is changed element
                    // by element, not replaced.
                    BRIDATOWdFast.Encrypt(ref bToCrypt, bToCrypt.Length, ref btKey);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(btPassword);
                    BRIDATOWdRc5.RC532Encrypt(ref bToCrypt, bToCrypt.Length, ref key);
                }
                return bToCrypt;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception carrying only the prefixed message,
                // so callers can catch only Exception and lose the original type and stack trace.
                throw new Exception("Erreur sur Crypt : " + e.Message);
            }
        }

        /// <summary>
        /// Codage du texte en binaire / puis PCS avec un mot de passe
        /// </summary>
        /// <param name="strToCrypt">Texte à crypter</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeCryptage">Default cryptFast</param>
        /// <returns>string</returns>
        public static string CryptToString(string strToCrypt, string password, TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            // Enciphers exactly as CryptToBytes does, then runs the ciphertext through
            // BRIDATOWdPcs.Encode and reads the result as a Latin-1 string;
            // DecryptToString(string) undoes these steps in reverse order.
            try
            {
                byte[] bToCrypt = ConvertStringToBinary(strToCrypt);
                byte[] btPassword = ConvertStringToBinary(password);
                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] btKey = BRIDATOWdFast.CreateKey(btPassword);
                    BRIDATOWdFast.Encrypt(ref bToCrypt, bToCrypt.Length, ref btKey);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(btPassword);
                    BRIDATOWdRc5.RC532Encrypt(ref bToCrypt, bToCrypt.Length, ref key);
                }
                // Encoding comes after the cipher, so the returned string is the encoded
                // ciphertext, one char per byte of Encode's output.
                return ConvertBinaryToString(BRIDATOWdPcs.Encode(bToCrypt, bToCrypt.Length));
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur Crypt : " + e.Message);
            }
        }

        /// <summary>
        /// Décodage depuis binaire vers str
        /// </summary>
        /// <param name="strToDecrypt">Texte à décrypter</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeCryptage">Default cryptFast</param>
        /// <returns>string</returns>
        public static string DecryptToString(byte[] strToDecrypt, string password, TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            // Inverse of CryptToBytes: the ciphertext array is deciphered and read as Latin-1
            // text. On the cryptFast path Decrypt overwrites the elements of the array the caller
            // passed, so the caller's ciphertext is gone after the call. A wrong password raises
            // nothing here and only yields different characters, since this path carries no
            // checksum.
            try
            {
                byte[] btPassword = ConvertStringToBinary(password);
                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] btKey = BRIDATOWdFast.CreateKey(btPassword);
                    BRIDATOWdFast.Decrypt(ref strToDecrypt, strToDecrypt.Length, ref btKey);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(btPassword);
                    BRIDATOWdRc5.RC532Decrypt(ref strToDecrypt, strToDecrypt.Length, ref key);
                }
                // Uses the same Latin-1 mapping as the encrypting side, so each deciphered byte
                // becomes one char.
                return ConvertBinaryToString(strToDecrypt);
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur DecryptToStr : " + e.Message);
            }
        }

        /// <summary>
        /// Décodage depuis PCS vers str
        /// </summary>
        /// <param name="strToDecrypt">Texte à décrypter</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeCryptage">Default cryptFast</param>
        /// <returns>string</returns>
        public static string DecryptToString(string strToDecrypt, string password, TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            // Inverse of CryptToString: the string is turned back into bytes, BRIDATOWdPcs.Decode
            // is applied, and only then is the cipher undone.
            try
            {
                byte[] byt = ConvertStringToBinary(strToDecrypt);
                // Decode must come before the cipher, because the bytes were enciphered before
                // they were encoded.
                byte[] btToDecrypt = BRIDATOWdPcs.Decode(byt, byt.Length);
                byte[] btPassword = ConvertStringToBinary(password);
                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] btKey = BRIDATOWdFast.CreateKey(btPassword);
                    BRIDATOWdFast.Decrypt(ref btToDecrypt, btToDecrypt.Length, ref btKey);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(btPassword);
                    BRIDATOWdRc5.RC532Decrypt(ref btToDecrypt, btToDecrypt.Length, ref key);
                }
                return ConvertBinaryToString(btToDecrypt);
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur DecryptToStr : " + e.Message);
            }
        }

        /// <summary>
        /// Décodage depuis binaire vers binaire
        /// </summary>
        /// <param name="strToDecrypt">Texte à décrypter</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeCryptage">Default cryptFast</param>
        /// <returns>byte[]</returns>
        public static byte[] DecryptToBytes(byte[] strToDecrypt, string password, TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            // Inverse of CryptToBytes returning raw bytes. The result is the array held in
            // strToDecrypt after the call, which on the cryptFast path is the caller's own array,
            // deciphered in place.
            try
            {
                byte[] btPassword = ConvertStringToBinary(password);
                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] btKey = BRIDATOWdFast.CreateKey(btPassword);
                    BRIDATOWdFast.Decrypt(ref strToDecrypt, strToDecrypt.Length, ref btKey);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(btPassword);
                    BRIDATOWdRc5.RC532Decrypt(ref strToDecrypt, strToDecrypt.Length, ref key);
                }
                return strToDecrypt;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur DecryptToStr : " + e.Message);
            }
        }

        /// <summary>
        /// Décodage depuis binaire / PCS vers binaire
        /// </summary>
        /// <param name="strToDecrypt">Texte à décrypter</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeCryptage">Default cryptFast</param>
        /// <returns>byte[]</returns>
        public static byte[] DecryptToBytes(string strToDecrypt, string password, TypeCryptage typeCryptage = TypeCryptage.cryptFast)
        {
            // Same steps as DecryptToString(string), but returns the deciphered bytes instead of
            // converting them to text.
            try
            {
                byte[] byt = ConvertStringToBinary(strToDecrypt);
                byte[] btToDecrypt = BRIDATOWdPcs.Decode(byt, byt.Length);
                byte[] btPassword = ConvertStringToBinary(password);
                if (typeCryptage == TypeCryptage.cryptFast)
                {
                    byte[] btKey = BRIDATOWdFast.CreateKey(btPassword);
                    BRIDATOWdFast.Decrypt(ref btToDecrypt, btToDecrypt.Length, ref btKey);
                }
                else if (typeCryptage == TypeCryptage.cryptSecure)
                {
                    uint[] key = BRIDATOWdRc5.RC532GetKey(btPassword);
                    BRIDATOWdRc5.RC532Decrypt(ref btToDecrypt, btToDecrypt.Length, ref key);
                }
                return btToDecrypt;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur DecryptToStr : " + e.Message);
            }
        }

        /// <summary>
        /// Fichier entrée string déjà donc donne un encodage CryptageFichier
        /// </summary>
        /// <param name="fileIn">Fichier d'entrée</param>
        /// <param name="fileOut">Fichier de sortie</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeEncodage">Default encodeNone</param>
        /// <returns>bool</returns>
        public static bool FCryptFast(string fileIn, string fileOut, string password, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            // Streams fileIn through the BRIDATOWdFast cipher into fileOut, or into a temporary
            // file that is then PCS-encoded into fileOut. Before any PCS step, the layout is 4
            // checksum bytes followed by ciphertext of the same length as the input. For an empty
            // input the loop never runs and the output is just the 4 zero bytes of a zero
            // checksum. Every path either returns true or throws.
            try
            {
                // The decrypt methods read the ciphertext back in 64000-byte pieces starting right
                // after the header. Encrypt mixes bytes across the whole span it is given (its
                // first step folds the last byte into the first), so the chunk boundaries on both
                // sides have to match.
                byte[] buffer = new byte[64000];
                int read = 0;
                // Running sum of the plain bytes, wrapping modulo 2^32; for the input bytes 65 and
                // 66 it ends at 131 and the header becomes 83 00 00 00 in hex.
                uint uiCheckWriteSum = 0;
                long longLenFile;
                // Built once and reused for every chunk; Encrypt only reads the key, so each chunk
                // is enciphered independently with the same 16 bytes.
                byte[] btKey = BRIDATOWdFast.CreateKey(ConvertStringToBinary(password));
                string strTempFile;
                // With PCS the header and ciphertext go to a temporary file first, because the
                // encoding is applied to the finished file as a whole.
                if (typeEncodage == TypeEncodage.encodePCS)
                    strTempFile = Path.GetTempFileName();
                else
                    strTempFile = fileOut;
                using (FileStream fsRead = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (FileStream fsWrite = new FileStream(strTempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        longLenFile = fsRead.Length;
                        // Skips the first 4 bytes so the checksum, known only once all data is
                        // read, can be written there afterwards.
                        fsWrite.Seek(4, SeekOrigin.Begin);
                        while (longLenFile > 0)
                        {
                            read = fsRead.Read(buffer, 0, 64000);
                            // The sum is taken before Encrypt overwrites the buffer, so it covers
                            // the plain bytes; the decrypt side sums after deciphering and gets
                            // the same value.
                            for (int i = 0; i < read; i++)
                                uiCheckWriteSum += buffer[i];
                            BRIDATOWdFast.Encrypt(ref buffer, read, ref btKey);
                            fsWrite.Write(buffer, 0, read);
                            // The loop ends once the byte count taken from Length at the start has
                            // been consumed.
                            longLenFile -= read;
                        }
                        fsWrite.Seek(0, SeekOrigin.Begin);
                        // GetBytesFromUint writes the sum lowest byte first, the order in which
                        // GetUIntFromBytes reads it back.
                        fsWrite.Write(GetBytesFromUint(uiCheckWriteSum), 0, 4);
                    }
                }
                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    BRIDATOWdPcs.EncodeFile(strTempFile, fileOut);
                    // The temporary file is deleted once its encoded copy is in fileOut.
                    File.Delete(strTempFile);
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur FCrypt : " + e.Message);
            }
        }

        /// <summary>
        /// Fichier entrée string déjà et sortie pas forcément
        /// </summary>
        /// <param name="streamIn">Fichier d'entrée</param>
        /// <param name="streamOut">Fichier de sortie</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeEncodage">Default encodeNone</param>
        /// <returns>bool</returns>
        public static bool FCryptFast(Stream streamIn, Stream streamOut, string password, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            // Local function doing the file loop's work into outputStream. It needs a seekable
            // output, because it skips 4 bytes, writes the data, then seeks back to offset 0 for
            // the checksum. Input is read from its current position, with Length bounding the
            // loop.
            void CryptStream(Stream outputStream)
            {
                byte[] btKey = BRIDATOWdFast.CreateKey(ConvertStringToBinary(password));
                byte[] buffer = new byte[64000];
                int read = 0;
                uint uiCheckWriteSum = 0;
                long longLenFile = streamIn.Length;
                outputStream.Seek(4, SeekOrigin.Begin);
                while (longLenFile > 0)
                {
                    read = streamIn.Read(buffer, 0, 64000);
                    // A zero-byte read means the input has ended; without this break, an input
                    // positioned past its start would never bring longLenFile down to zero.
                    if (read <= 0)
                        break;
                    for (int i = 0; i < read; i++)
                        uiCheckWriteSum += buffer[i];
                    BRIDATOWdFast.Encrypt(ref buffer, read, ref btKey);
                    outputStream.Write(buffer, 0, read);
                    longLenFile -= read;
                }
                outputStream.Seek(0, SeekOrigin.Begin);
                outputStream.Write(GetBytesFromUint(uiCheckWriteSum), 0, 4);
                // Rewinds the output so the PCS encoder, or the caller, reads from the header.
                outputStream.Seek(0, SeekOrigin.Begin);
            }
            try
            {
                // With PCS the cipher output is built in a MemoryStream and then encoded into
                // streamOut; otherwise it is written straight into streamOut, which must then be
                // seekable.
                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        CryptStream(memoryStream);
                        BRIDATOWdPcs.EncodeFile(memoryStream, streamOut);
                    }
                }
                else
                    CryptStream(streamOut);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur FCrypt : " + e.Message);
            }
        }

        /// <summary>
        /// Fichier entrée string déjà donc donne un encodage CryptageFichier
        /// </summary>
        /// <param name="fileIn">Fichier d'entrée</param>
        /// <param name="fileOut">Fichier de sortie</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeEncodage">Default encodeNone</param>
        /// <returns>bool</returns>
        public static bool FCryptSecure(string fileIn, string fileOut, string password, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            // Same layout and steps as the file form of FCryptFast, with the BRIDATOWdRc5 routines
            // in place of BRIDATOWdFast; its output is read back with FDecryptSecure.
            try
            {
                byte[] buffer = new byte[64000];
                int read = 0;
                uint uiCheckWriteSum = 0;
                long longLenFile;
                uint[] key = BRIDATOWdRc5.RC532GetKey(ConvertStringToBinary(password));
                string strTempFile;
                if (typeEncodage == TypeEncodage.encodePCS)
                    strTempFile = Path.GetTempFileName();
                else
                    strTempFile = fileOut;
                using (FileStream fsRead = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (FileStream fsWrite = new FileStream(strTempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        longLenFile = fsRead.Length;
                        fsWrite.Seek(4, SeekOrigin.Begin);
                        while (longLenFile > 0)
                        {
                            read = fsRead.Read(buffer, 0, 64000);
                            for (int i = 0; i < read; i++)
                                uiCheckWriteSum += buffer[i];
                            // Each chunk is passed with the number of bytes actually read, so the
                            // final short chunk goes in with its true length.
                            BRIDATOWdRc5.RC532Encrypt(ref buffer, read, ref key);
                            fsWrite.Write(buffer, 0, read);
                            longLenFile -= read;
                        }
                        fsWrite.Seek(0, SeekOrigin.Begin);
                        fsWrite.Write(GetBytesFromUint(uiCheckWriteSum), 0, 4);
                    }
                }
                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    BRIDATOWdPcs.EncodeFile(strTempFile, fileOut);
                    File.Delete(strTempFile);
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur FCrypt : " + e.Message);
            }
        }

        /// <summary>
        /// Fichier entrée string PCS + cryptage mais sortie bin
        /// </summary>
        /// <param name="fileIn">Fichier d'entrée</param>
        /// <param name="fileOut">Fichier de sortie</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeEncodage">Default encodeNone</param>
        /// <returns>bool</returns>
        public static bool FDecryptFast(string fileIn, string fileOut, string password, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            // Reverses FCryptFast. With PCS, fileIn is first decoded into a temporary file; then
            // the 4-byte header is read, and the remaining bytes are deciphered chunk by chunk,
            // summed and written to fileOut. The sums are compared only after fileOut has been
            // fully written and closed, so a wrong password or damaged input still leaves a
            // written fileOut when the exception is thrown.
            try
            {
                byte[] buffer = new byte[64000];
                string strTempFile;
                int read = 0;
                uint uiCheckSum = 0;
                uint uiCheckWriteSum = 0;
                long longLenFile = 0;
                byte[] btKey = BRIDATOWdFast.CreateKey(ConvertStringToBinary(password));
                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    strTempFile = Path.GetTempFileName();
                    BRIDATOWdPcs.DecodeFile(fileIn, strTempFile);
                }
                else
                    strTempFile = fileIn;
                using (FileStream fsRead = new FileStream(strTempFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (FileStream fsWrite = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // Data length excludes the header; a file shorter than 4 bytes gives zero
                        // or less and the loop is skipped.
                        longLenFile = fsRead.Length - 4;
                        fsRead.Read(buffer, 0, 4);
                        // The header is read into the start of buffer, and the next Read
                        // overwrites it.
                        uiCheckSum = GetUIntFromBytes(buffer);
                        while (longLenFile > 0)
                        {
                            read = fsRead.Read(buffer, 0, 64000);
                            // Deciphered before summing, so the sum covers the recovered plain
                            // bytes and can match what FCryptFast stored.
                            BRIDATOWdFast.Decrypt(ref buffer, read, ref btKey);
                            for (int i = 0; i < read; i++)
                                uiCheckWriteSum += buffer[i];
                            fsWrite.Write(buffer, 0, read);
                            longLenFile -= read;
                        }                        
                    }
                }
                // The temporary file is deleted before the checksum test, so it is removed on a
                // mismatch too.
                if (typeEncodage == TypeEncodage.encodePCS)
                    File.Delete(strTempFile);
                // With header 83 00 00 00 the stored value is 131, and the exception reports both
                // the computed and the stored sum. A match only shows that the byte sums agree,
                // not that every byte is right.
                if (uiCheckWriteSum != uiCheckSum)
                    throw new Exception(string.Format("Le checksum est invalide ! calculé {0} - lu {1}", uiCheckWriteSum, uiCheckSum));
                else
                    return true;
            }
            catch (Exception e)
            {
                // The checksum exception above is caught here too, so its message arrives prefixed
                // with "Erreur sur FDecrypt : ".
                throw new Exception("Erreur sur FDecrypt : " + e.Message);
            }
        }

        /// <summary>
        /// Fichier entrée string PCS + cryptage mais sortie bin
        /// </summary>
        /// <param name="streamIn">Fichier d'entrée</param>
        /// <param name="streamOut">Fichier de sortie</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeEncodage">Default encodeNone</param>
        /// <returns>bool</returns>
        public static bool FDecryptFast(Stream streamIn, Stream streamOut, string password, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            // Local function mirroring the file form: it reads the header from the current
            // position of inputStream, writes deciphered bytes to the enclosing method's
            // streamOut, checks the sum once all data is written, then rewinds streamOut.
            // streamOut must be seekable for that rewind, and on a mismatch the exception is
            // thrown before the rewind.
            void DecryptStream(Stream inputStream)
            {
                byte[] btKey = BRIDATOWdFast.CreateKey(ConvertStringToBinary(password));
                byte[] buffer = new byte[64000];
                int read = 0;
                uint uiCheckSum = 0, uiCheckWriteSum = 0;
                // The byte count assumes inputStream is positioned at 0; if it is not, the
                // zero-read break below ends the loop.
                long longLenFile = inputStream.Length - 4;
                inputStream.Read(buffer, 0, 4);
                uiCheckSum = GetUIntFromBytes(buffer);
                while (longLenFile > 0)
                {
                    read = inputStream.Read(buffer, 0, 64000);
                    if (read <= 0)
                        break;
                    BRIDATOWdFast.Decrypt(ref buffer, read, ref btKey);
                    for (int i = 0; i < read; i++)
                        uiCheckWriteSum += buffer[i];
                    streamOut.Write(buffer, 0, read);
                    longLenFile -= read;
                }
                if (uiCheckWriteSum != uiCheckSum)
                    throw new Exception(string.Format("Le checksum est invalide ! calculé {0} - lu {1}", uiCheckWriteSum, uiCheckSum));
                // Rewinds streamOut so the caller can read the plain data from the start.
                streamOut.Seek(0, SeekOrigin.Begin);
            }
            try
            {
                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        BRIDATOWdPcs.DecodeFile(streamIn, memoryStream);
                        // Rewinds after decoding so DecryptStream reads the header from offset 0.
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        DecryptStream(memoryStream);
                    }
                }
                else
                    DecryptStream(streamIn);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur FDecrypt : " + e.Message);
            }
        }

        /// <summary>
        /// Fichier entrée string PCS + cryptage mais sortie bin
        /// </summary>
        /// <param name="fileIn">Fichier d'entrée</param>
        /// <param name="fileOut">Fichier de sortie</param>
        /// <param name="password">Mot de passe</param>
        /// <param name="typeEncodage">Default encodeNone</param>
        /// <returns>bool</returns>
        public static bool FDecryptSecure(string fileIn, string fileOut, string password, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            // Same steps as the file form of FDecryptFast, using the BRIDATOWdRc5 routines; btKey
            // here holds the uint[] key returned by RC532GetKey.
            try
            {
                byte[] buffer = new byte[64000];
                string strTempFile;
                int read = 0;
                uint uiCheckSum = 0;
                uint uiCheckWriteSum = 0;
                long longLenFile = 0;
                uint[] btKey = BRIDATOWdRc5.RC532GetKey(ConvertStringToBinary(password));
                if (typeEncodage == TypeEncodage.encodePCS)
                {
                    strTempFile = Path.GetTempFileName();
                    BRIDATOWdPcs.DecodeFile(fileIn, strTempFile);
                }
                else
                    strTempFile = fileIn;
                using (FileStream fsRead = new FileStream(strTempFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (FileStream fsWrite = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        longLenFile = fsRead.Length - 4;
                        fsRead.Read(buffer, 0, 4);
                        uiCheckSum = GetUIntFromBytes(buffer);
                        while (longLenFile > 0)
                        {
                            read = fsRead.Read(buffer, 0, 64000);
                            BRIDATOWdRc5.RC532Decrypt(ref buffer, read, ref btKey);
                            for (int i = 0; i < read; i++)
                                uiCheckWriteSum += buffer[i];
                            fsWrite.Write(buffer, 0, read);
                            longLenFile -= read;
                        }
                    }
                }
                if (typeEncodage == TypeEncodage.encodePCS)
                    File.Delete(strTempFile);
                if (uiCheckWriteSum != uiCheckSum)
                    throw new Exception(string.Format("Le checksum est invalide ! calculé {0} - lu {1}", uiCheckWriteSum, uiCheckSum));
                else
                    return true;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur FDecrypt : " + e.Message);
            }
        }

        /// <summary>
        /// Fichier entrée string déjà donc donne un encodage CryptageFichier sans cryptage donc copie de fichier
        /// </summary>
        /// <param name="fileIn">Fichier d'entrée</param>
        /// <param name="fileOut">Fichier de sortie</param>
        /// <param name="typeEncodage">Default encodeNone</param>
        /// <returns>bool</returns>
        public static bool FCryptNone(string fileIn, string fileOut, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            // Packs a file without any cipher. With encodeNone it is a plain copy that overwrites
            // fileOut and adds no header. With encodePCS it writes the 4-byte checksum and the
            // unchanged bytes to a temporary file and PCS-encodes that into fileOut, the layout
            // FDecryptNone expects.
            try
            {
                if (typeEncodage == TypeEncodage.encodeNone)
                {
                    File.Copy(fileIn, fileOut, true);
                    return true;
                }
                byte[] buffer = new byte[64000];
                int read = 0;
                uint uiCheckWriteSum = 0;
                long longLenFile;
                string strTempFile = Path.GetTempFileName();
                using (FileStream fsRead = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (FileStream fsWrite = new FileStream(strTempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        longLenFile = fsRead.Length;
                        fsWrite.Seek(4, SeekOrigin.Begin);
                        while (longLenFile > 0)
                        {
                            read = fsRead.Read(buffer, 0, 64000);
                            for (int i = 0; i < read; i++)
                                uiCheckWriteSum += buffer[i];
                            fsWrite.Write(buffer, 0, read);
                            longLenFile -= read;
                        }
                        fsWrite.Seek(0, SeekOrigin.Begin);
                        fsWrite.Write(GetBytesFromUint(uiCheckWriteSum), 0, 4);
                    }
                }
                BRIDATOWdPcs.EncodeFile(strTempFile, fileOut);
                File.Delete(strTempFile);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur FCrypt : " + e.Message);
            }
        }

        /// <summary>
        /// Fichier entrée string déjà donc donne un encodage CryptageFichier sans cryptage donc copie de fichier
        /// </summary>
        /// <param name="fileIn">Fichier d'entrée</param>
        /// <param name="fileOut">Fichier de sortie</param>
        /// <param name="typeEncodage">Default encodeNone</param>
        /// <returns>bool</returns>
        public static bool FDecryptNone(string fileIn, string fileOut, TypeEncodage typeEncodage = TypeEncodage.encodeNone)
        {
            try
            {
                // Reverse of FCryptNone: a plain copy for encodeNone; otherwise a PCS decode into
                // a temporary file, then the rest of the file after the 4-byte header is copied to
                // fileOut while its sum is checked.
                if (typeEncodage == TypeEncodage.encodeNone)
                {
                    File.Copy(fileIn, fileOut, true);
                    return true;
                }
                byte[] buffer = new byte[64000];
                int read = 0;
                uint uiCheckSum = 0, uiCheckWriteSum = 0;
                long longLenFile = 0;
                string strTempFile = Path.GetTempFileName();
                BRIDATOWdPcs.DecodeFile(fileIn, strTempFile);
                using (FileStream fsRead = new FileStream(strTempFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (FileStream fsWrite = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        longLenFile = fsRead.Length - 4;
                        fsRead.Read(buffer, 0, 4);
                        uiCheckSum = GetUIntFromBytes(buffer);
                        while (longLenFile > 0)
                        {
                            read = fsRead.Read(buffer, 0, 64000);
                            for (int i = 0; i < read; i++)
                                uiCheckWriteSum += buffer[i];
                            fsWrite.Write(buffer, 0, read);
                            longLenFile -= read;
                        }
                    }
                }
                // Deleted before the checksum test, so a mismatch still removes the temporary
                // file.
                File.Delete(strTempFile);
                if (uiCheckWriteSum != uiCheckSum)
                    throw new Exception(string.Format("Le checksum est invalide ! calculé {0} - lu {1}", uiCheckWriteSum, uiCheckSum));
                else
                    return true;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur sur FDecrypt : " + e.Message);
            }
        }

        /// <summary>
        /// Récupère les bytes dans l'ordre
        /// </summary>
        /// <param name="array">Tableau de byte à convertir</param>
        /// <param name="position">Default 0</param>
        /// <returns>uint</returns>
        private static uint GetUIntFromBytes(byte[] array, int position = 0)
        {
            // Little-endian read of four bytes starting at position: the bytes 78 56 34 12 give
            // 0x12345678. The array must hold at least position + 4 bytes.
            return ((uint)array[position + 0])
        | ((uint)array[position + 1]) << 8
        | ((uint)array[position + 2]) << 16
        | ((uint)array[position + 3]) << 24;
        }

        /// <summary>
        /// Ecrit un mot de 32 bits dans l'ordre dans un tableau en partant de la position 0
        /// </summary>
        /// <param name="value">Valeur UInt32</param>
        /// <returns>byte[]</returns>
        private static byte[] GetBytesFromUint(uint value)
        {
            // Splits value into four bytes, lowest first, the inverse of GetUIntFromBytes:
            // 0x12345678 becomes 78 56 34 12.
            uint temp = value & 0xff;
            byte[] btDest = new byte[4];
            btDest[0] = (byte)temp;
            temp = (value & 0xFF00) >> 8;
            btDest[1] = (byte)temp;
            temp = (value & 0xff0000) >> 16;
            btDest[2] = (byte)temp;
            temp = (value & 0xFF000000) >> 24;
            btDest[3] = (byte)temp;
            return btDest;
        }

        /// <summary>
        /// Conversion d'une donnée byte en string ISO 8859-1
        /// </summary>
        /// <param name="data">byte[]</param>
        /// <returns>string</returns>
        private static string ConvertBinaryToString(byte[] data)
        {
            // ISO-8859-1 maps each byte 0–255 to the char with the same code, so any byte array
            // becomes a string of the same length and converts back without loss.
            return Encoding.GetEncoding("ISO-8859-1").GetString(data);
        }

        /// <summary>
        /// Conversion d'une donnée string ISO 8859-1 en byte[]
        /// </summary>
        /// <param name="str">string</param>
        /// <returns>byte[]</returns>
        private static byte[] ConvertStringToBinary(string str)
        {
            // Each char up to U+00FF yields exactly one byte, so the byte array has the same
            // length as the string.
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(str);
        }
        /// <summary>
        /// Cipher choice for the string and byte methods; cryptNone makes them skip the cipher
        /// entirely.
        /// </summary>
        public enum TypeCryptage
        {
            cryptNone,
            cryptFast,
            cryptSecure
        }
        /// <summary>
        /// Whether file and stream output is also passed through BRIDATOWdPcs; reading it back
        /// needs the same value.
        /// </summary>
        public enum TypeEncodage
        {
            encodeNone,
            encodePCS,
        }
    }
}
