using System;

namespace BRIDATO.Secu.Windev
{
    /// <summary>
    /// Length-preserving cipher that works in place on the first len bytes. The key needs at least
    /// 16 bytes and is only read, so one key can serve many chunks. Decrypt undoes Encrypt's steps
    /// in reverse order, so any change to one needs the mirrored change in the other.
    /// </summary>
    class BRIDATOWdFast
    {
        static readonly byte[] seed = { 136, 5, 9, 2, 69,
                           0, 18, 51, 1, 4, 3, 9, 28, 34, 101, 102 };
        /// <summary>
        /// Déchiffrer un tableau en fonction d'une clé
        /// </summary>
        /// <param name="strToProcess">Tableau par référence à déchiffrer</param>
        /// <param name="len">longueur du texte</param>
        /// <param name="key">Clé générée avec le Password</param>
        /// <returns>Boolean</returns>
        public static Boolean Decrypt(ref byte[] strToProcess, int len, ref byte[] key)
        {
            if (len < 1)
                return false;
            // For a single byte, Encrypt subtracts 53 and then XORs, so here the XOR comes first.
            // Byte arithmetic wraps: 10 - 53 gives 213.
            if (len == 1)
            {
                strToProcess[0] ^= GetChecksum4(ref key, 16);
                strToProcess[0] += 53;
                return true;
            }
            int iLenThis = len - 1;
            int iKeyPos = 0; // Position de la clé et du checksum
            int i = 0;
            int j = iLenThis; // A positif (comme calcul)
            int k = iLenThis - 1; // A-
            while (i < iLenThis)
            {
                // Uses the same key position as the matching Encrypt step: k = 17 uses key[1] and
                // key[14].
                iKeyPos = (k & 15); // On ne garde que les 4 bits de poids faibles ( 2^4 = 16 = key.length)
                // i equals j only when len is odd. Both updates then hit the same byte, undoing
                // Encrypt's +17 branch.
                if (i == j)
                {
                    strToProcess[i] = (byte)((strToProcess[i] ^ key[iKeyPos]) - 17);
                    strToProcess[j] = (byte)((strToProcess[j] ^ key[15 - iKeyPos]) - strToProcess[k]);
                }
                else
                {
                    strToProcess[i] = (byte)((strToProcess[i] ^ key[iKeyPos]) - strToProcess[j]);
                    strToProcess[j] = (byte)((strToProcess[j] ^ key[15 - iKeyPos]) - strToProcess[k]
                                     - strToProcess[i]);
                }
                ++i;
                --j;
                --k;
            }
            // This undoes the first step of Encrypt, so it must run after the loop.
            strToProcess[0] = (byte)((strToProcess[0] ^  key[15]) - strToProcess[iLenThis]);
            return true;
        }

        /// <summary>
        /// Chiffrer un tableau en fonction d'une clé
        /// </summary>
        /// <param name="strToProcess">Tableau par référence à chiffrer</param>
        /// <param name="len">Longueur du tableau à chiffrer</param>
        /// <param name="key">Clé minimum 16 octets</param>
        /// <returns>Boolean</returns>
        public static Boolean Encrypt(ref byte[] strToProcess, int len, ref byte[] key)
        {
            if (len < 1)
                return false;
            if (len == 1)
            {
                strToProcess[0] -= 53;
                strToProcess[0] ^= GetChecksum4(ref key, 16);
                return true;
            }
            int iLenThis = len - 1;
            int iKeyPos = 0; // Position de la clé et du checksum
            // Because of precedence this is key[15] ^ (s[0] + s[last]). Decrypt reverses it as its
            // very last step.
            strToProcess[0] = (byte)(key[15] ^ strToProcess[0] + strToProcess[iLenThis]);
            int j = iLenThis - 1; // A positif (comme calcul)
            int i = 1; // A-
            for (int k = 0; k < iLenThis; ++k)
            {
                iKeyPos = (k & 15); // On ne garde que les 4 bits de poids faibles ( 2^4 = 16 = key.length)
                if (j == i)
                {
                    strToProcess[i] = (byte)((strToProcess[i] + strToProcess[k]) ^ key[15 - iKeyPos]);
                    strToProcess[j] = (byte)((strToProcess[j] + 17) ^ key[iKeyPos]);
                }
                else
                {
                    // s[i] is updated first, and its new value feeds s[j]. Decrypt relies on this
                    // order.
                    strToProcess[i] = (byte)((strToProcess[i] + strToProcess[j] + strToProcess[k]) ^ key[15 - iKeyPos]);
                    strToProcess[j] = (byte)((strToProcess[i] + strToProcess[j]) ^ key[iKeyPos]);
                }
                --j;
                ++i;
            }
            return true;
        }

        /// <summary>
        /// Création de la clé
        /// </summary>
        /// <param name="password">pass à transformer en clé</param>
        /// <returns>key</returns>
        public static byte[] CreateKey(byte[] password)
        {
            byte[] key = null;
            // Password vide :
            if (password.Length < 1)
                throw new Exception("Aucun mot de passe n'est défini");
            key = new byte[16];

            // On rend le password modifiable
            byte[] temp = new byte[Math.Max(password.Length + 1, 16)];

            Array.Copy(password, temp, password.Length);
            int i = 0;
            int max = Math.Max(password.Length, 16);

            temp[0] %= 29;
            for (i = 1; i < password.Length; i++)
                temp[i] ^= temp[i - 1];

            Array.Copy(seed, key, seed.Length);

            // Only the first password.Length bytes are encrypted, using the fixed seed as the key.
            Encrypt(ref temp, password.Length, ref key); // Encodage du temp tableau avec le mot de pass

            // Runs at least 16 rounds. Longer passwords wrap around the 16 key bytes, so every
            // byte is mixed in. Example: a 3-byte password gives max 16 and cycles through
            // temp[0], temp[1] and temp[2].
            for (i = 0; i < max; i++)
                key[i & 15] = (byte)((i * max) ^ (key[(i + 1) & 15] + temp[i % password.Length]));

            return key;
        }

        /// <summary>
        /// Calcule le checksum à partir d'un tableau
        /// </summary>
        /// <param name="input">Vecteur à calculer</param>
        /// <param name="len">longueur du vecteur</param>
        /// <returns>Checksum</returns>
        private static byte GetChecksum4(ref byte[] input, int len)
        {
            uint sum = 0;
            int i = 0;
            // Sums little-endian 32-bit words. With len 16, as in Encrypt and Decrypt, no tail
            // bytes remain.
            for (i = 0; i <= len - 4; i += 4)
                sum += (((uint)(input[i])) | (((uint)(input[i + 1])) << 8)
                        | (((uint)(input[i + 2])) << 16) | (((uint)(input[i + 3])) << 24));
            i = len - (len % 4);
            for (; i < len; i++)
                sum += input[i];
            // Folds bits 16 and up onto the low byte. Example: sum 0x00050102 gives 0x02 + 0x05 =
            // 0x07.
            return (byte)(sum + (sum >> 16));
        }
    }
}
