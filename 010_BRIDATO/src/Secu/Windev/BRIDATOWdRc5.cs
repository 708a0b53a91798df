/*
 * Encrypts and decrypts a byte array in place with an 8-round RC5-style cipher on 32-bit words. It
 * is keyed by the 18-word table that RC532GetKey derives from a password hash. Whole 8-byte blocks
 * are chained to the previous ciphertext block, starting from zero. Leftover bytes go through a
 * 4-bit version of the same rounds and are chained byte by byte.
 */
using System;
using System.IO;

namespace BRIDATO.Secu.Windev
{
    public static class BRIDATOWdRc5
    {
        /// <summary>
        /// Implementation of the RC5 for 32-bit words, with No. of rounds R= 8
        /// </summary>
        private const int RC5_8_ROUNDS = 8;

        /// <summary>
        /// Standard RC5-32 constants: P seeds key[0], and Q is added once for each following entry
        /// of the initial table.
        /// </summary>
        private const uint RC5_32_P = 0xB7E15163;
        private const uint RC5_32_Q = 0x9E3779B9;

        /// <summary>
        /// RC5-32 Encryption
        /// </summary>
        public static bool RC532Encrypt(ref byte[] strToProcess, int len, ref uint[] key)
        {
            int offset = 0;
            int i, j;
            uint B, A;
            uint v = 0, d = 0;
            uint t, u;
            byte hb, lb, ti;

            using (MemoryStream ms = new MemoryStream(strToProcess, true))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {
                        // Runs once per whole 8-byte block. For len 20 it handles offsets 0 and 8
                        // and leaves offset at 16, where the leftover bytes start. Below 8 bytes
                        // it never runs and offset stays 0.
                        for (offset = 0; offset < (len - 7); offset += 8)
                        {
                            // d and v hold the previous block's output words, so both are zero for
                            // the first block.
                            B = br.ReadUInt32() ^ d;
                            A = br.ReadUInt32() ^ v;

                            t = key[0] + A;
                            u = B + key[1];
                            // Round i uses key[2+2i] and key[3+2i], which reaches key[17], so the
                            // key needs at least 18 words. ROL masks the data-dependent rotation
                            // to 0–31.
                            for (i = 0, ti = 2; i < RC5_8_ROUNDS; i++, ti += 2)
                            {
                                t = key[ti] + ROL(t ^ u, (int)u);
                                u = key[ti + 1] + ROL(t ^ u, (int)t);
                            }

                            // The two reads moved the shared position to offset+8. Seeking back
                            // makes the writes overwrite the block in the caller's array, and the
                            // writes leave the position at the next block.
                            ms.Seek(offset, SeekOrigin.Begin);
                            bw.Write(u);
                            bw.Write(t);

                            d = u;
                            v = t;
                        }
                    }
                }
            }

            for (i = offset; i < len; i++)
            {
                // Each leftover byte is XORed with the low byte of the previous output, which is
                // zero when no block came before. After that, only the low 4 bits of each key word
                // affect its two nibbles.
                strToProcess[i] ^= (byte)d;
                hb = (byte)(((key[0] + (strToProcess[i] >> 4)) & 0x0f));
                lb = (byte)((strToProcess[i] + key[1]) & 0x0f);

                for (j = 0, ti = 2; j < RC5_8_ROUNDS; j++, ti += 2)
                {
                    // Rotates the 4-bit value by lb & 3. When that is 0, shifting a value under 16
                    // right by 4 yields 0, so the nibble passes unchanged.
                    hb = (byte)(((key[ti] + ((hb ^ lb) << (lb & 0x3) | ((hb ^ lb) >> (4 - (lb & 0x3))))) & 0x0f));
                    lb = (byte)(((key[ti + 1] + ((hb ^ lb) << (hb & 0x3) | ((hb ^ lb) >> (4 - (hb & 0x3))))) & 0x0f));
                }

                d = (byte)(lb + ((uint)hb << 4));
                strToProcess[i] = (byte)d;
            }
            return true;
        }

        /// <summary>
        /// RC5-32 Decryption
        /// </summary>
        public static bool RC532Decrypt(ref byte[] strToProcess, int len, ref uint[] key)
        {
            int offset = 0;
            int i, j;
            uint I, H, F, C;
            uint E = 0, G = 0, Y = 0;
            uint B, A;
            byte hb, lb, ti, m;
            using (MemoryStream ms = new MemoryStream(strToProcess, true))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {

                        for (offset = 0; offset < (len - 7); offset += 8)
                        {
                            I = H = br.ReadUInt32();
                            F = C = br.ReadUInt32();

                            // Runs the encryptor's rounds backwards, from key[16] and key[17] down
                            // to key[2] and key[3]. H starts as the encryptor's u and F as its t.
                            for (i = 0, ti = 16; i < RC5_8_ROUNDS; i++, ti -= 2)
                            {
                                H = F ^ ROR(H - key[ti + 1], (int)F);
                                F = H ^ ROR(F - key[ti], (int)H);
                            }

                            // Removes the first key additions, then the chaining XOR with the
                            // previous ciphertext block, giving the plaintext words back in their
                            // original order.
                            A = (Y ^ (F - key[0]));
                            B = (G ^ (H - key[1]));

                            G = I;
                            Y = C;
                            ms.Seek(offset, SeekOrigin.Begin);
                            bw.Write(B);
                            bw.Write(A);
                        }
                    }
                }
            }


            for (i = offset; i < len; i++)
            {
                hb = (byte)(strToProcess[i] >> 4);
                lb = (byte)(strToProcess[i] & 0x0f);
                for (j = 0, ti = 16; j < RC5_8_ROUNDS; j++, ti -= 2)
                {
                    m = (byte)((lb - key[ti + 1]) & 0x0f);
                    lb = (byte)((hb ^ ((m >> (hb & 0x3)) | (m << (4 - (hb & 0x3))))) & 0x0f);
                    hb = (byte)((lb ^ ((((hb - key[ti]) & 0x0f) >> (lb & 0x3)) | (((hb - key[ti]) & 0x0f) << (4 - (lb & 0x3))))) & 0x0f);
                }
                // G enters holding the last block's first ciphertext word, matching the
                // encryptor's d. It then takes each ciphertext byte before that byte is
                // overwritten.
                E = (uint)(G ^ (((hb - key[0]) & 0x0f) << 4) + ((lb - key[1]) & 0x0f));
                G = strToProcess[i];
                strToProcess[i] = ((byte)E);
            }
            return true;
        }

        /// <summary>
        /// Function to get the RC5-32 key
        /// </summary>
        public static uint[] RC532GetKey(byte[] password)
        {
            uint[] pwHash = BRIDATOWdSha.GetHash(password);
            uint[] key = null;
            uint[] L = null;

            int u, t, c;

            int rounds = (RC5_8_ROUNDS + 1) * 2;

            key = new uint[rounds];
            L = new uint[4];
            // Only the first four of the five hash words enter L.
            Array.Copy(pwHash, L, 4);

            /* Initialize the key*/
            key[0] = RC5_32_P;
            for (u = 1; u < rounds; u++)
                key[u] = key[u - 1] + RC5_32_Q;

            /* Mix secret key into L table*/
            t = 3 * rounds;
            int i, j;
            i = j = 0;
            uint x, y, sum;
            x = y = 0;
            // Mixes for 3 × 18 = 54 passes, cycling i over the key table and j over L. x and y
            // carry the last values written, so each entry feeds the next.
            for (u = 0; u < t; u++)
            {
                sum = key[i] + x + y;
                x = key[i] = ROL(sum, 3);
                c = (int)(x + y);

                sum = L[j] + x + y;
                y = L[j] = ROL(sum, c);

                if (++i >= rounds) i = 0;
                if (++j >= 4) j = 0;
            }
            return key;
        }

        /// <summary>
        /// Rotate left helper function (x shifted by y bits) 
        /// </summary>
        /// <param name="val"></param>
        /// <param name="shift"></param>
        /// <returns></returns>
        private static uint ROL(uint val, int shift)
        {
            // C# masks a uint shift count to its low 5 bits. So for shift 0, val >> 32 is val, and
            // the result is val unchanged.
            shift &= 31;
            val = ((val >> (32 - shift)) | (val << shift));
            return val;
        }

        /// <summary>
        /// Rotate right helper function (x shifted by y bits) 
        /// </summary>
        /// <param name="val"></param>
        /// <param name="shift"></param>
        /// <returns></returns>
        private static uint ROR(uint val, int shift)
        {
            shift &= 31;
            val = ((val << (32 - shift)) | (val >> shift));

            return val;
        }
    }
}
