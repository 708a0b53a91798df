/*
 * Computes a five-word digest of a byte array with SHA-1 initial values and round functions;
 * BRIDATOWdRc5.RC532GetKey uses it to hash a password. GetHash pads the input to whole 64-byte
 * blocks and passes each block to CalculateHash. CalculateHash expands the block to 80 words and
 * runs four 20-step rounds on A–E by reference. A–E carry over between blocks and are added into
 * the result after each one.
 */
using System;
using System.IO;

namespace BRIDATO.Secu.Windev
{
    public static class BRIDATOWdSha
    {
        /// <summary>
        /// Function to calculate a SHA-1 style hash of a byte array
        /// </summary>
        /// <param name="input">byte array to hash</param>
        public static uint[] GetHash(Byte[] input)
        {
            // Leaves room for a 4-byte length: 10 input bytes give ceil(14/64)*64 = 64, and 61
            // bytes give ceil(65/64)*64 = 128.
            long bufferSize = (long)Math.Ceiling((input.Length + 4) / 64.0) * 64;
            byte[] buffer = new byte[bufferSize];

            Array.Copy(input, 0, buffer, 0, input.Length);
            // A 0x1 byte marks the end of the input. The input length in bytes, in BitConverter's
            // byte order, then fills the last four bytes of the buffer.
            buffer[input.Length] = 0x1;

            Array.Copy(BitConverter.GetBytes(input.Length), 0, buffer, (bufferSize - 4), 4);

            // SHA-1 initial values, which seed both the working variables and the result words.
            uint A = 0x67452301;
            uint B = 0xefcdab89;
            uint C = 0x98badcfe;
            uint D = 0x10325476;
            uint E = 0xc3d2e1f0;

            uint[] result = new uint[5];

            result[0] = A;
            result[1] = B;
            result[2] = C;
            result[3] = D;

            result[4] = E;
            for (int i = 0; i < bufferSize; i += 64)
            {
                CalculateHash(ref buffer, i, ref A, ref B, ref C, ref D, ref E);
                result[0] += A;
                result[1] += B;
                result[2] += C;
                result[3] += D;

                result[4] += E;
            }
            return result;



        }

        private static void CalculateHash(ref byte[] data, long position, ref uint A, ref uint B, ref uint C, ref uint D, ref uint E)
        {
            byte[] chunk80 = new byte[80 * 4];
            // Only the first 16 of the 80 words come from the block; the rest are derived below.
            Array.Copy(data, position, chunk80, 0, 64);

            int i = 0;
            uint t = 0;

            using (MemoryStream ms = new MemoryStream(chunk80, true))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {
                        // Sets word i+16 to word i ^ word i+2 ^ word i+8 ^ word i+13. After each
                        // 4-byte read, the seeks land at i*4+8, i*4+32 and i*4+52, and finally at
                        // i*4+64 for the write; no rotation is applied.
                        for (i = 0; i < 64; i++)
                        {
                            ms.Seek((i * 4), SeekOrigin.Begin);

                            uint val1 = br.ReadUInt32();
                            ms.Seek(4, SeekOrigin.Current);

                            uint val2 = br.ReadUInt32();
                            ms.Seek(20, SeekOrigin.Current);

                            uint val3 = br.ReadUInt32();
                            ms.Seek(16, SeekOrigin.Current);

                            uint val4 = br.ReadUInt32();

                            int ret = (int)(val2 ^ val1 ^ val3 ^ val4);

                            ms.Seek(8, SeekOrigin.Current);
                            bw.Write(ret);

                        }

                        // The four rounds then read all 80 words in order, 20 per round.
                        ms.Seek(0, SeekOrigin.Begin);

                        for (i = 0; i < 20; i++)
                        {
                            // (A << 5) | (A >> 27) rotates A left by 5. This round uses the choose
                            // function of B, C and D.
                            t = (E + br.ReadUInt32()) +
                            ((A << 5) | (A >> 27)) +
                            ((B & C) | ((~B) & D)) +
                            0x5a827999;
                            E = D;
                            D = C;
                            C = ROL(B, 30);
                            B = A;
                            A = t;
                        }

                        for (i = 0; i < 20; i++)
                        {
                            t = (E + br.ReadUInt32()) + ((A << 5) | (A >> 27)) + (D ^ C ^ B) + 0x6ed9eba1;
                            E = D;
                            D = C;
                            C = ROL(B, 30); B = A;
                            A = t;
                        }

                        for (i = 0; i < 20; i++)
                        {
                            // Uses the majority function of B, C and D. The constant is
                            // subtracted, which wraps modulo 2^32 like the other additions.
                            t = (E + br.ReadUInt32()) + ((A << 5) | (A >> 27)) + ((C & B) | (D & C) | (D & B)) - 0x70e44324;
                            E = D;
                            D = C;
                            C = ROL(B, 30);
                            B = A;
                            A = t;
                        }

                        for (i = 0; i < 20; i++)
                        {
                            t = (E + br.ReadUInt32()) + ((A << 5) | (A >> 27)) + (D ^ C ^ B) - 0x359d3e2a;
                            E = D;
                            D = C;
                            C = ROL(B, 30);
                            B = A;
                            A = t;
                        }
                    }
                }
            }
        }

        private static uint ROL(uint val, int shift)
        {
            shift &= 31;
            val = ((val >> (32 - shift)) | (val << shift));
            return val;
        }
    }
}
