/*
 * Converts bytes to and from text in the Base64 alphabet (A–Z, a–z, 0–9, '+', '/') without '='
 * padding, so binary data can pass through a text field. Encode turns each 3 input bytes into 4
 * characters and Decode reverses this, both using the per-sextet mappings EncodeByte and
 * DecodeByte. The stream methods work chunk by chunk: EncodeFile encodes 60000-byte blocks and
 * writes lines of 80 characters, each ended by CR LF. DecodeFile strips those CR LF pairs, fills a
 * 60000-character buffer and decodes it. The path overloads only open the files and pass them to
 * the stream versions.
 */
using System;
using System.IO;

namespace BRIDATO.Secu.Windev
{
    /// <summary>
    /// Pseudo compression serveurs afin de conserver les données après un passage dans un champs clob CF servlet
    /// </summary>
    public static class BRIDATOWdPcs
    {
        /// <summary>
        /// Décodage
        /// </summary>
        /// <param name="strToProcess">Chaine entrée à décoder en PCS</param>
        /// <param name="len">taille de la chaine entrée</param>
        /// <returns>Résultat déchiffré dans un tableau de bytes</returns>
        public static byte[] Decode(byte[] strToProcess, int len)
        {
            int remainders;

            // On ignore les retours chariot à la première boucle
            // (retours introduits si les données doivent passer dans un champs clob CF servlet http://forum.hfsql.com/servlet-champs-clob-2258p14.html)
            byte octetSource, sextet2;
            int index = 0;
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                // Each pass consumes one quartet; remainders counts the characters left from
                // index, so a short final group still decodes (2 characters give 1 byte, 3 give
                // 2).
                for (; index < len; index = index + 4)
                {
                    remainders = len - index;
                    octetSource = strToProcess[index];

                    // On ignore les retours chariot
                    if ((int)octetSource == 10 || (int)octetSource == 13)
                    {
                        // With the loop's +4 the net step is +1, so a CR or LF only shifts the
                        // window by one byte. This relies on breaks falling at quartet starts,
                        // which holds for EncodeFile's 80-character lines because 80 is a multiple
                        // of 4.
                        index -= 3;
                        continue;
                    }

                    // Lors de l'encodage chaque 4 lettres de source encodent 3 lettres de dest donc on reprends la source par 4
                    // et on remplit la dest de 3 en 3 octets pour fabriquer un fichier conséquent
                    byte sextet0 = DecodeByte(octetSource);

                    // A = Seulement 3 caractères depuis valeur du bas
                    byte sextet1 = remainders < 2 ? (byte)0 : DecodeByte(strToProcess[index + 1]);
                    sextet2 = remainders < 3 ? (byte)0 : DecodeByte(strToProcess[index + 2]);
                    byte sextet3 = remainders < 4 ? (byte)0 : DecodeByte(strToProcess[index + 3]);

                    // B = Seulement 2 caractères depuis valeur du bas
                    if (remainders < 2)
                        return memoryStream.ToArray();

                    // Takes the 6 bits of sextet0 and the top 2 bits of sextet1. For example,
                    // "TWFu" has sextets 19, 22, 5, 46, giving 19*4 + (22>>4&3) = 76+1 = 77 ('M').
                    memoryStream.WriteByte((byte)((int)sextet0 * 4 + ((int)sextet1 >> 4 & 3)));

                    // C = Seulement 1 caractères depuis valeur du bas
                    if (remainders < 3)
                        return memoryStream.ToArray();

                    // The byte cast drops bits above 8: 22*16 + (5>>2&15) = 353, truncated to 97
                    // ('a').
                    memoryStream.WriteByte((byte)((int)sextet1 * 16 + ((int)sextet2 >> 2 & 15)));

                    // D = Bloc complet 4
                    if (remainders < 4)
                        return memoryStream.ToArray();

                    // 5<<6 | 46 = 366, truncated to 110 ('n'), completing "Man".
                    memoryStream.WriteByte((byte)((int)sextet2 << 6 | (int)sextet3 & 63));
                }
                return memoryStream.ToArray();
            }
            finally
            {
                memoryStream?.Dispose();
            }
        }

        /// <summary>
        /// Encodage
        /// </summary>
        /// <param name="input">Tableau de bytes en entrée</param>
        /// <param name="len">longueur tableau</param>
        /// <returns>Tableau en sortie</returns>
        public static byte[] Encode(byte[] input, int len)
        {
            int remainders;
            var memoryStream = new MemoryStream();
            try
            {
                // Each pass takes up to 3 bytes; bytes past len read as 0 so the shifts below
                // still work on a short final group.
                for (int index = 0; index < len; index = index + 3)
                {
                    remainders = len - index;
                    // B C
                    byte input1 = remainders < 2 ? (byte)0 : input[index + 1];
                    byte input2 = remainders < 3 ? (byte)0 : input[index + 2];
                    // For example, "Man" is the bytes 77, 97, 110: 77>>2 = 19 gives 'T'.
                    memoryStream.WriteByte(EncodeByte((byte)((int)input[index] >> 2)));
                    // (97>>4) | 16*(77&3) = 6|16 = 22 gives 'W'. A lone trailing byte 77 gives 16
                    // ('Q') here and the loop stops, producing "TQ".
                    memoryStream.WriteByte(EncodeByte((byte)((int)input1 >> 4 | 16 * ((int)input[index] & 3))));
                    // B
                    if (remainders < 2)
                        break;
                    // (110>>6) | 4*(97&15) = 1|4 = 5 gives 'F'.
                    memoryStream.WriteByte(EncodeByte((byte)((int)input2 >> 6 | 4 * ((int)input1 & 15))));
                    // A
                    if (remainders < 3)
                        break;
                    // 110&63 = 46 gives 'u'.
                    memoryStream.WriteByte(EncodeByte((byte)((int)input2 & 63)));
                }
                return memoryStream.ToArray();
            }
            finally
            {
                memoryStream?.Dispose();
            }
        }

        /// <summary>
        /// Méthode Encode mais avec un fichier
        /// </summary>
        /// <param name="fileIn">Nom du fichier d'entrée</param>
        /// <param name="fileOut">Nom du fichier de sortie</param>
        public static void EncodeFile(string fileIn, string fileOut)
        {
            using (FileStream streamIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream streamOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    EncodeFile(streamIn, streamOut);
                }
            }
        }

        /// <summary>
        /// Encode streams
        /// </summary>
        /// <param name="streamIn">Le Stream en entrée à encoder</param>
        /// <param name="streamOut">Le Stream en sortie encodé</param>
        public static void EncodeFile(Stream streamIn, Stream streamOut)
        {
            // Multiple de 3
            byte[] buffer = new byte[60000];

            int read;
            int position;
            int len;
            byte[] crlf = { 13, 10 };
            // The loop runs on the stream's Length, so streamIn must support Length.
            long lengthFile = streamIn.Length;
            while (lengthFile > 0)
            {
                // buffer is replaced by the encoded output below, but each read still asks for at
                // most 60000 bytes. 60000 is a multiple of 3, so a full chunk ends on a whole
                // group and the chunk outputs join without gaps.
                read = streamIn.Read(buffer, 0, 60000);
                // Encode du buffer
                buffer = Encode(buffer, read);
                lengthFile -= read;
                position = 0;
                len = buffer.Length;
                // Ecriture de 80 en 80
                while (len >= 80)
                {
                    // A full 60000-byte chunk becomes 80000 characters, exactly 1000 lines of 80,
                    // each followed by CR LF.
                    streamOut.Write(buffer, position, 80);
                    streamOut.Write(crlf, 0, 2);
                    len -= 80;
                    position += 80;
                }
                // A leftover partial line is written only for the last chunk, and it gets no CR
                // LF.
                if (len > 0 && lengthFile < 1)
                    streamOut.Write(buffer, position, len);
            }
        }

        /// <summary>
        /// Méthode Decode mais avec un fichier
        /// </summary>
        /// <param name="fileIn">Nom du fichier d'entrée</param>
        /// <param name="fileOut">Nom du fichier de sortie</param>
        public static void DecodeFile(string fileIn, string fileOut)
        {
            using (FileStream streamIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream streamOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    DecodeFile(streamIn, streamOut);
                }
            }
        }

        /// <summary>
        /// Decode streams
        /// </summary>
        /// <param name="streamIn">Le Stream en entrée encodé</param>
        /// <param name="streamOut">Le Stream en sortie décodé</param>
        public static void DecodeFile(Stream streamIn, Stream streamOut)
        {
            // Buffer rempli par lignes de 80 bytes sans les \r\n
            byte[] buffer = new byte[60000];
            byte[] bufferOut;
            int read;
            int offSet = 0;
            long lengthFile = streamIn.Length;
            while (lengthFile > 0)
            {
                // 60000 is 750 lines of 80 and a multiple of 4, so each full buffer holds whole
                // quartets when Decode is called.
                while (lengthFile > 0 && offSet < 60000)
                {
                    // On lit 80 bytes à la suite
                    read = streamIn.Read(buffer, offSet, (int)Math.Min(80, lengthFile));
                    offSet += read;
                    lengthFile -= read;
                    // On saute les \r\n du format TEXTE
                    if (lengthFile > 1)
                    {
                        // Skips the CR LF after each line, but only while at least two bytes
                        // remain. The last line, which EncodeFile writes without CR LF, therefore
                        // leaves nothing to skip.
                        streamIn.Seek(2, SeekOrigin.Current);
                        lengthFile -= 2;
                    }
                }
                // Décodage
                bufferOut = Decode(buffer, offSet);
                // Ecriture dans fichier out
                streamOut.Write(bufferOut, 0, bufferOut.Length);
                // Resets so the next block fills the buffer from its start.
                offSet = 0;
            }
        }

        /// <summary>
        /// Décode un octet
        /// </summary>
        /// <param name="c">Caractère octet en entrée</param>
        /// <returns>byte après décodage</returns>
        private static byte DecodeByte(byte c)
        {
            // 'A'–'Z' map to 0–25, and 'a'–'z' (97–122) map to 26–51 by subtracting 71.
            if (c >= 65 && (int)c <= 90)
                return (byte)((int)c - 65);
            if (c >= 97 && c <= 122)
                return (byte)((int)c - 71);
            // '0'–'9' map to 52–61. '+' gives 62, and every other byte, '/' included, gives 63.
            return c >= 48 && (int)c <= 57 ? (byte)((int)c + 4) : (byte)((uint)((int)c != 43 ? 1 : 0) + 62U);
        }

        /// <summary>
        /// Encode un octet
        /// </summary>
        /// <param name="c">Caractère octet en entrée</param>
        /// <returns>byte après encodage</returns>
        private static byte EncodeByte(byte c)
        {
            // Reverses DecodeByte: 0–25 become 'A'–'Z', 26–51 become 'a'–'z' (46+71 = 117, 'u'),
            // and 52–61 become '0'–'9'.
            if (c <= 25)
                return (byte)((int)c + 65);
            if (c >= 26 && (int)c <= 51)
                return (byte)((int)c + 71);
            if (c >= 52 && c <= 61)
                return (byte)((int)c - 4);
            // 62 becomes 0*4+43 = 43 ('+'), and any other value, which is 63 for 6-bit input,
            // becomes 1*4+43 = 47 ('/').
            c = (byte)((int)c != 62 ? 1 : 0);
            return (byte)((int)c * 4 + 43);
        }
    }
}
